using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Wizards.ImportPayments;
using NORDABEX.UMS.Client.ELDATO;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Forms.Wizards.ImportPayments
{
    /// <summary>
    /// Provides the control of the Auto Payment Limit Options Page.
    /// </summary>
    public class ImportPaymentsAutoPaymentLimitOptionsPage : WizardPageWPFControl
    {
        /// <summary>
        /// This field is set once in the constructor, so the same inner control shows every view
        /// model the page is given.
        /// </summary>
        readonly ImportPaymentsAutoPaymentLimitOptionsPageControl ContentControl;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportPaymentsAutoPaymentLimitOptionsPage"/> class.
        /// </summary>
        public ImportPaymentsAutoPaymentLimitOptionsPage()
        {
            ContentControl = new ImportPaymentsAutoPaymentLimitOptionsPageControl();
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
            // just set, never the earlier one.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
