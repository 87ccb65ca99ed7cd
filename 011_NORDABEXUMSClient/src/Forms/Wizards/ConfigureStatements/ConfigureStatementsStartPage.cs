using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Controls;
using NORDABEX.UMS.Client.Controls.Wizards.ConfigureStatements;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Forms.Wizards.ConfigureStatements
{
    /// <summary>
    /// Provides the control of the start page of the configure Statements wizard.
    /// </summary>
    public class ConfigureStatementsStartPage : WizardPageWPFControl
    {
        /// <summary>
        /// This field is set once in the constructor, so the same inner control shows every view
        /// model the page is given.
        /// </summary>
        readonly ConfigureStatementsStartPageControl ContentControl;


        /// <summary>
        /// Initializes a new instance of the <see cref="ConfigureStatementsStartPage"/> class.
        /// </summary>
        public ConfigureStatementsStartPage()
        {
            ContentControl = new ConfigureStatementsStartPageControl();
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
            // The base sets ViewModel first; reading it before that call would pass the old model
            // on.
            ContentControl.ViewModel = ViewModel;
        }
    }
}
