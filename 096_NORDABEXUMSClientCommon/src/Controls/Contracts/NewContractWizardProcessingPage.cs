/*
 * Wraps the processing content control as a wizard page; the constructor installs it as the
 * content, and each view model set on the page is passed on to it.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardProcessingPage : WizardPageWPFControl
    {
        readonly NewContractWizardProcessingPageControl ContentControl;

        public NewContractWizardProcessingPage()
        {
            ContentControl = new NewContractWizardProcessingPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Reads the value the base call just stored; the explicit cast throws if that value is
            // not an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
