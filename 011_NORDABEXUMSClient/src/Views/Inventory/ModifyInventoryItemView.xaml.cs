using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The compatible models of one inventory item, one to choose, and OK and Cancel, bound to ModifyInventoryItemController.
    /// </summary>
    public partial class ModifyInventoryItemView : NordabexUserControl
    {
        public ModifyInventoryItemView()
        {
            InitializeComponent();
        }
    }
}
