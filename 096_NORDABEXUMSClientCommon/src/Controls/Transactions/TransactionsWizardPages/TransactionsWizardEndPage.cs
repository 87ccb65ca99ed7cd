/*
 * A wizard page that shows a TransactionsWizardEndPageControl and forwards its view model to it
 * once the base has processed it.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    public class TransactionsWizardEndPage : WizardPageWPFControl
    {
        readonly TransactionsWizardEndPageControl ContentControl;

        public TransactionsWizardEndPage()
        {
            ContentControl = new TransactionsWizardEndPageControl();
            // The content control gets a reference back to the hosting page.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The view model is forwarded only after base.SetViewModelCore has returned.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
