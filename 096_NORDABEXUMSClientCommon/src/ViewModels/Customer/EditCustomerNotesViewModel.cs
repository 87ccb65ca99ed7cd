#region Using Directives

using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Common.Notes;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Customers.Notes;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.Reports;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

#endregion

namespace NORDABEX.UMS.Client.Common.ViewModels.Customer
{
    using NoteCategoryType = NORDABEX.UMS.FWK.UI.ControlEnumerations.NoteCategoryType;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
    using NoteFor = NORDABEX.UMS.Client.Utils.Enumerations.NoteFor;

    /// <summary>
    /// View model for the account notes screen of a customer or location. It keeps the list of
    /// notes through a filter model and maps server notes onto cached lookup lists. Every edit,
    /// toggle, add and delete is gated on the ordinary and grace note permissions.
    /// </summary>
    public class EditCustomerNotesViewModel : FormViewModelBase
    {
        #region Private/Protected Fields

        private bool HasPrepopulated;

        private readonly BindingListFilterConditionsViewModel<AccountNoteViewModel> _FilterConditions;

        private readonly SyncSortableBindingList<NORDABEXConstantEntryViewModel> _AllNoteFor;

        private readonly SyncSortableBindingList<NoteTypeViewModel> _AllCategories;

        private readonly SyncSortableBindingList<NotePrintOnViewModel> _AllPrintOn;

        private CustomerViewModel _ActiveCustomer;

        private LocationViewModel _ActiveLocation;

        private bool _IsDirty;

        private bool _IsEditing;

        private int _IsSaving;

        private int _IsPopulating;

        private readonly DelegateCommand _RequestSearchFocusCommand;

        private readonly DelegateCommand _RequestNoteTextFocusCommand;

        private readonly DelegateCommand _RequestNoteGridFocusCommand;

        private readonly DelegateCommand _RequestAttachmentFocusCommand;

        private readonly DelegateCommand _AddNoteCommand;

        private readonly DelegateCommand _DeleteNoteCommand;

        private readonly DelegateCommand _ToggleSelectedNoteForCommand;

        private readonly DelegateCommand _ToggleSelectedNoteCategoryCommand;

        private readonly DelegateCommand _ToggleSelectedNoteIsDisplayedCommand;

        private readonly DelegateCommand _ToggleSelectedNoteIsPaymentCenterCommand;

        private readonly DelegateCommand _ToggleSelectedNoteIsGraceCommand;

        private readonly DelegateCommand _ToggleSelectedNotePrintOnCommand;

        private readonly DelegateCommand _SaveCommand;

        #endregion

        #region Public Properties

        public BindingListFilterConditionsViewModel<AccountNoteViewModel> FilterConditions
        {
            get { return _FilterConditions; }
        }

        /// <summary>
        /// Returns The current set of Account Notes.
        /// </summary>
        public IEnumerable<AccountNoteViewModel> AllNotes
        {
            get { return FilterConditions.AllItems; }
        }

        /// <summary>
        /// Returns the current set of Account Notes as filtered by the current search filter.
        /// </summary>
        public IEnumerable<AccountNoteViewModel> DisplayNotes
        {
            get { return FilterConditions.DisplayItems; }
        }

        /// <summary>
        /// Returns the current Account Note.
        /// </summary>
        public AccountNoteViewModel SelectedNote
        {
            get { return FilterConditions.SelectedItem; }
            set { FilterConditions.SelectedItem = value; }
        }

        /// <summary>
        /// Returns a flag determining whether the text of the select note can be edited.
        /// The user cannot edit the text for notes that are not theirs unless they have Edit Others permissions.
        /// </summary>
        public bool CanEditSelectedNoteText
        {
            get
            {
                if (SelectedNote == null) { return false; }
                return CanEditNote(SelectedNote, nameof(SelectedNote.Note));
            }
        }

        /// <summary>
        /// Returns the set of valid Note For values.
        /// </summary>
        public IEnumerable<NORDABEXConstantEntryViewModel> AllNoteFor
        {
            get { return _AllNoteFor; }
        }

        /// <summary>
        /// Returns the set of valid Notes Categories.
        /// </summary>
        public IEnumerable<NoteTypeViewModel> AllCategories
        {
            get { return _AllCategories; }
        }

        /// <summary>
        /// Returns the set of valid PrintOn values.
        /// </summary>
        public IEnumerable<NotePrintOnViewModel> AllPrintOn
        {
            get { return _AllPrintOn; }
        }

        /// <summary>
        /// The customer for which Account Notes are displayed. The Edited by and Entered by properties are also based on this value.
        /// </summary>
        public CustomerViewModel ActiveCustomer
        {
            get { return _ActiveCustomer; }
            set
            {
                // Only change when needed.
                if (_ActiveCustomer == value) { return; }

                _ActiveCustomer = value;
                OnPropertyChanged(() => ActiveCustomer);
                OnPropertyChanged(() => ActiveCustomerID);
                OnPropertyChanged(() => HasActiveCustomerOrLocation);
            }
        }

        /// <summary>
        /// Returns the ID of ActiveCustomer.
        /// </summary>
        public int ActiveCustomerID
        {
            get
            {
                if (ActiveCustomer == null) { return 0; }
                return ActiveCustomer.CustomerID;
            }
        }

        /// <summary>
        /// The location for which Account Notes are displayed.
        /// </summary>
        public LocationViewModel ActiveLocation
        {
            get { return _ActiveLocation; }
            set
            {
                // Only change when needed.
                if (_ActiveLocation == value) { return; }

                _ActiveLocation = value;
                OnPropertyChanged(() => ActiveLocation);
                OnPropertyChanged(() => ActiveLocationID);
                OnPropertyChanged(() => HasActiveCustomerOrLocation);
            }
        }

        /// <summary>
        /// Returns the ID of ActiveLocation.
        /// </summary>
        public int ActiveLocationID
        {
            get
            {
                if (ActiveLocation == null) { return 0; }
                return ActiveLocation.LocationID;
            }
        }

        /// <summary>
        /// Returns a flag determining whether ActiveCustomer or ActiveLocation has a valid ID.
        /// </summary>
        public bool HasActiveCustomerOrLocation
        {
            // An ID of 0 is the sentinel for "none". The ID properties return 0 when the customer
            // or location is null.
            get { return ActiveCustomerID > 0 || ActiveLocationID > 0; }
        }

        /// <summary>
        /// Returns a flag determining whether there are unsaved changes.
        /// </summary>
        public bool IsDirty
        {
            get { return _IsDirty; }
            private set
            {
                if (_IsDirty == value) { return; }
                _IsDirty = value;
                OnPropertyChanged(() => IsDirty);
            }
        }

        /// <summary>
        /// Returns a flag determining whether the user is editing.
        /// </summary>
        public bool IsEditing
        {
            get { return _IsEditing; }
            internal set
            {
                if (_IsEditing == value) { return; }
                _IsEditing = value;
                OnPropertyChanged(() => IsEditing);
            }
        }

        /// <summary>
        /// Returns a flag determining whether notes are being saved.
        /// </summary>
        public bool IsSaving
        {
            // This is a counter rather than a flag, so nested or overlapping saves keep IsSaving
            // true until every one has finished. Each true must be paired with a false, as the
            // finally block in SaveNotes does.
            get { return _IsSaving > 0; }
            private set
            {
                if (value) { Interlocked.Increment(ref _IsSaving); }
                else { Interlocked.Decrement(ref _IsSaving); }
                OnPropertyChanged(() => IsSaving);
            }
        }

        /// <summary>
        /// Returns a flag determining whether notes are being populated.
        /// </summary>
        public bool IsPopulating
        {
            // This is a counter for the same reason as IsSaving. Every PopulateNotes call raises
            // and lowers it once.
            get { return _IsPopulating > 0; }
            private set
            {
                if (value) { Interlocked.Increment(ref _IsPopulating); }
                else { Interlocked.Decrement(ref _IsPopulating); }
                OnPropertyChanged(() => IsPopulating);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Returns the command to request focus on the search view.
        /// </summary>
        public ICommand RequestSearchFocusCommand
        {
            get { return _RequestSearchFocusCommand; }
        }

        /// <summary>
        /// Returns the command to request focus the note editor view.
        /// </summary>
        public ICommand RequestNoteTextFocusCommand
        {
            get { return _RequestNoteTextFocusCommand; }
        }

        /// <summary>
        /// Returns the command to request focus the the account notes grid view.
        /// </summary>
        public ICommand RequestNoteGridFocusCommand
        {
            get { return _RequestNoteGridFocusCommand; }
        }

        /// <summary>
        /// Returns the command to request focus the attachments view.
        /// </summary>
        public ICommand RequestAttachmentFocusCommand
        {
            get { return _RequestAttachmentFocusCommand; }
        }

        /// <summary>
        /// Returns the command to add an account note.
        /// </summary>
        public ICommand AddNoteCommand
        {
            get { return _AddNoteCommand; }
        }

        /// <summary>
        /// Returns the command to delete an account note.
        /// </summary>
        public ICommand DeleteNoteCommand
        {
            get { return _DeleteNoteCommand; }
        }

        /// <summary>
        /// Returns a command that toggles the Note For to its next value.
        /// </summary>
        public ICommand ToggleSelectedNoteForCommand
        {
            get { return _ToggleSelectedNoteForCommand; }
        }

        /// <summary>
        /// Returns a command that toggles the Note Category to its next value.
        /// </summary>
        public ICommand ToggleSelectedNoteCategoryCommand
        {
            get { return _ToggleSelectedNoteCategoryCommand; }
        }

        /// <summary>
        /// Returns a command that toggles the IsDisplayed flag.
        /// </summary>
        public ICommand ToggleSelectedNoteIsDisplayedCommand
        {
            get { return _ToggleSelectedNoteIsDisplayedCommand; }
        }

        /// <summary>
        /// Returns a command that toggles the IsPaymentCenter flag.
        /// </summary>
        public ICommand ToggleSelectedNoteIsPaymentCenterCommand
        {
            get { return _ToggleSelectedNoteIsPaymentCenterCommand; }
        }

        /// <summary>
        /// Returns a command that toggles whether the note is a grace note.
        /// </summary>
        public ICommand ToggleSelectedNoteIsGraceCommand
        {
            get { return _ToggleSelectedNoteIsGraceCommand; }
        }

        /// <summary>
        /// Returns a command that toggles the Print On value to its next value.
        /// </summary>
        public ICommand ToggleSelectedNotePrintOnCommand
        {
            get { return _ToggleSelectedNotePrintOnCommand; }
        }

        /// <summary>
        /// Returns the command to save changes to account notes.
        /// </summary>
        public ICommand SaveCommand
        {
            get { return _SaveCommand; }
        }

        #endregion

        #region Account Note Permissions

        /// <summary>
        /// Returns a flag determining whether the user can view notes.
        /// </summary>
        private bool CanViewNotes
        {
            get { return AccessHelper.CanView(UMSActivity.Note); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can add notes.
        /// </summary>
        private bool CanAddNotes
        {
            get { return AccessHelper.CanAdd(UMSActivity.Note); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can modify notes.
        /// </summary>
        private bool CanModifyNotes
        {
            get { return AccessHelper.CanModify(UMSActivity.Note); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can delete notes.
        /// </summary>
        private bool CanDeleteNotes
        {
            get { return AccessHelper.CanDelete(UMSActivity.Note); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can view grace notes.
        /// </summary>
        private bool CanViewGraceNotes
        {
            get { return AccessHelper.CanView(UMSActivity.Notes_GraceNotes); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can add grace notes.
        /// </summary>
        private bool CanAddGraceNotes
        {
            get { return AccessHelper.CanAdd(UMSActivity.Notes_GraceNotes); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can modify grace notes.
        /// </summary>
        private bool CanModifyGraceNotes
        {
            get { return AccessHelper.CanModify(UMSActivity.Notes_GraceNotes); }
        }

        /// <summary>
        /// Returns a flag determining whether the user can delete grace notes.
        /// </summary>
        private bool CanDeleteGraceNotes
        {
            get { return AccessHelper.CanDelete(UMSActivity.Notes_GraceNotes); }
        }

        #endregion

        #region Public Events

        public event EventHandler NotesPopulated;

        public event EventHandler NotesCleared;

        public event EventHandler NotesSaved;

        public event EventHandler NoteDeleted;

        public event EventHandler RequestSearchFocus;

        public event EventHandler RequestNoteTextFocus;

        public event EventHandler RequestNoteGridFocus;

        public event EventHandler RequestAttachmentFocus;

        public event EventHandler SelectedNoteChanged;

        public event EventHandler NotifyStateChange;

        public event EventHandler RequestEndEdit;

        #endregion

        #region Private Locks

        private readonly object PopulateLock = new object();

        #endregion

        #region Public Methods

        // Constructor
        public EditCustomerNotesViewModel()
        {
            #region List Entry Run-Time Sets

            _AllNoteFor = new SyncSortableBindingList<NORDABEXConstantEntryViewModel>();
            _AllCategories = new SyncSortableBindingList<NoteTypeViewModel>();
            _AllPrintOn = new SyncSortableBindingList<NotePrintOnViewModel>();

            #endregion

            #region Filter Conditions

            _FilterConditions = new BindingListFilterConditionsViewModel<AccountNoteViewModel>();

            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.Note"),
                nameof(AccountNoteViewModel.Note));
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteSubject"),
                nameof(AccountNoteViewModel.NoteSubject));
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.HasAttachments"),
                nameof(AccountNoteViewModel.HasAttachments), FieldPropertyCompareType.AsBoolean, null);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.DateCreated"),
                nameof(AccountNoteViewModel.DateCreated), FieldPropertyCompareType.AsDateTime, null);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteLevel"),
                nameof(AccountNoteViewModel.NoteForDescription));
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.NoteType"),
                nameof(AccountNoteViewModel.NoteCategoryDescription));
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.IsGrace"),
                nameof(AccountNoteViewModel.IsGrace), FieldPropertyCompareType.AsBoolean, null);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.GraceDate"),
                nameof(AccountNoteViewModel.GraceDate), FieldPropertyCompareType.AsDate, null, GetGraceDateFilterMatch);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.NotePrintOn"),
                nameof(AccountNoteViewModel.PrintOnDescription));
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.ExpirationDate"),
                nameof(AccountNoteViewModel.ExpirationDate), FieldPropertyCompareType.AsDate, null, GetExpirationDateFilterMatch);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.IsDisplayed"),
                nameof(AccountNoteViewModel.IsDisplayed), FieldPropertyCompareType.AsBoolean, null);
            _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("EditCustomerNotes.IsPaymentCenter"),
                nameof(AccountNoteViewModel.IsPaymentCenter), FieldPropertyCompareType.AsBoolean, null);
            
            _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
            _FilterConditions.ItemPropertyChanged += FilterConditions_ItemPropertyChanged;

            #endregion

            #region Commands

            _RequestSearchFocusCommand = new DelegateCommand(DoRequestSearchFocusCommand, CanDoRequestSearchFocusCommand);
            _RequestNoteTextFocusCommand = new DelegateCommand(DoRequestNoteTextFocusCommand, CanDoRequestNoteTextFocusCommand);
            _RequestNoteGridFocusCommand = new DelegateCommand(DoRequestNoteGridFocusCommand, CanDoRequestNoteGridFocusCommand);
            _RequestAttachmentFocusCommand = new DelegateCommand(DoRequestAttachmentFocusCommand, CanDoRequestAttachmentFocusCommand);

            _AddNoteCommand = new DelegateCommand(DoAddNoteCommand, CanDoAddNoteCommand);
            _DeleteNoteCommand = new DelegateCommand(DoDeleteNoteCommand, CanDoDeleteNoteCommand);
            _ToggleSelectedNoteForCommand = new DelegateCommand(DoToggleSelectedNoteForCommand, CanDoToggleSelectedNoteForCommand);
            _ToggleSelectedNoteCategoryCommand = new DelegateCommand(DoToggleSelectedNoteCategoryCommand, CanDoToggleSelectedNoteCategoryCommand);
            _ToggleSelectedNoteIsDisplayedCommand = new DelegateCommand(DoToggleSelectedNoteIsDisplayedCommand, CanDoToggleSelectedNoteIsDisplayedCommand);
            _ToggleSelectedNoteIsPaymentCenterCommand = new DelegateCommand(DoToggleSelectedNoteIsPaymentCenterCommand, CanDoToggleSelectedNoteIsPaymentCenterCommand);
            _ToggleSelectedNoteIsGraceCommand = new DelegateCommand(DoToggleSelectedNoteIsGraceCommand, CanDoToggleSelectedNoteIsGraceCommand);
            _ToggleSelectedNotePrintOnCommand = new DelegateCommand(DoToggleSelectedNotePrintOnCommand, CanDoToggleSelectedNotePrintOnCommand);

            _SaveCommand = new DelegateCommand(DoSaveCommand, CanDoSaveCommand);

            #endregion

            #region Other Event Registration

            CompanyOptions.CompanyIDChanged += CompanyOptions_CompanyIDChanged;

            #endregion
        }

        private void CompanyOptions_CompanyIDChanged(object sender, EventArgs e)
        {
            // A company change invalidates the cached lookup lists, so the prepopulate flag is
            // reset before reloading. Without the reset, notes would be mapped against the
            // previous company's values.
            HasPrepopulated = false;
            PopulateNotes();
        }

        private void FilterConditions_SelectedItemChanged(object sender, System.EventArgs e)
        {
            // A selection change affects both the selected note and whether its text is editable.
            OnPropertyChanged(() => SelectedNote);
            OnPropertyChanged(() => CanEditSelectedNoteText);
            SelectedNoteChanged.RaiseEvent(this);
        }

        private void FilterConditions_ItemPropertyChanged(object sender, PropertyChangedEventArgs<AccountNoteViewModel> e)
        {
            // Any property change on a note is passed on so the view can refresh command and dirty
            // state.
            NotifyStateChange.RaiseEvent(this);
        }

        /// <summary>
        /// Returns a flag determining whether the given customer/location has any notes.
        /// </summary>
        /// <param name="customerID">Required CustomerID</param>
        /// <param name="locationID">optional LocationID</param>
        public bool GetHasCustomerLocationNotes(int customerID, int locationID)
        {
            // Only asks the server whether notes exist. Nothing here loads or changes the local
            // list.
            return RemoteObjects.Invoke<ICustomerUtils, bool>(
                r => { return r.GetCustomerLocationHasNotes(customerID, locationID); });
        }

        /// <summary>
        /// This method Populates the Account Note set for the current Customer.
        /// </summary>
        public void PopulateNotes()
        {
            IsPopulating = true;
            try
            {
                // Populates are serialized so that a company change and a refresh cannot
                // interleave their clear-and-add of the shared note list. IsPopulating is raised
                // before the lock so that Save is disabled even while a caller waits here.
                lock (PopulateLock)
                {
                    // Clear the result set of notes.
                    FilterConditions.ClearItems();

                    // No access, no populate!
                    if (!CanViewNotes) { return; }

                    // The lookup lists must be loaded before notes are mapped below, because
                    // NoteFor, NoteCategory and NotePrintOn are matched against them. A value with
                    // no match becomes null.
                    PrepopulateCore();
                    using (FilterConditions.DeferUpdate())
                    {
                        // Repopulate the result set of notes.
                        foreach (AccountNote Item in RemoteObjects.Invoke<ICustomerUtils, ModelCollection<AccountNote>>(
                            r => { return r.GetCustomerLocationNotes(ActiveCustomerID, ActiveLocationID); })
                          .Where(o => o.NoteCategory.NoteTypeID != (int) NoteCategoryType.Link))
                        {
                            AccountNoteViewModel ViewModel = new AccountNoteViewModel(Item);

                            // Deferring updates sets the related fields as one batch, so each note
                            // raises one round of change notifications instead of one per
                            // assignment.
                            using (ViewModel.DeferUpdate())
                            {
                                ViewModel.Customer = ActiveCustomer;
                                ViewModel.Location = ActiveLocation;
                                // CONST_VAL is converted with Convert.ToInt32, so a value that is
                                // not numeric throws here. The surrounding catch then shows it as
                                // a message.
                                ViewModel.NoteFor = AllNoteFor
                                    .Where(o => Convert.ToInt32(o.CONST_VAL) == Item.NoteForID)
                                    .FirstOrDefault();
                                ViewModel.NoteCategory = AllCategories
                                    .Where(o => o.NoteTypeID == Item.NoteCategory.NoteTypeID)
                                    .FirstOrDefault();
                                ViewModel.NotePrintOn = AllPrintOn
                                    .Where(o => o.PrintOnID == Item.NotePrintOn.PrintOnID)
                                    .FirstOrDefault();
                            }

                            FilterConditions.AllItems.Add(ViewModel);
                        }
                    }
                    // Apply the filter here. We already have the DeferUpdate busing
                    // up top, so the filterconditions won't raise events twice.
                    FilterConditions.ApplyFilter();
                }
            }
            catch (FacadeException Ex)
            {
                this.ShowMessageBox(Ex);
            }
            catch (System.Exception Ex)
            {
                this.ShowMessageBox(Ex);
            }
            finally
            {
                // The populating counter is always lowered and NotesPopulated always raised, even
                // on the early return for missing view rights or on failure. Listeners must not
                // assume that notes were loaded.
                IsPopulating = false;
                NotesPopulated.RaiseEvent(this);
            }
        }

        // Splitting this out to something that can be accessed external to a populate
        public void PrepopulateCore()
        {
            // The pre-populate calls only happen once unless the parent view singals to reload.

            if (HasPrepopulated) { return; }

            _AllNoteFor.Clear();
            _AllPrintOn.Clear();
            _AllCategories.Clear();

            // Get the current set of prepopulate values.
            AccountNotePrepopulate PrePop = RemoteObjects.Invoke<ICustomerUtils, AccountNotePrepopulate>(
                r => { return r.GetAccountNotePrepopulate(); });

            _AllNoteFor.AddRange(
                PrePop.NoteFor.Select(o => new NORDABEXConstantEntryViewModel(o))
                );
            // Categories are shown, and toggled, in alphabetical order of description.
            var CategoriesOrdered = PrePop.NoteCategories.Select(o => new NoteTypeViewModel(o)).OrderBy(x => x.Description);
            _AllCategories.AddRange(CategoriesOrdered);

            // A blank Print On entry with ID 0 is always placed first. The Print On toggle and the
            // expiration-date filter treat an ID of 0 or less as "no Print On".
            _AllPrintOn.Add(new NotePrintOnViewModel(new NotePrintOn {PrintOnID = 0, PrintOn = string.Empty}));
            _AllPrintOn.AddRange(PrePop.NotePrintOn.Select(o => new NotePrintOnViewModel(o)));

            // The flag is set only after every list is filled. If the remote call throws, the next
            // populate retries the whole prepopulate.
            HasPrepopulated = true;
        }

        public void RefreshAttachments(AccountNoteViewModel AccountNote)
        {
            // A null note is ignored. On success the attachment list is replaced wholesale, never
            // merged.
            if (AccountNote == null) { return; }

            try
            {
                var Attachments = RemoteObjects.Invoke<ICustomerUtils, ModelCollection<Document>>(
                    r => { return r.GetAccountNoteAttachments(AccountNote.Model); });

                // The list is cleared only after the remote call returns, so a failed call keeps
                // the existing attachments.
                AccountNote.Attachments.Clear();
                AccountNote.Attachments.AddRange(Attachments.Select(o => new DocumentViewModel(o)));
            }
            catch (FacadeException Ex)
            {
                this.ShowMessageBox(Ex);
            }
            catch (System.Exception Ex)
            {
                this.ShowMessageBox(Ex);
            }
        }

        /// <summary>
        /// Clears the current state of Account Notes, including the list and the current Account Note.
        /// </summary>
        public void ClearNotes()
        {
            try
            {
                // NotesCleared is raised even if clearing throws.
                FilterConditions.ClearItems();
            }
            finally
            {
                NotesCleared.RaiseEvent(this);
            }
        }

        /// <summary>
        /// Determines whether the given Account Note can be edited with the current user's permissions.
        /// </summary>
        /// <param name="AccountNote">The account note being checked for edit status.</param>
        /// <param name="PropertyName">The name of the property to check for read-only status.</param>
        public bool CanEditNote(AccountNoteViewModel AccountNote, string PropertyName)
        {
            // A null note is a caller error here. The command checks test SelectedNote for null
            // before calling.
            if (AccountNote == null) { throw new ArgumentNullException(nameof(AccountNote)); }

            // Check general note permissions
            if (AccountNote.IsNew && !CanAddNotes) { return false; }
            if (!AccountNote.IsNew && !CanModifyNotes) { return false; }

            switch (PropertyName)
            {
                case nameof(AccountNote.GraceDate):
                    // Grace date editing requires the note's own CanAddGraceNote, plus the
                    // separate grace add or modify permission, matching whether the note is new.
                    if (!AccountNote.CanAddGraceNote) { return false; }
                    // Check grace note override permissions
                    if (AccountNote.IsNew && !CanAddGraceNotes) { return false; }
                    if (!AccountNote.IsNew && !CanModifyGraceNotes) { return false; }
                    break;
                case nameof(AccountNote.IsDisplayed):
                    if (!AccountNote.CanSetIsDisplayed) { return false; }
                    break;
                case nameof(AccountNote.IsPaymentCenter):
                    if (!AccountNote.CanSetIsPaymentCenter) { return false; }
                    break;
                case nameof(AccountNote.ExpirationDate):
                    if (!AccountNote.CanSetExpirationDate) { return false; }
                    break;
                // Properties not listed (Note text, NoteFor, NoteCategory, NotePrintOn) depend
                // only on the general add or modify permission.
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Returns only the valid Note For items as configured by user override permissions.
        /// </summary>
        public IEnumerable<NORDABEXConstantEntryViewModel> GetValidNoteForItems(AccountNoteViewModel AccountNote)
        {
            var ValidNoteForTypes = AccountNote.ValidNoteForTypes;

            // The result is materialized with ToList so the toggle commands can index it. The
            // order follows AllNoteFor.
            return AllNoteFor
                .Select(o=> new { o, nf  = Convert.ToInt32(o.CONST_VAL).ToEnum<NoteFor>() })
                .Where(a=> ValidNoteForTypes.Contains(a.nf))
                .Select(a=>a.o)
                .ToList();
        }

        /// <summary>
        /// Returns only the valid Print On values as configured by user override permissions.
        /// </summary>
        public IEnumerable<NotePrintOnViewModel> GetValidPrintOnValues(AccountNoteViewModel AccountNote)
        {
            var ValidPrintOnTypes = AccountNote.ValidPrintOnTypes;

            // The result is filtered in AllPrintOn order, so the blank ID 0 entry, when valid,
            // comes first.
            return AllPrintOn
                .Select(o => new { o, po = o.PrintOnID.ToEnum<PrintOn>() })
                .Where(a => ValidPrintOnTypes.Contains(a.po))
                .Select(a => a.o)
                .ToList();
        }

        #endregion

        #region Request Search Focus

        private void DoRequestSearchFocusCommand()
        {
            if (!CanDoRequestSearchFocusCommand()) { return; }
            RequestSearchFocus.RaiseEvent(this);
        }

        private bool CanDoRequestSearchFocusCommand()
        {
            return true;
        }

        #endregion

        #region Request NoteText Focus

        private void DoRequestNoteTextFocusCommand()
        {
            if (!CanDoRequestNoteTextFocusCommand()) { return; }
            RequestNoteTextFocus.RaiseEvent(this);
        }

        private bool CanDoRequestNoteTextFocusCommand()
        {
            return true;
        }

        #endregion

        #region Request NoteGrid Focus

        private void DoRequestNoteGridFocusCommand()
        {
            if (!CanDoRequestNoteGridFocusCommand()) { return; }
            RequestNoteGridFocus.RaiseEvent(this);
        }

        private bool CanDoRequestNoteGridFocusCommand()
        {
            return true;
        }

        #endregion

        #region Request Attachment Focus

        private void DoRequestAttachmentFocusCommand()
        {
            if (!CanDoRequestAttachmentFocusCommand()) { return; }
            RequestAttachmentFocus.RaiseEvent(this);
        }

        private bool CanDoRequestAttachmentFocusCommand()
        {
            return true;
        }

        #endregion

        #region Toggle Note For

        private void DoToggleSelectedNoteForCommand()
        {
            if (!CanDoToggleSelectedNoteForCommand()) { return; }

            // Find the current Note For.
            var Selection = SelectedNote;
            var ValidValues = GetValidNoteForItems(Selection).ToList();
            // The valid list depends on the note's own ValidNoteForTypes. A NoteFor that is
            // outside that list gives -1 and leaves the note unchanged.
            int CurrentIndex = ValidValues.IndexOf(Selection.NoteFor);

            // If the current selection isn't in the list, ignore,
            // because we can't work on an unknown.
            if (CurrentIndex < 0) { return; }

            // Increment to the next Note For.
            CurrentIndex++;

            // Is the next Note For still in the set?
            if (CurrentIndex < ValidValues.Count)
            {
                // Cycles forward through the allowed Note For values. For example, with [X, Y, Z]
                // and the current value Z, the index becomes 3, which is not below Count, so the
                // else branch wraps to X.
                Selection.NoteFor = ValidValues[CurrentIndex];
                return;
            }
            else
            {
                // Wrap it to the first value.
                if (ValidValues.Count > 0)
                {
                    Selection.NoteFor = ValidValues.First();
                }
            }
        }

        private bool CanDoToggleSelectedNoteForCommand()
        {
            return (SelectedNote != null &&
                CanEditNote(SelectedNote, nameof(SelectedNote.NoteFor)));
        }

        #endregion

        #region Toggle Note Category

        private void DoToggleSelectedNoteCategoryCommand()
        {
            if (!CanDoToggleSelectedNoteCategoryCommand()) { return; }

            // Find the current category.
            var Selection = SelectedNote;
            // Categories are cycled over the full list in description order, as sorted in
            // PrepopulateCore. There is no per-note filtering here, unlike Note For and Print On.
            var ValidValues = AllCategories.ToList();
            int CurrentIndex = ValidValues.IndexOf(Selection.NoteCategory);

            // If the current selection isn't in the list, ignore,
            // because we can't work on an unknown.
            if (CurrentIndex < 0) { return; }

            // Increment to the next category.
            CurrentIndex++;

            // Is the next category still in the set?
            if (CurrentIndex < ValidValues.Count)
            {
                Selection.NoteCategory = ValidValues[CurrentIndex];
                return;
            }
            else
            {
                // Wrap it to the first value.
                if (ValidValues.Count > 0)
                {
                    Selection.NoteCategory = ValidValues.First();
                }
            }
        }

        private bool CanDoToggleSelectedNoteCategoryCommand()
        {
            return (SelectedNote != null &&
                CanEditNote(SelectedNote, nameof(SelectedNote.NoteCategory)));
        }

        #endregion

        #region Toggle IsDisplayed

        private void DoToggleSelectedNoteIsDisplayedCommand()
        {
            if (!CanDoToggleSelectedNoteIsDisplayedCommand()) { return; }

            var Selection = SelectedNote;
            Selection.IsDisplayed = !Selection.IsDisplayed;
        }

        private bool CanDoToggleSelectedNoteIsDisplayedCommand()
        {
            return (SelectedNote != null &&
                CanEditNote(SelectedNote, nameof(SelectedNote.IsDisplayed)));
        }

        #endregion

        #region Toggle IsPaymentCenter

        private void DoToggleSelectedNoteIsPaymentCenterCommand()
        {
            if (!CanDoToggleSelectedNoteIsPaymentCenterCommand()) { return; }

            var Selection = SelectedNote;
            Selection.IsPaymentCenter = !Selection.IsPaymentCenter;
        }

        private bool CanDoToggleSelectedNoteIsPaymentCenterCommand()
        {
            return (SelectedNote != null &&
                CanEditNote(SelectedNote, nameof(SelectedNote.IsPaymentCenter)));
        }

        #endregion

        #region Toggle IsGrace

        private void DoToggleSelectedNoteIsGraceCommand()
        {
            if (!CanDoToggleSelectedNoteIsGraceCommand()) { return; }

            var Selection = SelectedNote;
            Selection.IsGrace = !Selection.IsGrace;
        }

        private bool CanDoToggleSelectedNoteIsGraceCommand()
        {
            // IsGrace has no permission case of its own. It uses the GraceDate rules so that grace
            // status and grace date are granted or refused together.
            return (SelectedNote != null &&
                // IsGrace follows the GraceDate permissions here.
                CanEditNote(SelectedNote, nameof(SelectedNote.GraceDate)));
        }

        #endregion

        #region Toggle Note PrintOn

        private void DoToggleSelectedNotePrintOnCommand()
        {
            if (!CanDoToggleSelectedNotePrintOnCommand()) { return; }

            // Find the current Print On value.
            var Selection = SelectedNote;
            var ValidValues = GetValidPrintOnValues(Selection).ToList();
            // When the note has no Print On yet (ID 0 or less), the index is forced to 0 so that
            // the increment below lands on the second valid value. For example, with valid values
            // [blank, A, B] and PrintOnID 0, the index goes 0 → 1 and the note becomes A.
            int CurrentIndex = ValidValues.IndexOf(Selection.NotePrintOn);
            // If the current PrintOn isn't established/None,
            // Then make it the first value by default in case the user actually
            // wanted to flip this to something actually established.
            if (Selection.PrintOnID <= 0) { CurrentIndex = 0; }

            // If the current selection isn't in the list, ignore,
            // because we can't work on an unknown.
            if (CurrentIndex < 0) { return; }

            // Increment to the next value.
            CurrentIndex++;

            // Is the next value still in the set?
            if (CurrentIndex < ValidValues.Count)
            {
                // Advances to the next allowed value. For example, with three valid values and the
                // current value at index 1, the note moves to index 2. From index 2 it wraps in
                // the else branch below.
                Selection.NotePrintOn = ValidValues[CurrentIndex];
                return;
            }
            else
            {
                // Wrap it to the first value.
                if (ValidValues.Count > 0)
                {
                    // The wrap takes the first entry of AllPrintOn, which PrepopulateCore always
                    // fills first with the blank entry (PrintOnID 0). It does not take the first
                    // entry of ValidValues.
                    Selection.NotePrintOn = AllPrintOn.First();
                }
            }
        }

        private bool CanDoToggleSelectedNotePrintOnCommand()
        {
            return (SelectedNote != null &&
                CanEditNote(SelectedNote, nameof(SelectedNote.NotePrintOn)));
        }

        #endregion

        #region Add Note

        private void DoAddNoteCommand()
        {
            if (!CanDoAddNoteCommand()) { return; }

            AccountNote m = new AccountNote();

            // Grace and expiration dates start at today's date, and the creator and alterer are
            // the current user, until the user edits them.
            m.GraceDate = DateTime.Today;
            m.ExpirationDate = DateTime.Today;
            m.DateCreated = DateTime.Now;
            m.UserCreated = new User();
            m.UserCreated.UserIDNo = AccessManager.UserIDNo;
            m.UserAltered = new User();
            m.UserAltered.UserIDNo = AccessManager.UserIDNo;

            AccountNoteViewModel Note = new AccountNoteViewModel(m);

            using (Note.DeferUpdate())
            {
                // Default some fields to required values
                Note.Customer = ActiveCustomer;
                Note.Location = ActiveLocation;
                // The default Note For is the first one this note's permissions allow. It is null
                // when none are allowed.
                Note.NoteFor = GetValidNoteForItems(Note).FirstOrDefault();
                // New notes default to the General Note category. The comment below explains why a
                // category must never be left null.
                Note.NoteCategory = AllCategories.Where(o => o.NoteTypeID.ToEnum<NoteCategoryType>() == NoteCategoryType.General).FirstOrDefault();
                // It's important to make sure the notecategory is set to a valid value, because
                // pretty much all the permissions cascade from this value.
                if (Note.NoteCategory == null)
                {
                    Note.NoteCategory = AllCategories.FirstOrDefault();
                }
            }

            // Filter values are cleared so the inserted blank note cannot be hidden by the current
            // search.
            FilterConditions.ClearFilterConditionValues();
            // Inserting at index 0 puts the new note at the top of the grid.
            FilterConditions.AllItems.Insert(0, Note);
            SelectedNote = Note;

            // This will put focus in the grid so the user can see they've put a blank row at the
            // top of the grid. (Which they can cancel by clicking on the grid and pressing Escape.
            DoRequestNoteGridFocusCommand();

            // Raise state change after everything's done.
            NotifyStateChange.RaiseEvent(this);
        }

        private bool CanDoAddNoteCommand()
        {
            // User cannot add notes to non-existent customers or locations.
            if (!HasActiveCustomerOrLocation) { return false; }

            // User cannot create notes.
            if (!CanAddNotes) { return false; }

            return true;
        }

        #endregion

        #region Delete Note

        private void DoDeleteNoteCommand()
        {
            if (!CanDoDeleteNoteCommand()) { return; }

            var Note = SelectedNote;

            // The delete title is looked up by the numeric key 50.
            string Title = ResourceHolder.GetDeleteTitles(50.ToString(CultureInfo.InvariantCulture));
            string Message;

            // Make sure the user really wants to delete.
            if (!string.IsNullOrEmpty(Note.NoteSubject))
            {
                Message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.DeletePrompt), Note.NoteSubject);
            }
            else
            {
                Message = ResourceHolder.GetMessage(ClientExceptionName.DeleteTitleless);
            }

            // This verification prompt should indicate danger such as a
            // standard delete confirmation.
            var Result = this.ShowMessageBox(Message, Title, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
            // Any answer other than Yes, including closing the prompt, cancels the delete.
            if (Result != MessageBoxResult.Yes) { return; }

            // If this is a new note, we don't need to interact with the server.
            if (Note.IsNew)
            {
                FilterConditions.AllItems.Remove(Note);

                // Focus on the grid
                DoRequestNoteGridFocusCommand();

                return;
            }

            // From here on, we're dealing with existing note that needs to be deleted from the database.
            try
            {
                // The local row is removed only after the server delete succeeds. On failure the
                // note stays in the grid.
                RemoteObjects.Invoke<ICustomer>(r => { r.DeleteAccountNote(Note.Model); });

                FilterConditions.AllItems.Remove(Note);

                // Focus on the grid
                DoRequestNoteGridFocusCommand();

                // Raise event after the note was deleted successfully.
                NoteDeleted.RaiseEvent(this);
            }
            catch (FacadeException Ex)
            {
                this.ShowMessageBox(Ex);
            }
            catch (System.Exception Ex)
            {
                this.ShowMessageBox(Ex);
            }
        }

        private bool CanDoDeleteNoteCommand()
        {
            // User cannot delete notes from non-existent customers or locations.
            if (!HasActiveCustomerOrLocation) { return false; }

            // User cannot delete notes.
            if (!CanDeleteNotes) { return false; }

            // There isn't a selected item to delete.
            if (SelectedNote == null) { return false; }

            return true;
        }

        #endregion

        #region Save Command

        private void DoSaveCommand()
        {
            // This wrapper handles the refresh after a successful save.
            if (SaveNotes())
            {
                // Repopulating after a successful save replaces the local view models with the
                // server's copies, so new notes get their IDs and change flags are reset.
                PopulateNotes();
            }
        }

        public void RaiseRequestEndEdit()
        {
            RequestEndEdit.RaiseEvent(this);
        }

        /// <summary>
        /// Saves the current set of notes to the server.
        /// </summary>
        public bool SaveNotes()
        {
            // Save is refused while a save or populate is running, and when there is no customer
            // or location with an ID.
            if (!CanDoSaveCommand()) { return false; }

            // No notes to be saved.
            if (!AllNotes.Any()) { return true; }

            // The grid is asked to commit its pending cell edit first, so that the value being
            // typed is included in the validation and the save.
            if (IsEditing) { RaiseRequestEndEdit(); }

            IsSaving = true;
            try
            {
                // Clear the UI filter.
                FilterConditions.ClearFilterConditionValues();

                // The selected note ID is kept so the selection can be restored after validation
                // flags change. New notes have NoteID 0, so SetSelectedNoteID(0) may pick the
                // first unsaved note.
                int SelectedNoteID = SelectedNote != null ? SelectedNote.NoteID : 0;

                // Enable Validation
                IsValidating = true;
                // Only new or changed notes are flagged for validation, so untouched notes from
                // the server do not block a save.
                SetNotesValidated(true);

                SetSelectedNoteID(SelectedNoteID);

                // If invalid, abort.
                if (!IsValid) { return false; }

                // See if there are any invalid notes (for example required fields).
                if (GetHasInvalidNotes())
                {
                    // Go select the first invalid note.
                    SelectedNote = GetInvalidNotes().First();

                    return false;
                }

                // Send the changed notes to the server 
                try
                {
                    var ChangedNotes = new ModelCollection<AccountNote>(GetChangedNotes().Select(o => o.Model));

                    // With nothing changed, false is returned, so DoSaveCommand skips the
                    // repopulate.
                    if (ChangedNotes.Count == 0) { return false; }

                    // All changed and new notes are sent in one call. On failure, nothing is
                    // removed locally and the edits stay for a retry.
                    RemoteObjects.Invoke<ICustomer>(r => { r.SaveAccountNotes(ChangedNotes); });

                    // Raise event after the notes were saved successfully.
                    NotesSaved.RaiseEvent(this);

                    return true;
                }
                catch (FacadeException Ex)
                {
                    this.ShowMessageBox(Ex);
                }
                catch (System.Exception Ex)
                {
                    this.ShowMessageBox(Ex);
                }
            }
            finally
            {
                // This always pairs with the increment above, including on the validation early
                // returns.
                IsSaving = false;
            }
            return false;
        }

        private bool CanDoSaveCommand()
        {
            if (IsSaving) { return false; }
            if (IsPopulating) { return false; }
            

            // User cannot Save account notes to non-existent customers or locations.
            if (!HasActiveCustomerOrLocation) { return false; }

            return true;
        }

#endregion

#region Private Methods

        private void SetSelectedNoteID(int NoteID)
        {
            var Selected = AllNotes.Where(o => o.NoteID == NoteID).FirstOrDefault();
            if (Selected != null)
            {
                SelectedNote = Selected;
            }
        }

        /// <summary>
        /// Sets the IsValidating flag on the notes that need validation.
        /// </summary>
        public void SetNotesValidated(bool IsValidated)
        {
            // Notes that are neither new nor changed keep their previous IsValidating state.
            var NotesToValidate = AllNotes.Where(o => o.HasChanges || o.IsNew);

            foreach (var Note in NotesToValidate)
            {
                using (Note.DeferUpdate())
                {
                    Note.IsValidating = IsValidated;
                }
            }
        }

        /// <summary>
        /// Returns a flag determining whether there are any invalid notes.
        /// </summary>
        public bool GetHasInvalidNotes()
        {
            // Every note in AllNotes is checked, including any the filter hides.
            return AllNotes.Any(o => !o.IsValid);
        }

        /// <summary>
        /// Returns the set of invalid notes.
        /// </summary>
        public IEnumerable<AccountNoteViewModel> GetInvalidNotes()
        {
            return AllNotes.Where(o => !o.IsValid);
        }

        /// <summary>
        /// Returns the set of modified notes.
        /// </summary>
        public IEnumerable<AccountNoteViewModel> GetChangedNotes()
        {
            return AllNotes.Where(o => o.IsNew ||  o.HasChanges);
        }

        private bool GetGraceDateFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            AccountNoteViewModel vm = instance as AccountNoteViewModel;
            // The grace-date filter matches only grace notes. Other notes never match, whatever
            // their stored GraceDate.
            if (vm == null || !vm.IsGrace) { return false; }
            return FilterConditionsViewModel.GetIsDateTimeFilterMatch(searchWildcard, filterValue, vm.GraceDate, filterField.FormatProvider);
        }

        private bool GetExpirationDateFilterMatch(FilterFieldInfo filterField, string filterValue, object instance, SearchWildcard searchWildcard)
        {
            AccountNoteViewModel vm = instance as AccountNoteViewModel;
            // The expiration-date filter matches only notes with a Print On value (ID greater than
            // 0). Notes with the blank entry never match.
            if (vm == null || vm.PrintOnID <= 0) { return false; }
            return FilterConditionsViewModel.GetIsDateTimeFilterMatch(searchWildcard, filterValue, vm.ExpirationDate, filterField.FormatProvider);
        }

        #endregion

        #region OnDispose

        protected override void OnDispose()
        {
            // The handler is detached from the CompanyOptions event so that a disposed view model
            // no longer reloads notes on company changes.
            CompanyOptions.CompanyIDChanged -= CompanyOptions_CompanyIDChanged;

            base.OnDispose();
        }

        protected override string GetFormText()
        {
            return ResourceHolder.GetString("EditCustomerNotes");
        }
        #endregion
    }
}
