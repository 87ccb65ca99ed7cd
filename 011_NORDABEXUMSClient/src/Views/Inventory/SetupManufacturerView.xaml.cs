using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The manufacturer list with its Add, Edit, Delete and Close buttons, bound to SetupManufacturerController.
    /// </summary>
    public partial class SetupManufacturerView : NordabexUserControl
    {
        public SetupManufacturerView()
        {
            InitializeComponent();
        }
    }
}
