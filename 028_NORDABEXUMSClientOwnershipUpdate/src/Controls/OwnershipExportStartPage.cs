/*
 * Wizard page that creates an OwnershipExportStartControl, shows it as the page's content and
 * points the control's OwnerForm back at this page.
 */
namespace NORDABEX.UMS.Client.OwnershipUpdate.Controls
{
    using NORDABEX.UMS.Client.Common.Controls.Wizards;
    public class OwnershipExportStartPage : WizardPageWPFControl
    {
        OwnershipExportStartControl StartControl;

        public OwnershipExportStartPage()
            : base()
        {
            StartControl = new OwnershipExportStartControl();
            this.Content = StartControl;
            StartControl.OwnerForm = this;
        }
    }
}
