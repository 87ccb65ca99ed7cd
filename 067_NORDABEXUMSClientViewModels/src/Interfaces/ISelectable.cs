namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
	/// Defines an interface that can be displayed within and controlled by a selection control.
	/// </summary>
	public interface ISelectable : IDisplayName
	{
		/// <summary>
		/// Gets/sets the Is Selected property value.
		/// </summary>
		bool IsSelected { set; get; }
	}
}
