/*
 * Wraps the refund options content control in a wizard page and gives that control the page's view
 * model whenever one is assigned.
 */
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.ViewModels.Wizards.RefundProcess;

namespace NORDABEX.UMS.Client.Forms.Wizards.RefundProcessWizard
{
    /// <summary>
    /// Refund Process wizard, page 2 of 5: Refund options.
    /// </summary>
    public class RefundProcessRefundOptionsPage : WizardPageWPFControl
    {
        private readonly Controls.Wizards.RefundProcess.RefundProcessRefundOptionsPageControl ContentControl;

        public RefundProcessRefundOptionsPage()
        {
            this.ContentControl = new Controls.Wizards.RefundProcess.RefundProcessRefundOptionsPageControl();
            // The page is set as the control's owner first, and then the control becomes the
            // hosted content.
            this.ContentControl.OwnerForm = this;
            this.Content = this.ContentControl;
        }

        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // This runs after the base call, which sets this.ViewModel; the explicit cast throws
            // InvalidCastException if that model does not implement IUmsViewModel.
            this.ContentControl.ViewModel = (IUmsViewModel)this.ViewModel;
        }
    }
}
