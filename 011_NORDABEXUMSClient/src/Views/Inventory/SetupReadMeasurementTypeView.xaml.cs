using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The read measurement type list with its Add, Edit, Delete and Close buttons, bound to SetupReadMeasurementTypeController.
    /// </summary>
    public partial class SetupReadMeasurementTypeView : NordabexUserControl
    {
        public SetupReadMeasurementTypeView()
        {
            InitializeComponent();
        }
    }
}
