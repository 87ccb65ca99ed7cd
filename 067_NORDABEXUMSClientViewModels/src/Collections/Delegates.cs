using System;

namespace NORDABEX.UMS.Client.ViewModels.Collections
{
    /// <summary>
    /// Defines a general contract for DeepObservableCollection events
    /// </summary>
    public delegate void CollectionOrItemChangedEventHandler(Object sender, CollectionOrItemChangedEventArgs e);

    /// <summary>
    /// Defines a contract for collection item changed events
    /// </summary>
    public delegate void ItemChangedEventHandler(Object sender, CollectionItemChangedEventArgs e);
}
