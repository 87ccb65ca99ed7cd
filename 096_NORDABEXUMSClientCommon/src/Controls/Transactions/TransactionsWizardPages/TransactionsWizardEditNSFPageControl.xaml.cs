/*
 * Code-behind for a markup-defined control, whose constructor does nothing but load the markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    /// <summary>
    /// Interaction logic for TransactionsWizardEditNSFPageControl.xaml
    /// </summary>
    public partial class TransactionsWizardEditNSFPageControl
    {
        public TransactionsWizardEditNSFPageControl()
        {
            InitializeComponent();
        }
    }
}
