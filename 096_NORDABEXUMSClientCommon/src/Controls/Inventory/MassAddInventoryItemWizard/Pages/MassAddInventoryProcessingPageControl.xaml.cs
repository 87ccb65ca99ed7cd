using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Processing page of the mass-add inventory item wizard, shown while the items are saved (ProcessingPageViewModel).
    /// The file name starts with MassAddInventory because the route change wizard has a ProcessingPageControl.xaml too.
    /// </summary>
    public partial class ProcessingPageControl : NordabexUserControl
    {
        public ProcessingPageControl()
        {
            InitializeComponent();
        }
    }
}
