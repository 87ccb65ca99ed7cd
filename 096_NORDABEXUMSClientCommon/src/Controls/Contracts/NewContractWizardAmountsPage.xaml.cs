/*
 * Wraps a NewContractWizardAmountsPageControl as a wizard page. The constructor creates the inner
 * control, points its OwnerForm back at this page and shows it as Content, and each page model set
 * later is passed down to it.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Contracts;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardAmountsPage : WizardPageWPFControl
    {
        private readonly NewContractWizardAmountsPageControl ContentControl;

        public NewContractWizardAmountsPage()
        {
            ContentControl = new NewContractWizardAmountsPageControl();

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
