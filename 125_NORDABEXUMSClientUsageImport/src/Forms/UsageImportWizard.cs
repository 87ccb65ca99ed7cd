/*
 * Sets up the usage import wizard window with a fixed starting size and a resizable border, and
 * supplies the WizardForm base with six pairs that link each usage import page view model type to
 * the page control type for it. The pairs cover the start, choose files, settings, processing,
 * review and finish pages.
 */
using System;
using NORDABEX.UMS.Client.Forms.Wizards;
using NORDABEX.UMS.Client.UsageImport.Controls;
using NORDABEX.UMS.Client.UsageImport.ViewModels;

namespace NORDABEX.UMS.Client.UsageImport.Forms
{
    /// <summary>
    /// Usage Import Wizard.
    /// </summary>
    public class UsageImportWizard : WizardForm
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportWizard class.
        /// </summary>
        public UsageImportWizard ()
            : base()
        {
            // Starting size in pixels; the Sizable border set below lets the user resize the
            // window from here.
            this.Width = 750;
            this.Height = 650;

            // Sizable replaces whatever border style the base constructor set, so the user can
            // drag the window edges.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
        }

        #region Overrides of WizardForm

        /// <summary>
        /// Registers the types of the wizard page view models and controls.
        /// </summary>
        /// <returns>An enumeration of the page type/control type combinations.</returns>
        protected override System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each of the six view model types appears once, each paired with its page class,
            // including the settings page that the review view model names as its back page.
            return new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Type, Type>>()
                 {
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportStartViewModel), typeof(UsageImportStartPage)),
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportChooseFilesViewModel), typeof(UsageImportChooseFilesPage)),
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportSettingsViewModel), typeof(UsageImportSettingsPage)),
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportProcessingViewModel), typeof(UsageImportProcessingPage)),
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportReviewViewModel), typeof(UsageImportReviewPage)),
                        new System.Collections.Generic.KeyValuePair<Type, Type>(typeof(UsageImportFinishViewModel), typeof(UsageImportFinishPage))
                 };
        }

        #endregion
    }
}
