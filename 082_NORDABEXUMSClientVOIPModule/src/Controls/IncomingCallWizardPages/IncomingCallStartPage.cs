/*
 * Wizard page that shows an IncomingCallStartPageControl as its content and passes the page's view
 * model on to it each time one is set.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.VOIPModule.Controls.IncomingCallWizardPages
{
    public class IncomingCallStartPage : WizardPageWPFControl
    {
        private readonly IncomingCallStartPageControl ContentControl;

        public IncomingCallStartPage()
        {
            ContentControl = new IncomingCallStartPageControl();
            ContentControl.OwnerForm = this;

            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);

            // Passes the ViewModel property rather than the PageModel parameter, so this line
            // relies on the base call having updated ViewModel and must stay after it.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
