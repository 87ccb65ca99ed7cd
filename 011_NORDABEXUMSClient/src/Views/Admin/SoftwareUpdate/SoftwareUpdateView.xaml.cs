/*
 * On each list selection change, resyncs the list box's SelectedIndex with the position of its
 * SelectedItem, then scrolls the content area back to the top.
 */
using NORDABEX.UMS.Client.Presentation;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Admin.SoftwareUpdate
{
    /// <summary>
    /// Interaction logic for SoftwareUpdateView.xaml
    /// </summary>
    public partial class SoftwareUpdateView : NordabexUserControl
    {
        public SoftwareUpdateView()
        {
            InitializeComponent();
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.ForceFixSelection();
            this.ScrollToContentTop();
        }

        private void ForceFixSelection()
        {
            // If the selected item appears more than once in the list, IndexOf returns its first
            // position, and the selection is moved there.
            object selectedItem = this.PagesList.SelectedItem;
            int indexOf = this.PagesList.Items.IndexOf(selectedItem);

            if (indexOf != this.PagesList.SelectedIndex)
            {
                this.PagesList.SelectedIndex = indexOf;
            }
        }

        private void ScrollToContentTop()
        {
            // Does nothing when no ScrollViewer named ContentScroller is found in the container's
            // name scope.
            if (this.ContentContainer.FindName("ContentScroller") is ScrollViewer scroller)
            {
                scroller.ScrollToTop();
            }
        }
    }
}
