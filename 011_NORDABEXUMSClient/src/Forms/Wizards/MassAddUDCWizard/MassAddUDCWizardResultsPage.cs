/*
 * Wraps the results WPF control as a mass-add UDC wizard page: the constructor embeds it with the
 * page as its owner, and each view model set through SetViewModelCore is passed on to it.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.MassAddUDCWizard;

namespace NORDABEX.UMS.Client.Forms.Wizards.MassAddUDCWizard
{
	public class MassAddUDCWizardResultsPage : WizardPageWPFControl
	{
		private readonly MassAddUDCWizardResultsPageControl ContentControl;

		public MassAddUDCWizardResultsPage()
		{
			ContentControl = new MassAddUDCWizardResultsPageControl();
			ContentControl.OwnerForm = this;
			this.Content = ContentControl;
		}

		protected override void SetViewModelCore(ViewModels.Wizards.WizardPageViewModel PageModel)
		{
			base.SetViewModelCore(PageModel);
			// Reads base.ViewModel only after the base call has run, so the control gets what the
			// base just stored.
			ContentControl.ViewModel = base.ViewModel;
		}
	}
}
