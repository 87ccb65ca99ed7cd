using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The meter size list with its Add, Edit, Delete and Close buttons, bound to SetupMeterSizeController.
    /// </summary>
    public partial class SetupMeterSizeView : NordabexUserControl
    {
        public SetupMeterSizeView()
        {
            InitializeComponent();
        }
    }
}
