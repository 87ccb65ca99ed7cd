/*
 * Code-behind for a view that builds its XAML content and lets an action button open its own
 * context menu on a normal click.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Views.Inventory.ManageInstallations
{
    public partial class ManageInstallationsView
    {
        public ManageInstallationsView()
        {
            InitializeComponent();
        }

        private void DatePicker_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

        }

        public void actionButton_Click(object sender, RoutedEventArgs e)
        {
            var imgBtn = sender as Button;
            // The menu is anchored to the clicked button so that it opens at that button.
            imgBtn.ContextMenu.PlacementTarget = imgBtn;
            imgBtn.ContextMenu.IsOpen = true;
        }

    }
}
