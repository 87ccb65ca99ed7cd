using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The inventory item search with its Add, Edit, Delete and Close buttons, bound to SetupInventoryController.
    /// </summary>
    public partial class SetupInventoryView : NordabexUserControl
    {
        public SetupInventoryView()
        {
            InitializeComponent();
        }
    }
}
