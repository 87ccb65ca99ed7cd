namespace NORDABEX.UMS.Client.ViewModels.Interfaces
{
    /// <summary>
    /// Defines an interface that can be grouped into
    /// a tree-type view and expanded/collapsed.
    /// </summary>
    public interface IExpandable : IDisplayName
    {
        /// <summary>
		/// Gets/sets the Is Expanded property value.
		/// </summary>
        bool IsExpanded { set; get; }
    }
}
