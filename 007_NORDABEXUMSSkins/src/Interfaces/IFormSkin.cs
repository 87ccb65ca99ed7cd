namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Skin of forms and windows: colors and a background that Painter draws.
	/// </summary>
	public interface IFormSkin : IControlSkin, IContainer
	{
	}
}
