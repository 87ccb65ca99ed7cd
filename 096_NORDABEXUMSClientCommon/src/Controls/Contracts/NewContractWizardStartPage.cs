/*
 * Makes the start-page content control the body of a wizard page and hands it each view model set
 * on the page, after the base class has dealt with that model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardStartPage : WizardPageWPFControl
    {
        readonly NewContractWizardStartPageControl ContentControl;

        public NewContractWizardStartPage()
        {
            ContentControl = new NewContractWizardStartPageControl { OwnerForm = this };

            Content = ContentControl;           
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Uses the ViewModel set by the base call just above; the cast throws when it is not
            // an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
