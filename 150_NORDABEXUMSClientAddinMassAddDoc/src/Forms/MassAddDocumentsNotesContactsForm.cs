/*
 * Windows Forms host for the mass-add wizard, built on WizardForm. Its registration table pairs
 * each page view model type with the WPF control that renders it. Each control is wrapped in
 * WizardPageWPFControl so it can sit inside the Forms-based wizard. The listed pages are welcome,
 * customer/location, documents, notes, contacts, review, processing and complete. The constructor
 * runs InitializeComponent, which creates the component container that Dispose later releases.
 */
using NORDABEX.UMS.Client.Common.Controls.Wizards;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels;
using NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.ItemPageViewModels;
using NORDABEX.UMS.Client.Forms.Wizards;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Forms
{
    public class MassAddDocumentsNotesContactsForm : WizardForm
    {
        private System.ComponentModel.IContainer components;

        public MassAddDocumentsNotesContactsForm() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keys are page view model types and values are the hosting control types, so adding a
        /// page means adding its pair here.
        /// </summary>
        protected override IEnumerable<KeyValuePair<Type, Type>> RegisterPageControlTypesCore()
        {
            return new List<KeyValuePair<Type, Type>>
            {
                new KeyValuePair<Type, Type>(typeof(MassAddWelcomePageViewModel), typeof(WizardPageWPFControl<MassAddWelcomeControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddCustLocPageViewModel), typeof(WizardPageWPFControl<MassAddCustLocControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddDocumentsPageViewModel), typeof(WizardPageWPFControl<MassAddDocumentsControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddNotesPageViewModel), typeof(WizardPageWPFControl<MassAddNotesControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddContactsPageViewModel), typeof(WizardPageWPFControl<MassAddContactsControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddReviewPageViewModel), typeof(WizardPageWPFControl<MassAddReviewControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddProcessingPageViewModel), typeof(WizardPageWPFControl<MassAddProcessingControl>)),
                new KeyValuePair<Type, Type>(typeof(MassAddCompletePageViewModel), typeof(WizardPageWPFControl<MassAddCompleteControl>))
            };
        }

        /// <summary>
        /// Disposes the component container before the base form releases its own resources; the
        /// null check covers a container that was never created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region private void InitializeComponent()

        /// <summary>
        /// The minimum and starting size are both 846 by 554 pixels, so the sizable window can grow
        /// but never shrink below its first layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MinimumSize = new Size(846, 554);
            this.Size = new Size(846, 554);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.ShowIcon = false;
            this.Text = "MassAddDocumentsNotesContactsForm";
        } 
        #endregion
    }
}
