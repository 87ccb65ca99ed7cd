/*
 * Code-behind of the reversal wizard's initial limits page, with no logic beyond loading the XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
    /// <summary>
    /// Interaction logic for TransactionReversalInitialLimitsControl.xaml
    /// </summary>
    public partial class TransactionReversalInitialLimitsControl : NordabexUserControl
    {
        public TransactionReversalInitialLimitsControl()
        {
            // Without this call the page's content never appears.
            InitializeComponent();
        }
    }
}
