using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The inventory model list with its Add, Edit, Delete and Close buttons, bound to SetupInventoryModelController.
    /// </summary>
    public partial class SetupInventoryModelView : NordabexUserControl
    {
        public SetupInventoryModelView()
        {
            InitializeComponent();
        }
    }
}
