/*
 * Hosts the finish-page content control inside a wizard page and forwards every view model given
 * to the page on to that control, after the base class has handled it first.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardFinishPage : WizardPageWPFControl
    {
        readonly NewContractWizardFinishPageControl ContentControl;

        public NewContractWizardFinishPage()
        {
            ContentControl = new NewContractWizardFinishPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // The base call must come first, since this line reads the ViewModel value it sets;
            // the cast fails for a non-IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
