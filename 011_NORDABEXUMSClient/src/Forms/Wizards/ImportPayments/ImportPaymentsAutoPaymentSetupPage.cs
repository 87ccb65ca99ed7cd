using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
    /// <summary>
    /// Provides the control of the Import Lockbox Auto Payment Setup page.
    /// </summary>
    public class ImportPaymentsAutoPaymentSetupPage : WizardPageWPFControl
    {
        /// <summary>
        /// The field type is the draft setup control even though the page name has no "Draft" in
        /// it; it matches the setup draft view model added in the controller.
        /// </summary>
        readonly ImportPaymentsAutoPaymentSetupDraftPageControl ContentControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportPaymentsAutoPaymentSetupPage"/> class.
        /// </summary>
        public ImportPaymentsAutoPaymentSetupPage()
        {
            // The owner is set in the initializer, so the control has it before it becomes the
            // content.
            ContentControl = new ImportPaymentsAutoPaymentSetupDraftPageControl { OwnerForm = this };
            Content = ContentControl;

        }

        /// <summary>
        /// Sets the View Model.
        /// </summary>
        /// <param name="PageModel">The Page View Model.</param>
        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The base stores the page model first, so the inner control gets the current model.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
