/*
 * Wizard page that shows an IncomingWizardVerifyPageControl as its content and passes the page's
 * view model on to it each time one is set.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.VOIPModule.Controls.IncomingCallWizardPages
{
    public class IncomingWizardVerifyPage : WizardPageWPFControl
    {
        private readonly IncomingWizardVerifyPageControl ContentControl;

        public IncomingWizardVerifyPage()
        {
            ContentControl = new IncomingWizardVerifyPageControl();
            ContentControl.OwnerForm = this;

            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Uses ViewModel rather than PageModel, so it depends on the base call having run
            // first.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
