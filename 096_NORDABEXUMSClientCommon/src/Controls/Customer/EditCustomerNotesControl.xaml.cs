/*
 * Connects an EditCustomerNotesViewModel to this control's elements. SetManualDataBindings
 * subscribes four view-model events and ClearManualDataBindings removes the same four; both throw
 * ArgumentException for any other view-model type. Focus requests are routed to the search box,
 * the note text box or the attachments grid. A selected-note change is pushed into the documents
 * grid's ActiveNote, and when that grid refreshes, its active note goes back to the view model's
 * RefreshAttachments.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.Controls.Customer
{
    /// <summary>
    /// Interaction logic for EditCustomerNotesControl.xaml
    /// </summary>
    public partial class EditCustomerNotesControl : NordabexUserControl
    {
        #region Constructors
        public EditCustomerNotesControl()
        {
            InitializeComponent();

            // Gives the documents grid group this control as its parent element.
            NotesDocumentsGridControl.DocumentsGridGroup.ParentElement = this;
        }
        #endregion

        #region Event Handlers
        private void EditViewModel_RequestSearchFocus(object sender, EventArgs e)
        {
            // Prefers the first TextBox inside SearchControl's visual tree; if none is found,
            // focus falls back to SearchControl itself.
            TextBox textBox = SearchControl.FindVisualChild<TextBox>();
            if (textBox != null)
            {
                textBox.Focus();
                Keyboard.Focus(textBox);
            }
            else
            {
                SearchControl.Focus();
                Keyboard.Focus(SearchControl);
            }
        }

        private void EditViewModel_RequestNoteTextFocus(object sender, EventArgs e)
        {
            NoteTextBox.Focus();
            Keyboard.Focus(NoteTextBox);
        }

        private void EditViewModel_RequestAttachmentFocus(object sender, EventArgs e)
        {
            NotesDocumentsGridControl.DocumentsGridGroup.grdBaseEx.Focus();
        }

        private void EditViewModel_SelectedNoteChanged(object sender, EventArgs e)
        {
            // Only a notes view model as sender is handled; any other sender leaves ActiveNote
            // unchanged.
            if (!(sender is EditCustomerNotesViewModel))
                return;

            NotesDocumentsGridControl.ActiveNote = (sender as EditCustomerNotesViewModel).SelectedNote;
        }

        #endregion

        #region Private Methods
        private void NotesDocumentsGridControl_Refreshed(object sender, EventArgs e)
        {
            // Attachments are refreshed only when the DataContext is the notes view model and the
            // active note is an AccountNoteViewModel; otherwise the refresh is ignored.
            if (!(DataContext is EditCustomerNotesViewModel))
                return;

            var noteViewModel = NotesDocumentsGridControl.ActiveNote as AccountNoteViewModel;
            if (noteViewModel == null)
                return;

            var viewModel = DataContext as EditCustomerNotesViewModel;
            viewModel.RefreshAttachments(noteViewModel);
        }
        #endregion

        #region Protected Methods
        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // The base bindings are already set when this check throws, so a mismatched view model
            // gets base bindings but none of the four subscriptions below.
            if (!(ViewModel is EditCustomerNotesViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");

            var editViewModel = ViewModel as EditCustomerNotesViewModel;
            editViewModel.RequestSearchFocus += EditViewModel_RequestSearchFocus;
            editViewModel.RequestAttachmentFocus += EditViewModel_RequestAttachmentFocus;
            editViewModel.RequestNoteTextFocus += EditViewModel_RequestNoteTextFocus;
            editViewModel.SelectedNoteChanged += EditViewModel_SelectedNoteChanged;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            if (!(ViewModel is EditCustomerNotesViewModel))
                throw new ArgumentException("Type mismatch", "ViewModel");

            var editViewModel = ViewModel as EditCustomerNotesViewModel;
            // Detaches exactly the handlers attached in SetManualDataBindings, so the view model
            // no longer holds references to this control.
            editViewModel.RequestSearchFocus -= EditViewModel_RequestSearchFocus;
            editViewModel.RequestAttachmentFocus -= EditViewModel_RequestAttachmentFocus;
            editViewModel.RequestNoteTextFocus -= EditViewModel_RequestNoteTextFocus;
            editViewModel.SelectedNoteChanged -= EditViewModel_SelectedNoteChanged;
        }
        #endregion
    }
}
