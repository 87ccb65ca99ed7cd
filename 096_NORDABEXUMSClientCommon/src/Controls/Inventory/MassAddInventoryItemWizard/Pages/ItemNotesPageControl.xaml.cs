using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Inventory.MassAddInventoryItemWizard.Pages
{
    /// <summary>
    /// Notes page of the mass-add inventory item wizard (ItemNotesPageViewModel).
    /// </summary>
    public partial class ItemNotesPageControl : NordabexUserControl
    {
        public ItemNotesPageControl()
        {
            InitializeComponent();
        }
    }
}
