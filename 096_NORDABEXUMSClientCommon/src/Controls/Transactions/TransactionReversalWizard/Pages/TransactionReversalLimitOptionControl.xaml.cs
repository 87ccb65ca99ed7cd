/*
 * Code-behind whose constructor only loads this wizard page content's XAML markup.
 */
using System.Windows.Controls;
using NORDABEX.UMS.Client.Presentation;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionReversalWizard.Pages
{
	public partial class TransactionReversalLimitOptionControl
	{
		public TransactionReversalLimitOptionControl()
		{
			InitializeComponent();
		}
	}
}
