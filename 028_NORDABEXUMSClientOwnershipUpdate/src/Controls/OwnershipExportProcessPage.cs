/*
 * Wizard page that creates an OwnershipExportProcessControl, shows it as the page's content and
 * points the control's OwnerForm back at this page.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
    using NORDABEX.UMS.Client.Common.Controls.Wizards;
    public class OwnershipExportProcessPage : WizardPageWPFControl
    {
        OwnershipExportProcessControl ProcessControl;

        public OwnershipExportProcessPage()
            : base()
        {
            ProcessControl = new OwnershipExportProcessControl();
            this.Content = ProcessControl;
            ProcessControl.OwnerForm = this;
        }
    }
}
