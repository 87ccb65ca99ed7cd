using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's processing page: progress of the posting (MiscellaneousTransactionReviewTransactionsViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionReviewTransactionsControl : NordabexUserControl
    {
        public MiscellaneousTransactionReviewTransactionsControl()
        {
            InitializeComponent();
        }
    }
}
