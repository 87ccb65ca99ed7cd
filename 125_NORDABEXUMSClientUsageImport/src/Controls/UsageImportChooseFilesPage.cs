using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.UsageImport.Controls
{
    /// <summary>
    /// A page to select the Settings and Files for import.
    /// </summary>
    public class UsageImportChooseFilesPage : WizardPageWPFControl
    {
        /// <summary>
        /// Initializes a new instance of the UsageImportChooseFilesPage class.
        /// </summary>
        public UsageImportChooseFilesPage()
            : base()
        {
            var control = new UsageImportChooseFilesControl();
            // Sets the owner form before the control is assigned as content.
            control.OwnerForm = this;

            Content = control;
        }
    }
}
