using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Presentation.Controls.TreeView
{
    public class StretchingTreeViewItem : System.Windows.Controls.TreeViewItem
    {
        public StretchingTreeViewItem()
        {
            this.Loaded += new RoutedEventHandler(StretchingTreeViewItem_Loaded);
        }

        /// <summary>
        /// This acts only when the template root is a Grid with exactly three columns. Children
        /// keep their Grid.Column indices, so whatever sat in column 1 moves into the column that
        /// followed it.
        /// </summary>
        private void StretchingTreeViewItem_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.VisualChildrenCount > 0)
            {
                Grid visualChild = GetVisualChild(0) as Grid;
                // Loaded can fire again when the item is re-attached. The three-column check stops
                // a second removal.
                if (visualChild != null && visualChild.ColumnDefinitions.Count == 3)
                {
                    visualChild.ColumnDefinitions.RemoveAt(1);
                }
            }
        }

        /// <summary>
        /// Creates a StretchingTreeViewItem object, which is used to display the given element
        /// </summary>
        /// <returns>StretchingTreeViewItem</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Nested children also get this type, so rows stretch at every depth.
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
    }

}
