/*
 * Code-behind for a markup-defined control. Its constructor only loads the markup, and no member
 * of the imported namespaces is used here.
 */
using System.Windows;
using System.Windows.Controls;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    /// <summary>
    /// Interaction logic for TransactionsWizardEditReversalPageControl.xaml
    /// </summary>
    public partial class TransactionsWizardEditReversalPageControl
    {
        public TransactionsWizardEditReversalPageControl()
        {
            InitializeComponent();
        }
    }
}
