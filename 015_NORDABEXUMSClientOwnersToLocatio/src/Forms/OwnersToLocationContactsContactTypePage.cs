/*
 * Wraps the contact-type WPF control as a wizard page: the constructor creates the control, points
 * it back at the page and makes it the page content, and each view model set through
 * SetViewModelCore is passed on to the control.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.OwnersToLocationContacts.Controls;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using System.Windows;
using System.Windows.Forms.Integration;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Forms
{
    /// <summary>
    /// Class OwnersToLocationContactsContactTypePage.
    /// Implements the <see cref="WizardPageWPFControl" />
    /// </summary>
    /// <seealso cref="WizardPageWPFControl" />
    public class OwnersToLocationContactsContactTypePage : WizardPageWPFControl
    {
        private readonly OwnersToLocationContactsContactTypeControl ContentControl;
        public OwnersToLocationContactsContactTypePage()
        {
            this.ContentControl = new OwnersToLocationContactsContactTypeControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        protected override void SetViewModelCore(Client.ViewModels.Wizards.WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // Reads base.ViewModel after the base call, so the control gets the value the base
            // stored rather than the raw argument.
            this.ContentControl.ViewModel = base.ViewModel;
        }
    }
}
