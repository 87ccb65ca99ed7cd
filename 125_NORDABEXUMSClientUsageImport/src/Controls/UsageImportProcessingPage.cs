using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// A page showing the progress of the Usage Import.
    /// </summary>
    public class UsageImportProcessingPage : WizardPageWPFControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportProcessingPage class.
        /// </summary>
        public UsageImportProcessingPage()
            : base()
        {
            var control = new UsageImportProcessingControl();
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

            // The view model is passed on only when Content is the expected control type, after
            // the base class has stored it.
            if (Content is UsageImportProcessingControl)
            {
                (Content as UsageImportProcessingControl).ViewModel = ViewModel;
            }
        }
        #endregion
    }
}
