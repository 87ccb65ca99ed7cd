/*
 * Code-behind of the reversal wizard's review page, adding nothing beyond its XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
    /// <summary>
    /// Interaction logic for TransactionReversalReviewControl.xaml
    /// </summary>
    public partial class TransactionReversalReviewControl : NordabexUserControl
    {
        public TransactionReversalReviewControl()
        {
            // Loads the markup; named elements are null until it runs.
            InitializeComponent();
        }
    }
}
