/*
 * Code-behind for a NordabexUserControl view; constructing it only loads the content defined in
 * its XAML.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory.ManageInstallations
{
    public partial class ManageItemUDCsView : NordabexUserControl
    {
        public ManageItemUDCsView()
        {
            InitializeComponent();
        }
    }
}
