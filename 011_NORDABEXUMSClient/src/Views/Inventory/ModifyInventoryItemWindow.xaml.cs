using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which ModifyInventoryItemController moves an inventory item to another model; its content, ModifyInventoryItemView, is the window's View.
    /// </summary>
    public partial class ModifyInventoryItemWindow : NordabexWindow
    {
        public ModifyInventoryItemWindow()
        {
            InitializeComponent();
        }
    }
}
