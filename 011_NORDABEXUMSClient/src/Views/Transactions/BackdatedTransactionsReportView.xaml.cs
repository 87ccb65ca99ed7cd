using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Views.Transactions
{
    /// <summary>
    /// The limits of the backdated transactions report (dates, comparison, exclusions, sort order), bound to BackdatedTransactionsReportController.
    /// </summary>
    public partial class BackdatedTransactionsReportView : NordabexUserControl
    {
        public BackdatedTransactionsReportView()
        {
            InitializeComponent();
        }
    }
}
