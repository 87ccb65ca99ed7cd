/*
 * Hosts a XAML content control inside a wizard page. The constructor creates the control once,
 * gives it a back reference to this page and makes it the page's content; each time the wizard
 * sets a page view model, the base class handles it first and the same object is then handed to
 * the content control, so page and content share one view model.
 */
using System.Windows;
using NORDABEX.UMS.FWK.UI;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.Client.Common.ViewModels.Transactions;
using System.ServiceModel;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Presentation.Controls.DataGridView;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Common.ViewModels;
using NORDABEX.UMS.Client.Common.Views;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Common.Forms;
using Clipboard = System.Windows.Forms.Clipboard;
using Message = System.Windows.Forms.Message;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
	public class TransactionsWizardTransactionsPage : WizardPageWPFControl
	{
		private readonly TransactionsWizardTransactionsPageControl ContentControl;

		public TransactionsWizardTransactionsPage()
		{
			// OwnerForm lets the content control reach the page that hosts it.
			ContentControl = new TransactionsWizardTransactionsPageControl { OwnerForm = this };
			Content = ContentControl;
		}
		#region Overrides
		protected override void SetViewModelCore(WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);
			// Must follow the base call; assigning earlier would pass the content control the
			// ViewModel from before this update.
			ContentControl.ViewModel = ViewModel;
		}
		#endregion
	}
}
