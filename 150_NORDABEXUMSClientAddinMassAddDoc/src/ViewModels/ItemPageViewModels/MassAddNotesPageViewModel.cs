/*
 * Wizard page where the user writes notes to add in bulk, with the selected note's attachments
 * shown in a document grid. Moving next needs at least one note, then validates the changed notes
 * on a background worker. On success the completion handler sets a flag and calls MoveNext again,
 * and that flag now lets the move through. While notes validate or the grid loads documents, the
 * back, next and cancel buttons are disabled. Events are wired on activation and removed on
 * deactivation. Deactivation also clears the validated flag, so the notes are checked again on the
 * next visit.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Customer;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

using NORDABEX.UMS.Common.Addin.MassAddDocumentsNotesContacts.Resources;
using NORDABEX.UMS.Client.ViewModels.Wizards;

namespace NORDABEX.UMS.Client.Addin.MassAddDocumentsNotesContacts.ViewModels.ItemPageViewModels
{
    internal class MassAddNotesPageViewModel : MassAddItemPageViewModel
    {
        /// <summary>
        /// Set only after a successful background validation, so the re-entered
        /// ValidateMoveNextCore can pass; reset on deactivation.
        /// </summary>
        private bool _hasValidatedNotes;
        private bool _isValidatingNotes;

        /// <summary>
        /// Shared empty list shown in the grid when no note is selected, or the selected note has
        /// no attachments.
        /// </summary>
        private ObservableCollection<DocumentViewModel> _emptyDocumentsCollection;


        public EditCustomerNotesViewModel EditCustomerNotesViewModel
        {
            get;
            private set;
        }

        public MassAddDocumentsGridViewModel DocumentsGridViewModel
        {
            get;
            private set;
        }

        public string ValidatingNotesString
        {
            get
            {
                return MassAddDocumentsNotesContactsResources.ValidatingNotes;
            }
        }

        /// <summary>
        /// True while notes validate or the grid loads documents; it drives every navigation check
        /// on this page.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isValidatingNotes || DocumentsGridViewModel.IsLoading;
            }
        }

        public bool IsValidatingNotes
        {
            get
            {
                return _isValidatingNotes;
            }
            set
            {
                if (_isValidatingNotes == value)
                    return;

                _isValidatingNotes = value;
                OnPropertyChanged("IsValidatingNotes");
                // IsBusy depends on this value, so the button-state properties are re-raised as
                // well.
                NotifyWizardButtons();
            }
        }


        public MassAddNotesPageViewModel() : base()
        {
            Name = MassAddDocumentsNotesContactsResources.NotesPageTitle;
            Description = MassAddDocumentsNotesContactsResources.NotesPageDescription;
            // Adding documents starts disabled until a note with attachments is selected.
            DocumentsGridViewModel = new MassAddDocumentsGridViewModel
            {
                CanAddDocuments = false
            };

            EditCustomerNotesViewModel = new EditCustomerNotesViewModel();
            EditCustomerNotesViewModel.ActiveCustomer = new UMS.Client.ViewModels.Customers.CustomerViewModel(new Customer
            {
                CustomerID = Int32.MaxValue
            });
            EditCustomerNotesViewModel.ActiveLocation = new UMS.Client.ViewModels.Locations.LocationViewModel(new Location
            {
                LocationID = Int32.MaxValue
            });
            _emptyDocumentsCollection = new ObservableCollection<DocumentViewModel>();
        }

        /// <summary>
        /// Copies each view model's NoteSubject onto its model before returning the models, so an
        /// edited subject is included; every read of Items repeats that copy. Returns an empty list
        /// when there is no editor or note collection.
        /// </summary>
        public override IList<ModelBase> Items
        {
            get
            {
                return EditCustomerNotesViewModel?.AllNotes?.Select(viewModel =>
                {
                    viewModel.Model.NoteSubject = viewModel.NoteSubject;
                    return viewModel.Model;
                }).ToList<ModelBase>() ?? new List<ModelBase>();
            }
        }

        protected override bool GetCanCancelCore()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Finish is never enabled on this page.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return false;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsBusy;
        }

        protected override bool GetCanMoveNextCore()
        {
            return !IsBusy;
        }

        /// <summary>
        /// Events are wired before PrepopulateCore runs, so if it changes the selected note the
        /// grid follows.
        /// </summary>
        protected override void OnActivated(MoveDirection direction)
        {
            SubscribeToAllEvents();

            EditCustomerNotesViewModel.OwnerForm = FormModel.OwnerForm;
            EditCustomerNotesViewModel.PrepopulateCore();

            DocumentsGridViewModel.FormViewModel = FormModel;
        }

        protected override void OnDeactivated(MoveDirection direction)
        {
            UnsubscribeFromAllEvents();
            _hasValidatedNotes = false;
        }

        protected override bool ValidateMoveBackCore()
        {
            return !IsBusy;
        }

        /// <summary>
        /// First Next click with unvalidated notes: the worker starts and this returns false, so
        /// the page stays. On success the completion handler sets _hasValidatedNotes and calls
        /// MoveNext, and this second call returns true. A click while validation runs returns false
        /// at once.
        /// </summary>
        protected override bool ValidateMoveNextCore()
        {
            if (_isValidatingNotes)
                return false;

            if (!EditCustomerNotesViewModel.AllNotes.Any())
            {
                FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.AtLeastOneNoteRequired);
                return false;
            }
            if (!_hasValidatedNotes)
            {
                IsValidatingNotes = true;
                FormModel.DoBackgroundWork(ValidateNotes, OnNotesValidationCompleted, null);
            }

            return _hasValidatedNotes;
        }

        /// <summary>
        /// Runs on the worker and checks only changed notes. It stops at the first invalid one and
        /// selects it so the user sees which note failed. Each valid note's change flag is reset,
        /// so a later pass skips it.
        /// </summary>
        private void ValidateNotes(DoWorkEventArgs e)
        {
            foreach (AccountNoteViewModel accountNote in EditCustomerNotesViewModel.GetChangedNotes())
            {
                accountNote.IsValidating = true;
                if (!accountNote.IsValid)
                {
                    EditCustomerNotesViewModel.SelectedNote = accountNote;
                    e.Result = false;
                    return;
                }
                accountNote.ResetHasChanges();
            }
            e.Result = true;
        }

        private void OnNotesValidationCompleted(RunWorkerCompletedEventArgs e)
        {
            // The busy flag is cleared first so the re-entered ValidateMoveNextCore and the
            // buttons see an idle page.
            IsValidatingNotes = false;
            if ((bool)e.Result)
            {
                _hasValidatedNotes = true;
                FormModel.MoveNext();
            }
            else
            {
                FormModel.ShowErrorMessage(MassAddDocumentsNotesContactsResources.ErrorsFoundWhenValidatingNotes);
            }
        }

        private void EditCustomerNotesViewModel_SelectedNoteChanged(object sender, EventArgs e)
        {
            SetCurrentNoteViewModel(EditCustomerNotesViewModel.SelectedNote);
        }

        private void DocumentsGridViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Grid loading feeds IsBusy, so the buttons are re-queried whenever IsLoading changes.
            if (e.PropertyName == "IsLoading")
            {
                NotifyWizardButtons();
            }
        }

        /// <summary>
        /// A null note, or one with null attachments, shows the shared empty list and blocks
        /// adding. Otherwise the grid binds directly to the note's own attachment collection.
        /// </summary>
        private void SetCurrentNoteViewModel(AccountNoteViewModel accountNote)
        {
            if (accountNote?.Attachments == null)
            {
                DocumentsGridViewModel.Documents = _emptyDocumentsCollection;
                DocumentsGridViewModel.CanAddDocuments = false;
            }
            else
            {
                DocumentsGridViewModel.Documents = (SyncObservableCollection<DocumentViewModel>)accountNote.Attachments;
                DocumentsGridViewModel.CanAddDocuments = true;
            }
        }

        private void SubscribeToAllEvents()
        {
            // Unsubscribing first keeps handlers from being attached twice if activation repeats
            // without a deactivation in between.
            UnsubscribeFromAllEvents();

            DocumentsGridViewModel.PropertyChanged += DocumentsGridViewModel_PropertyChanged;
            EditCustomerNotesViewModel.SelectedNoteChanged += EditCustomerNotesViewModel_SelectedNoteChanged;
        }

        private void UnsubscribeFromAllEvents()
        {
            DocumentsGridViewModel.PropertyChanged -= DocumentsGridViewModel_PropertyChanged;
            EditCustomerNotesViewModel.SelectedNoteChanged -= EditCustomerNotesViewModel_SelectedNoteChanged;
        }

        /// <summary>
        /// Raises change notifications for the three button-state properties so the wizard re-reads
        /// them after the busy state changes.
        /// </summary>
        private void NotifyWizardButtons()
        {
            OnPropertyChanged("CanCancel");
            OnPropertyChanged("CanMoveNext");
            OnPropertyChanged("CanMoveBack");
        }
    }
}
