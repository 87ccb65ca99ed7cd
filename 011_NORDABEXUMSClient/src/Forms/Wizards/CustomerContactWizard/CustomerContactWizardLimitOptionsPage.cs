/*
 * Hosts the limit options step of the Customer Contact wizard, which the controller adds first on
 * the non-ACP path, and forwards the page view model to its content control.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.CustomerContactWizard;
using NORDABEX.UMS.Client.ViewModels.Wizards.CustomerContactWizard;

namespace NORDABEX.UMS.Client.Forms.Wizards.CustomerContactWizard
{
    public class CustomerContactWizardLimitOptionsPage : WizardPageWPFControl
    {
        private readonly CustomerContactWizardLimitOptionsPageControl ContentControl;

        public CustomerContactWizardLimitOptionsPage()
        {
            ContentControl = new CustomerContactWizardLimitOptionsPageControl();
            // OwnerForm links the content control back to this page before the control becomes the
            // Content.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(ViewModels.Wizards.WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            ContentControl.ViewModel = (ViewModels.IUmsViewModel)ViewModel;
        }
    }
}
