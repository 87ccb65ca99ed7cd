using System;
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    /// <summary>
    /// Each time the tree's selected item changes, the new item is written to the bindable
    /// TreeViewExtension.SelectedItem attached property.
    /// </summary>
    internal class TreeViewSelectedItemChangedEventListener : IWeakEventListener
    {
        /// <summary>
        /// Handler for the selected item changed event
        /// </summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs args)
        {
            if (managerType != typeof(TreeViewSelectedItemChangedEventManager))
            {
                return false;
            }

            var tree = sender as TreeView;
            var eventArgs = args as RoutedPropertyChangedEventArgs<object>;
            if (tree == null || eventArgs == null)
            {
                return true;
            }

            TreeViewExtension.SetSelectedItem(tree, eventArgs.NewValue);

            return true;
        }
    }
}
