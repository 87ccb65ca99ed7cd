/*
 * Code-behind whose constructor only loads the view's XAML-defined content through
 * InitializeComponent.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory.ManageInstallations
{
    public partial class ManageUtilizationsView
    {
        public ManageUtilizationsView()
        {
            InitializeComponent();
        }
    }
}
