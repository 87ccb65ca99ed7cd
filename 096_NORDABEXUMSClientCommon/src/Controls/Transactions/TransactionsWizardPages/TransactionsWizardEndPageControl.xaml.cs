/*
 * Code-behind for a markup-defined control, whose constructor only loads the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    /// <summary>
    /// Interaction logic for TransactionsWizardEndPageControl.xaml
    /// </summary>
    public partial class TransactionsWizardEndPageControl
    {
        public TransactionsWizardEndPageControl()
        {
            InitializeComponent();
        }
    }
}
