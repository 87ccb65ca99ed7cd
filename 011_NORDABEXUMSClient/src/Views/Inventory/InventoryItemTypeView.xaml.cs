using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The fields of one inventory item type and its OK and Cancel buttons, bound to InventoryItemTypeController.
    /// </summary>
    public partial class InventoryItemTypeView : NordabexUserControl
    {
        public InventoryItemTypeView()
        {
            InitializeComponent();
        }
    }
}
