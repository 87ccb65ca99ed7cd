using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
    /// <summary>
    /// Provides the control of the Auto Payment Process Draft Page.
    /// </summary>
    public class ImportPaymentsAutoPaymentProcessDraftPage : WizardPageWPFControl
    {

        /// <summary>
        /// This field is set once in the constructor, so the same inner control shows every view
        /// model the page is given.
        /// </summary>
        readonly ImportPaymentsAutoPaymentProcessDraftPageControl ContentControl;

        public ImportPaymentsAutoPaymentProcessDraftPage()
        {
            ContentControl = new ImportPaymentsAutoPaymentProcessDraftPageControl();
            // The inner control is given this page as its owner before it becomes the content.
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
            // The base stores the page model first, so the inner control gets the model that was
            // just set and not the earlier one.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
