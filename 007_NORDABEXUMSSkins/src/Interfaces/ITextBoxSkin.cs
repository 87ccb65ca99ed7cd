namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Skin of text boxes (TextBoxSkin): colors, read-only colors and border.
	/// </summary>
	public interface ITextBoxSkin : IControlSkin, IReadOnly, IBorderStyle
	{
	}
}
