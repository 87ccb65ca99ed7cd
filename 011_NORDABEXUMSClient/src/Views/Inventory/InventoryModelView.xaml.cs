using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The fields of one inventory model and its OK and Cancel buttons, bound to InventoryModelController.
    /// </summary>
    public partial class InventoryModelView : NordabexUserControl
    {
        public InventoryModelView()
        {
            InitializeComponent();
        }
    }
}
