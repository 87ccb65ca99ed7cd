/*
 * Code-behind of the reversal wizard's result page; loading its XAML is all it does.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
    /// <summary>
    /// Interaction logic for TransactionReversalResultControl.xaml
    /// </summary>
    public partial class TransactionReversalResultControl : NordabexUserControl
    {
        public TransactionReversalResultControl()
        {
            // Loads the markup and its named elements.
            InitializeComponent();
        }
    }
}
