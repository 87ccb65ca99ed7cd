/*
 * Code-behind for the content of a wizard page; the partial class merges with its XAML-generated
 * part, and the constructor only builds that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
	public partial class TransactionsWizardSelectNSFPayMethodsPageControl
	{
		public TransactionsWizardSelectNSFPayMethodsPageControl()
		{
			InitializeComponent();
		}
	}
}
