using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the device testing history report and its print buttons, bound to DeviceTestingHistoryReportController.
    /// </summary>
    public partial class DeviceTestingHistoryReportView : NordabexUserControl
    {
        public DeviceTestingHistoryReportView()
        {
            InitializeComponent();
        }
    }
}
