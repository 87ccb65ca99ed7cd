/*
 * Wizard page wrapping a WPF DataExtractOptionsPageControl as its Content. The control gets this
 * page as OwnerForm and mirrors every view model the page is given.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.DataExtractModule.Controls;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.DataExtractModule.Forms {
    public class DataExtractOptionsPage : WizardPageWPFControl {
        private readonly DataExtractOptionsPageControl ContentControl;
        public DataExtractOptionsPage() {
            this.ContentControl = new DataExtractOptionsPageControl();
            this.ContentControl.OwnerForm = this;
            base.Content = ContentControl;
        }
        /// <summary>
        /// The base call stores the model first, so base.ViewModel is current when the model is
        /// handed to the control.
        /// </summary>
        protected override void SetViewModelCore(WizardPageViewModel PageModel) {
            base.SetViewModelCore(PageModel);
            this.ContentControl.ViewModel = base.ViewModel;
        }
      }
}
