/*
 * Adds a two-way bindable SelectedItem to TreeView, whose own SelectedItem is read-only. Turning
 * EnableTreeViewSelectedItemBinding on creates a listener, stores it on the tree and registers it
 * with TreeViewSelectedItemChangedEventManager; turning it off removes that same stored listener.
 * Writing SelectedItem selects the item's container, and writing null deselects the current item.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation.EventManagers;

namespace NORDABEX.UMS.Client.Presentation.Behaviors
{
    public class TreeViewExtension
    {
        /// <summary>
        /// BindsTwoWayByDefault lets a view model both receive and set the selection without a Mode
        /// in XAML.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.RegisterAttached("SelectedItem", typeof(object), typeof(TreeViewExtension), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedItemChanged));

        public static object GetSelectedItem(TreeView obj)
        {
            return obj.GetValue(SelectedItemProperty);
        }

        public static void SetSelectedItem(TreeView obj, object value)
        {
            obj.SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Keeps the listener instance on the tree so that disabling can remove exactly the one
        /// that was added.
        /// </summary>
        public static readonly DependencyProperty SelectedItemChangedEventListenerProperty =
            DependencyProperty.RegisterAttached("SelectedItemChangedEventListener", typeof(IWeakEventListener), typeof(TreeViewExtension), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.None));

        public static IWeakEventListener GetSelectedItemChangedEventListener(DependencyObject obj)
        {
            return (IWeakEventListener)obj.GetValue(SelectedItemChangedEventListenerProperty);
        }

        public static void SetSelectedItemChangedEventListener(DependencyObject obj, IWeakEventListener value)
        {
            obj.SetValue(SelectedItemChangedEventListenerProperty, value);
        }

        // This property is used to track whether or not this binding mechanism is enabled or disable.
        public static readonly DependencyProperty EnableTreeViewSelectedItemBindingProperty =
            DependencyProperty.RegisterAttached("EnableTreeViewSelectedItemBinding", typeof(bool), typeof(TreeViewExtension), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnEnableTreeViewSelectedItemBindingChanged));

        public static bool GetEnableTreeViewSelectedItemBinding(DependencyObject obj)
        {
            return (bool)obj.GetValue(EnableTreeViewSelectedItemBindingProperty);
        }

        public static void SetEnableTreeViewSelectedItemBinding(DependencyObject obj, bool value)
        {
            obj.SetValue(EnableTreeViewSelectedItemBindingProperty, value);
        }

        // This is the main, Enable/Disable property handler
        private static void OnEnableTreeViewSelectedItemBindingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var tree = d as TreeView;
            var newValue = (bool)e.NewValue;

            var eventListener = GetSelectedItemChangedEventListener(tree);
            // The change callback runs only on an actual change, so enabling twice in a row does
            // not register a second listener, and an existing stored listener is reused.
            if (newValue == true)
            {
                if (eventListener == null)
                {
                    eventListener = new TreeViewSelectedItemChangedEventListener();
                }
                SetSelectedItemChangedEventListener(tree, eventListener);
                TreeViewSelectedItemChangedEventManager.AddListener(tree, eventListener);
            }
            else if (eventListener != null)
            {
                // The stored listener is cleared before removal, but the local copy still holds it
                // for RemoveListener.
                SetSelectedItemChangedEventListener(d, null);
                TreeViewSelectedItemChangedEventManager.RemoveListener(tree, eventListener);
            }
        }

        // When the selected item changes, select the matching tree item,
        // or deselect the currently selected one when the new value is null.
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            var tree = d as TreeView;

            var newValue = e.NewValue;
            var property = TreeViewExtension.GetSelectedItemChangedEventListener(d);

            if (newValue != null)
            {
                // ContainerFromItem on the tree's own generator finds only root-level containers.
                // It returns null for items whose containers are not generated, and in that case
                // nothing is selected.
                var tvItem = tree.ItemContainerGenerator.ContainerFromItem(newValue) as System.Windows.Controls.TreeViewItem;
                if (tvItem != null)
                    tvItem.IsSelected = true; ;
            } else
            {
                //deselect old 
                var oldItem = tree.SelectedItem;
                var tvItem = FindContainer(tree, oldItem);
                if (tvItem != null)
                    tvItem.IsSelected = false; ;
            }
        }

        // Searches the generated containers at every level for the container of the item.
        private static System.Windows.Controls.TreeViewItem FindContainer(ItemsControl parent, object item)
        {
            // Searches depth first: this level's generator is tried, then each child with a
            // generated container is searched recursively. Collapsed or unrealized branches have
            // no container and are skipped, so items inside them give null.
            var container = parent.ItemContainerGenerator.ContainerFromItem(item) as System.Windows.Controls.TreeViewItem;
            if (container != null)
                return container;
            foreach (var child in parent.Items)
            {
                var childContainer = parent.ItemContainerGenerator.ContainerFromItem(child) as ItemsControl;
                if (childContainer == null)
                    continue;
                container = FindContainer(childContainer, item);
                if (container != null)
                    return container;
            }
            return null;
        }
    }
}
