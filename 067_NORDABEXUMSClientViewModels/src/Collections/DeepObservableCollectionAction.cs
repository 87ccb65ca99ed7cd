namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    /// <summary>
    /// Defines which event occurred on a <see cref="DeepObservableCollection&lt;T&gt;"/>.
    /// </summary>
    public enum DeepObservableCollectionAction
    {
        /// <summary>
        /// The event that occured was the insertion of an item.
        /// </summary>
        ItemAdded,
        /// <summary>
        /// The event that occured was the removal of an item.
        /// </summary>
        ItemRemoved,
        /// <summary>
        /// The event that occured was the replacementof an item.
        /// </summary>
        ItemReplaced,
        /// <summary>
        /// The event that occured was the movement of an item.
        /// </summary>
        ItemMoved,
        /// <summary>
        /// The event that occured was a complete clearance of the collection.
        /// </summary>
        CollectionReset,
        /// <summary>
        /// The event that occured was the modification of an item.
        /// </summary>
        ItemChanged
    }
}
