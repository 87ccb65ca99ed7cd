using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Inventory
{
    /// <summary>
    /// The dialog in which ReadMeasurementTypeController adds or edits one read measurement type; its content, ReadMeasurementTypeView, is the window's View.
    /// </summary>
    public partial class ReadMeasurementTypeWindow : NordabexWindow
    {
        public ReadMeasurementTypeWindow()
        {
            InitializeComponent();
        }
    }
}
