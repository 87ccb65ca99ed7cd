/*
 * A wizard page that hosts one TransactionsWizardEditNSFPageControl as its content and passes its
 * view model on to that control.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    public class TransactionsWizardEditNSFPage : WizardPageWPFControl
    {
        readonly TransactionsWizardEditNSFPageControl ContentControl;

        public TransactionsWizardEditNSFPage()
        {
            ContentControl = new TransactionsWizardEditNSFPageControl();
            // The content control receives a reference back to the page that hosts it.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // ViewModel is read only after the base call has run, so the control gets whatever
            // value the base leaves in place.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
