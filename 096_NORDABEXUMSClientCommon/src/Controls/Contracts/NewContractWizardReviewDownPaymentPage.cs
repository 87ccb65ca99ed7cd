/*
 * Embeds the down-payment review content control in a wizard page and passes each page view model
 * on to it, after the base class has processed the model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Common.Controls.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Contracts
{
    public class NewContractWizardReviewDownPaymentPage : WizardPageWPFControl
    {
        readonly NewContractWizardReviewDownPaymentPageControl ContentControl;

        public NewContractWizardReviewDownPaymentPage()
        {
            ContentControl = new NewContractWizardReviewDownPaymentPageControl { OwnerForm = this };

            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Depends on the preceding base call having set ViewModel; a value that is not an
            // IUmsViewModel makes the cast throw.
            ContentControl.ViewModel = (IUmsViewModel)ViewModel;
        }
    }
}
