/*
 * Declares the handler signature for an item-validity-changed notification in collections.
 */
namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    public delegate void ValidityChangedEventHandler(object sender, CollectionItemChangedEventArgs e);
}
