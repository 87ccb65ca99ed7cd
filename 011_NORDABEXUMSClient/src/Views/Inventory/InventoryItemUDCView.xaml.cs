using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// One inventory item UDC: the item at the location, the caption and its value, bound to InventoryItemUDCController.
    /// </summary>
    public partial class InventoryItemUDCView : NordabexUserControl
    {
        public InventoryItemUDCView()
        {
            InitializeComponent();
        }
    }
}
