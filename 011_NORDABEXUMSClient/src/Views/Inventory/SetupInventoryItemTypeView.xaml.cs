using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The inventory item type list with its Add, Edit, Delete and Close buttons, bound to SetupInventoryItemTypeController.
    /// </summary>
    public partial class SetupInventoryItemTypeView : NordabexUserControl
    {
        public SetupInventoryItemTypeView()
        {
            InitializeComponent();
        }
    }
}
