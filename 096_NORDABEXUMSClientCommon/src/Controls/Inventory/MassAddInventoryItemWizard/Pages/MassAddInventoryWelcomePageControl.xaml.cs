using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Welcome page of the mass-add inventory item wizard: picks manual entry or import (WelcomePageViewModel).
    /// The file name starts with MassAddInventory because the route change wizard has a WelcomePageControl.xaml too.
    /// </summary>
    public partial class WelcomePageControl : NordabexUserControl
    {
        public WelcomePageControl()
        {
            InitializeComponent();
        }
    }
}
