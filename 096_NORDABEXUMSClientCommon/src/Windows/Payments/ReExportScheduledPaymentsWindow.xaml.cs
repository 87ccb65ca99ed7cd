using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Windows.Payments
{
    /// <summary>
    /// Dialog over a ReExportScheduledPaymentsViewModel: picks a scheduled payments export and
    /// one of its dates, and recreates that export file.
    /// </summary>
    public partial class ReExportScheduledPaymentsWindow : NordabexWindow
    {
        public ReExportScheduledPaymentsWindow()
        {
            InitializeComponent();
        }
    }
}
