using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the audit history report and its print buttons, bound to AuditHistoryReportController.
    /// </summary>
    public partial class AuditHistoryReportView : NordabexUserControl
    {
        public AuditHistoryReportView()
        {
            InitializeComponent();
        }
    }
}
