/*
 * Code-behind of the reversal wizard's review transactions page; the constructor only loads its
 * XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
    /// <summary>
    /// Interaction logic for TransactionReversalReviewTransactionsControl.xaml
    /// </summary>
    public partial class TransactionReversalReviewTransactionsControl : NordabexUserControl
    {
        public TransactionReversalReviewTransactionsControl()
        {
            // Loads the markup; the page shows nothing without it.
            InitializeComponent();
        }
    }
}
