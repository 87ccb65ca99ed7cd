using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which InventoryItemTypeController adds or edits one inventory item type; its content, InventoryItemTypeView, is the window's View.
    /// </summary>
    public partial class InventoryItemTypeWindow : NordabexWindow
    {
        public InventoryItemTypeWindow()
        {
            InitializeComponent();
        }
    }
}
