/*
 * Code-behind whose constructor only loads this start page content's XAML markup.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
	public partial class TransactionsWizardStartPageControl
	{
		public TransactionsWizardStartPageControl()
		{
			InitializeComponent();
		}
	}
}
