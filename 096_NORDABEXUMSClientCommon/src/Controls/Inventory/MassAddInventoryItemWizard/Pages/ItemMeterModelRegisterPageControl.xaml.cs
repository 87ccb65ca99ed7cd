using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Meter register page of the mass-add inventory item wizard: the registers of the meter model (ItemMeterModelRegisterPageViewModel).
    /// </summary>
    public partial class ItemMeterModelRegisterPageControl : NordabexUserControl
    {
        public ItemMeterModelRegisterPageControl()
        {
            InitializeComponent();
        }
    }
}
