/*
 * Turns the general-page content control into a wizard page by making it the page content and
 * passing each new page view model on to it.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardGeneralPage : WizardPageWPFControl
    {
        readonly NewContractWizardGeneralPageControl ContentControl;

        public NewContractWizardGeneralPage()
        {
            // OwnerForm links the content control back to this page before it is shown.
            ContentControl = new NewContractWizardGeneralPageControl { OwnerForm = this };

            Content = ContentControl;           
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Runs after the base stores the model; the cast throws when that stored value is not
            // an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
