using NORDABEX.UMS.Client.OwnersToLocationContacts.Forms;
using NORDABEX.UMS.Client.OwnersToLocationContacts.ViewModels;
using NORDABEX.UMS.Client.Forms.Wizards;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.OwnersToLocationContacts
{
    /// <summary>
    /// Class OwnersToLocationContactsForm.
    /// Implements the <see cref="NORDABEX.UMS.Client.Forms.Wizards.WizardForm" />
    /// </summary>
    /// <seealso cref="NORDABEX.UMS.Client.Forms.Wizards.WizardForm" />
    public class OwnersToLocationContactsForm : WizardForm
    {
		/// <summary>
		/// The components
		/// </summary>
		private IContainer components;

		/// <summary>
		/// Initializes a new instance of the <see cref="OwnersToLocationContactsForm"/> class.
		/// </summary>
		public OwnersToLocationContactsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers the page control types core.
        /// </summary>
        /// <returns>IEnumerable&lt;KeyValuePair&lt;Type, Type&gt;&gt;.</returns>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            // Each pair maps a page view model type to the control that shows it. The list order
            // is the order the pages appear in, so changing it reorders the wizard steps.
            var pageMap = new List<KeyValuePair<Type, Type>>()
            {
                new KeyValuePair<Type, Type> (typeof(OwnersToLocationContactsContactTypePageViewModel), typeof(OwnersToLocationContactsContactTypePage)),
                new KeyValuePair<Type, Type> (typeof(OwnersToLocationContactsReviewOwnersPageViewModel), typeof(OwnersToLocationContactsReviewOwnersPage)),
                new KeyValuePair<Type, Type> (typeof(OwnersToLocationContactsErrorsEndViewModel), typeof(OwnersToLocationContactsErrorsEndPage))

            };
            return pageMap;
        }

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// components is created in InitializeComponent but may still be null if disposal runs
			// before it, hence the check.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// Always call the base so the wizard's own controls and pages are released as well.
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			// 
			// OwnersToLocationContactsForm
			// 
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(705, 489);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
