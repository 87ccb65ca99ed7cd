/*
 * Hosts the verify-page content control as a wizard page, installing it as the content and passing
 * it each page view model once the base class has stored that model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardVerifyPage : WizardPageWPFControl
    {
        readonly NewContractWizardVerifyPageControl ContentControl;

        public NewContractWizardVerifyPage()
        {
            ContentControl = new NewContractWizardVerifyPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // ViewModel is read only after the base call has run; the explicit cast throws for any
            // value that is not an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
