using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's details page: code, reason, service, date, amount and comment (MiscellaneousTransactionDetailsViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionDetailsControl : NordabexUserControl
    {
        public MiscellaneousTransactionDetailsControl()
        {
            InitializeComponent();
        }
    }
}
