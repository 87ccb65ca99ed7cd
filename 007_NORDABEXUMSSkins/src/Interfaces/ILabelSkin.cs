namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Skin of labels (LabelSkin); ILinkLabelSkin adds the link colors.
	/// </summary>
	public interface ILabelSkin : IFlatStyle, IBorderStyle
	{
	}
}
