using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// The Usage Import finish page.
    /// </summary>
    public class UsageImportFinishPage : WizardPageWPFControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportFinishPage class.
        /// </summary>
        public UsageImportFinishPage()
            : base()
        {
            var control = new UsageImportFinishControl();
            control.OwnerForm = this;

            Content = control;
        }


        #region Overrides of WizardPageWPFControl

        /// <summary>
        /// Sets the view model.
        /// </summary>
        /// <param name="pageModel">The page model.</param>
        protected override void SetViewModelCore(WizardPageViewModel pageModel)
        {
            base.SetViewModelCore(pageModel);

            // The view model is passed on only when Content is the expected control type. Any
            // other content is left without it.
            if (Content is UsageImportFinishControl)
            {
                (Content as UsageImportFinishControl).ViewModel = ViewModel;
            }
        }
        #endregion
    }
}
