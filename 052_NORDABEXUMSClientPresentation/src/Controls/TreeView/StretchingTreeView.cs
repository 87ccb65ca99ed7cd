using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Presentation.Controls.TreeView
{
    public class StretchingTreeView : System.Windows.Controls.TreeView
    {
        /// <summary>
        /// Provides a bindable SelectedItem property
        /// </summary>
        public static readonly DependencyProperty SelectedItemBindableProperty
            = DependencyProperty.Register("SelectedItemBindable", typeof(object), typeof(StretchingTreeView), new UIPropertyMetadata(null));

        public StretchingTreeView()
        {
            this.SelectedItemChanged += new RoutedPropertyChangedEventHandler<object>(StretchingTreeView_SelectedItemChanged);
        }

        /// <summary>
        /// Only non-null selections are copied, so clearing the selection leaves
        /// SelectedItemBindable holding the last selected item. Setting SelectedItemBindable from
        /// outside does not change the tree's selection.
        /// </summary>
        void StretchingTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Update the bindable SelectedItem property.
            if (this.SelectedItem != null)
                this.SetValue(SelectedItemBindableProperty, this.SelectedItem);
        }

        /// <summary>
        /// Gets or sets the value that may be bound to the selected item.
        /// </summary>
        public object SelectedItemBindable
        {
            get
            {
                return this.GetValue(SelectedItemBindableProperty);
            }
            set
            {
                this.SetValue(SelectedItemBindableProperty, value);
            }
        }

        /// <summary>
        /// Creates a StretchingTreeViewItem object, which is used to display the given element
        /// </summary>
        /// <returns>StretchingTreeViewItem</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every top-level row uses StretchingTreeViewItem, so each row gets its column
            // adjusted on load.
            return new StretchingTreeViewItem();
        }

        /// <summary>
        /// Returns a value that determines if the given element is a StretchingTreeViewItem
        /// </summary>
        /// <remarks>
        /// This is overridden because the given element is the value that is created in the GetContainerForItem
        /// method
        /// </remarks>
        /// <param name="item">The item to check</param>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchingTreeViewItem;
        }

        /// <summary>
        /// Skips the tree view's own key handling for shift + tab so it doesn't interfere with
        /// global shortcuts
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Returning without calling the base leaves Shift+Tab unhandled, so it keeps bubbling
            // to ancestors.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != 0 &&
                e.Key == Key.Tab)
                return;

            base.OnKeyDown(e);
        }

        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This runs before the base update. ContainerFromItem returns null while the first
            // item's container is not yet generated, and in that case nothing gets selected.
            if (this.SelectedItem == null && this.Items.Count != 0) //when no item selected and treeview has items available
            {
                object item = Items[0];
                TreeViewItem tv = ItemContainerGenerator.ContainerFromItem(item) as TreeViewItem;
                if (tv != null)
                {
                    tv.IsSelected = true;
                }
            }

            base.OnItemsChanged(e);
        }
    }
}
