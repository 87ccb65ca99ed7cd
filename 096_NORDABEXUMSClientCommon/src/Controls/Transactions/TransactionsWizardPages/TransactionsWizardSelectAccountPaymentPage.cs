/*
 * A wizard page that hosts a TransactionsWizardSelectAccountPaymentPageControl and passes the
 * page's view model down to it after the base has handled the new model.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Common.Controls.Transactions.TransactionsWizardPages
{
    public class TransactionsWizardSelectAccountPaymentPage : WizardPageWPFControl
    {
        readonly TransactionsWizardSelectAccountPaymentPageControl ContentControl;

        public TransactionsWizardSelectAccountPaymentPage()
        {
            ContentControl = new TransactionsWizardSelectAccountPaymentPageControl();
            // The control is given the hosting page as OwnerForm, and that page then shows it as
            // its Content.
            ContentControl.OwnerForm = this;
            Content = ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The ViewModel property is read after the base call, not before it.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
