using NORDABEX.UMS.Client.Common.Controls;
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.OwnersToLocationContacts.Controls;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts.Forms
{
	/// <summary>
	/// Class OwnersToLocationContactsErrorsEndPage.
	/// Implements the <see cref="NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl" />
	/// </summary>
	/// <seealso cref="NORDABEX.UMS.Client.Common.Controls.Wizards.WizardPageWPFControl" />
	public class OwnersToLocationContactsErrorsEndPage : WizardPageWPFControl
    {
		/// <summary>
		/// The content control
		/// </summary>
		private readonly OwnersToLocationContactsErrorsEndControl ContentControl;
		/// <summary>
		/// The components
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnersToLocationContactsErrorsEndPage"/> class.
		/// </summary>
		public OwnersToLocationContactsErrorsEndPage()
        {
            // The WPF view is created once per page, and OwnerForm points back here so the view
            // can reach its host.
            this.ContentControl = new OwnersToLocationContactsErrorsEndControl();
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
            // The base must run first so that base.ViewModel holds the newly assigned model before
            // it is passed on.
            this.ContentControl.ViewModel = base.ViewModel;
        }
		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only created in InitializeComponent, which the constructor never
			// calls, so the field can be null here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(800, 450);
			this.Text = "OwnersToLocationContactsErrorsEndPage";
		}

		#endregion
	}
}
