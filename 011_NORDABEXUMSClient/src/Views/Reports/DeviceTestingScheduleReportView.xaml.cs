using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the device testing schedule report and its print buttons, bound to DeviceTestingScheduleReportController.
    /// </summary>
    public partial class DeviceTestingScheduleReportView : NordabexUserControl
    {
        public DeviceTestingScheduleReportView()
        {
            InitializeComponent();
        }
    }
}
