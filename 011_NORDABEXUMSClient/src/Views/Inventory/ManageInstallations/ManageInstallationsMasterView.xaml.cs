/*
 * Code-behind that only builds this view's XAML-defined content, through InitializeComponent, when
 * constructed.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory.ManageInstallations
{
    public partial class ManageInstallationsMasterView
    {
        public ManageInstallationsMasterView()
        {
            InitializeComponent();
        }
    }
}
