using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Transmitter page of the mass-add inventory item wizard (ItemTransmitterPageViewModel).
    /// </summary>
    public partial class ItemTransmitterPageControl : NordabexUserControl
    {
        public ItemTransmitterPageControl()
        {
            InitializeComponent();
        }
    }
}
