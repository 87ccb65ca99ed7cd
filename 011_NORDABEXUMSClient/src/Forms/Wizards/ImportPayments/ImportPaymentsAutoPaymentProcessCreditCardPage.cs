/*
 * Hosts the credit card processing control as the content of a wizard page and passes the page's
 * view model on to it.
 */
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
    public class ImportPaymentsAutoPaymentProcessCreditCardPage : WizardPageWPFControl
    {

         readonly ImportPaymentsAutoPaymentProcessCreditCardPageControl ContentControl;

        public ImportPaymentsAutoPaymentProcessCreditCardPage()
        {
            // The control is given this page as its OwnerForm and is then set as the page's
            // Content.
            ContentControl = new ImportPaymentsAutoPaymentProcessCreditCardPageControl();
            ContentControl.OwnerForm = this;
            Content = ContentControl;

        }

        /// <summary>
        /// Sets the View Model.
        /// </summary>
        /// <param name="PageModel">The Page View Model.</param>
        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // This runs after base.SetViewModelCore, so ViewModel already holds the new page model
            // when it is forwarded to the control.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
