using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which InventoryModelController adds or edits one inventory model; its content, InventoryModelView, is the window's View.
    /// </summary>
    public partial class InventoryModelWindow : NordabexWindow
    {
        public InventoryModelWindow()
        {
            InitializeComponent();
        }
    }
}
