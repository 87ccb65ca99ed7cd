using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the missing meter report and its print buttons, bound to MissingMeterReportController.
    /// </summary>
    public partial class MissingMeterReportView : NordabexUserControl
    {
        public MissingMeterReportView()
        {
            InitializeComponent();
        }
    }
}
