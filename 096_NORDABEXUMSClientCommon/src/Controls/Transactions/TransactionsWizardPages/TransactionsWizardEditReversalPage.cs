/*
 * A wizard page that wraps a TransactionsWizardEditReversalPageControl and copies the page's view
 * model into it whenever a view model is set.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    public class TransactionsWizardEditReversalPage : WizardPageWPFControl
    {
        readonly TransactionsWizardEditReversalPageControl ContentControl;

        public TransactionsWizardEditReversalPage()
        {
            ContentControl = new TransactionsWizardEditReversalPageControl();
            // The content control is handed the hosting page as its OwnerForm.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // This runs after the base call, so the forwarded value is the one the base has just
            // handled.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
