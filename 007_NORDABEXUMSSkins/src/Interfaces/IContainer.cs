namespace NORDABEX.UMS.Skins.Interfaces
{
	/// <summary>
	/// Summary description for IContainer.
	/// </summary>
	public interface IContainer
	{
		ContainerBackground BackgroundType {set;get;}
		/// <summary>
		/// Read-only. The skins shown replace the painter whenever BackgroundType is set.
		/// </summary>
		IBackgroundPainter Painter {get;}
	}
}
