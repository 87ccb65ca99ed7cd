using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.OwnersToLocationContacts.Controls;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using System.Windows;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Forms
{
    /// <summary>
    /// Class OwnersToLocationContactsReviewOwnersPage.
    /// Implements the <see cref="NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl" />
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl" />
    public class OwnersToLocationContactsReviewOwnersPage : WizardPageWPFControl
	{
		/// <summary>
		/// The content control
		/// </summary>
		private readonly OwnersToLocationContactsReviewOwnersControl ContentControl;

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnersToLocationContactsReviewOwnersPage"/> class.
		/// </summary>
		public OwnersToLocationContactsReviewOwnersPage()
        {
            // The review view is created once, and its OwnerForm is this page.
            this.ContentControl = new OwnersToLocationContactsReviewOwnersControl();
            ContentControl.OwnerForm = this;
            this.Content = ContentControl;
        }

        /// <summary>
        /// Sets the view model core.
        /// </summary>
        /// <param name="PageModel">The page model.</param>
        protected override void SetViewModelCore(Client.ViewModels.Wizards.WizardPageViewModel PageModel)
        {
            base.SetViewModelCore(PageModel);
            // The base call comes first so that base.ViewModel holds the new model, and the view
            // then binds to the same review view model the wizard uses.
            this.ContentControl.ViewModel = base.ViewModel;
        }
    }
}
