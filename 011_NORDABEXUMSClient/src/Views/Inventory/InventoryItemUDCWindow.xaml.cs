using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which InventoryItemUDCController adds or edits one inventory item UDC; its content, InventoryItemUDCView, is the window's View.
    /// </summary>
    public partial class InventoryItemUDCWindow : NordabexWindow
    {
        public InventoryItemUDCWindow()
        {
            InitializeComponent();
        }
    }
}
