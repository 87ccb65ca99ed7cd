/*
 * Hosts the review step of the Customer Contact wizard, which the controller adds only on the
 * non-ACP path, between the options page and the compose pages.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardReviewPage : WizardPageWPFControl
    {
        private readonly CustomerContactWizardReviewPageControl ContentControl;

        public CustomerContactWizardReviewPage()
        {
            ContentControl = new CustomerContactWizardReviewPageControl();
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(ViewModels.Wizards.WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The cast to IUmsViewModel throws if the view model assigned to this page does not
            // implement that interface.
            ContentControl.ViewModel = (ViewModels.IUmsViewModel)ViewModel;
        }
    }
}
