namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Skin of group boxes (GroupBoxSkin): flat style and a painted background.
	/// </summary>
	public interface IGroupBoxSkin : IFlatStyle, IContainer
	{
	}
}
