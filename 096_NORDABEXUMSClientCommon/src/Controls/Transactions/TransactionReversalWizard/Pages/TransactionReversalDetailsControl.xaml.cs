/*
 * Code-behind of the transaction reversal wizard's details page; the constructor only loads its
 * XAML.
 */
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
    /// <summary>
    /// Interaction logic for TransactionReversalDetailsControl.xaml
    /// </summary>
    public partial class TransactionReversalDetailsControl : NordabexUserControl
    {
        public TransactionReversalDetailsControl()
        {
            // Builds the page from its generated markup loader.
            InitializeComponent();
        }
    }
}
