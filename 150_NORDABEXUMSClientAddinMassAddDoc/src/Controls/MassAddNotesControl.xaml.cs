/*
 * Code-behind for the notes page view that lets the view model move keyboard focus to the note
 * text box. When the base class sets manual bindings for an EditCustomerNotesViewModel, it
 * subscribes to RequestNoteTextFocus. When those bindings are cleared it unsubscribes, so no
 * handler is left on that view model.
 */
using System;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.ViewModels;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.Controls
{
    /// <summary>
    /// Interaction logic for MassAddNotesControl.xaml
    /// </summary>
    public partial class MassAddNotesControl : NordabexUserControl
    {
        public MassAddNotesControl() : base()
        {
            InitializeComponent();
        }

        protected override void SetManualDataBindings(IUmsViewModel ViewModel)
        {
            base.SetManualDataBindings(ViewModel);

            // Any other view model type gets only the base bindings.
            if (!(ViewModel is EditCustomerNotesViewModel editCustomerNotesViewModel))
                return;

            editCustomerNotesViewModel.RequestNoteTextFocus += EditCustomerNotesViewModel_RequestNoteTextFocus;
        }

        protected override void ClearManualDataBindings(IUmsViewModel ViewModel)
        {
            base.ClearManualDataBindings(ViewModel);

            if (!(ViewModel is EditCustomerNotesViewModel editCustomerNotesViewModel))
                return;

            editCustomerNotesViewModel.RequestNoteTextFocus -= EditCustomerNotesViewModel_RequestNoteTextFocus;
        }

        /// <summary>
        /// Focus() sets logical focus and Keyboard.Focus also gives the box keyboard focus, so the
        /// user's typing goes straight into the note text.
        /// </summary>
        private void EditCustomerNotesViewModel_RequestNoteTextFocus(object sender, EventArgs e)
        {
            NoteTextBox.Focus();
            Keyboard.Focus(NoteTextBox);
        }
    }
}
