/*
 * A wizard page that hosts a TransactionsWizardSelectNSFPayMethodsPageControl and hands the page's
 * view model to it each time a new model is set.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    public class TransactionsWizardSelectNSFPayMethodsPage : WizardPageWPFControl
    {
        readonly TransactionsWizardSelectNSFPayMethodsPageControl ContentControl;

        public TransactionsWizardSelectNSFPayMethodsPage()
        {
            ContentControl = new TransactionsWizardSelectNSFPayMethodsPageControl();
            // The hosted control is given a reference back to this page through OwnerForm.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // This runs after the base call, so the control gets the value as it stands once the
            // base has handled the new model.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
