/*
 * Keeps the selected file configuration row scrolled into view whenever the grid's cell selection
 * changes, and closes the add-options popup on any mouse release within the grid.
 */
using NORDABEX.UMS.Client.Controllers.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Views.Common
{
    /// <summary>
    /// Interaction logic for SetupFileConfigurationsView.xaml
    /// </summary>
    public partial class SetupFileConfigurationsView
    {
        public SetupFileConfigurationsView()
        {
            InitializeComponent();
            FileConfigsDataGrid.SelectedCellsChanged += FileConfigsDataGrid_SelectedCellsChanged;

        }

        private void FileConfigsDataGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                // Any exception thrown by the scroll is caught and ignored, so a selection change
                // never raises an error from here.
                FileConfigsDataGrid.ScrollIntoView(FileConfigsDataGrid.SelectedItem);
            }
            catch
            {

            }
  
        }

        private void Grid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (addOptionsPopup.IsOpen)
            {
                addOptionsPopup.IsOpen = false;
            }
        }
    }
}
