using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    /// <summary>
    /// The miscellaneous transaction wizard's review page: the transactions to apply with their count and total (MiscellaneousTransactionReviewViewModel).
    /// </summary>
    public partial class MiscellaneousTransactionReviewControl : NordabexUserControl
    {
        public MiscellaneousTransactionReviewControl()
        {
            InitializeComponent();
        }
    }
}
