/*
 * Wraps a XAML content control in a wizard page: the page creates the control once, shows it as
 * its content, and passes on each view model the wizard assigns.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
	public class TransactionsWizardStartPage : WizardPageWPFControl
	{
		private readonly TransactionsWizardStartPageControl ContentControl;

		public TransactionsWizardStartPage()
		{
			// The content control gets a back reference to this page through OwnerForm.
			ContentControl = new TransactionsWizardStartPageControl { OwnerForm = this };
			Content = ContentControl;
		}
		#region Overrides
		protected override void SetViewModelCore(WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);
			// Assigned after the base call, so the content control receives whatever ViewModel the
			// base class leaves after handling PageModel.
			ContentControl.ViewModel = ViewModel;
		}
		#endregion
	}
}
