/*
 * Wraps a MiscellaneousTransactionWizardPageControl as a wizard page. The constructor creates the
 * inner control, sets its OwnerForm to this page and shows it as Content, and each page model set
 * later is passed down to it.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.MiscellaneousTransactions
{
    public class MiscellaneousTransactionWizardPage : WizardPageWPFControl
    {
        private readonly MiscellaneousTransactionWizardPageControl ContentControl;

        public MiscellaneousTransactionWizardPage()
        {
            ContentControl = new MiscellaneousTransactionWizardPageControl();

            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // The inner control gets ViewModel, not PageModel, and only after the base handling
            // has run.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
