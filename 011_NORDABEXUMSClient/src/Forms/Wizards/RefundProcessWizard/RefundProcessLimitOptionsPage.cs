/*
 * Hosts a RefundProcessLimitOptionsPageControl as the content of a WPF-based wizard page. Whenever
 * the page receives a view model, the page passes it on to that control as an IUmsViewModel.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls.Wizards.RefundProcess;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Forms.Wizards.RefundProcessWizard
{
    /// <summary>
    /// Select process option page.
    /// </summary>
    public class RefundProcessLimitOptionsPage : WizardPageWPFControl
    {
        /// <summary>
        /// Content control.
        /// </summary>
        private readonly RefundProcessLimitOptionsPageControl ContentControl;

        /// <summary>
        /// Constructor.
        /// </summary>
        public RefundProcessLimitOptionsPage()
        {
            // One control instance is created per page. It is told this page is its OwnerForm and
            // then becomes the page's content.
            ContentControl = new RefundProcessLimitOptionsPageControl { OwnerForm = this };
            base.Content = ContentControl;
        }

        /// <inheritdoc />
        protected override void SetViewModelCore(WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // ViewModel is read after the base call and cast explicitly. A non-null value that
            // does not implement IUmsViewModel throws InvalidCastException.
            ContentControl.ViewModel = (IUmsViewModel)this.ViewModel;
        }
    }
}
