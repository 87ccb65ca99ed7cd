/*
 * Wraps the down-payment content control as a wizard page: the constructor creates it and makes it
 * the page's content, and each page view model set later is passed on to it.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardDownPaymentPage : WizardPageWPFControl
    {
        readonly NewContractWizardDownPaymentPageControl ContentControl;

        public NewContractWizardDownPaymentPage()
        {
            ContentControl = new NewContractWizardDownPaymentPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Reads ViewModel after the base call, so it sees whatever the base stored; the
            // explicit cast throws if that object is not an IUmsViewModel.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
