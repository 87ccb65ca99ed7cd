using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Reports
{
    /// <summary>
    /// The options of the deposit transfer history report and its print buttons, bound to DepositTransferHistoryReportController.
    /// </summary>
    public partial class DepositTransferHistoryReportView : NordabexUserControl
    {
        public DepositTransferHistoryReportView()
        {
            InitializeComponent();
        }
    }
}
