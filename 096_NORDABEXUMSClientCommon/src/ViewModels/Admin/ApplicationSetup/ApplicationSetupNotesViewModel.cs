using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Admin.ApplicationSetup;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using FormMode = NORDABEX.UMS.FWK.UI.FormMode;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.ApplicationSetup
{
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
    /// <summary>
    /// View model for managing user notes in the application setup.
    /// </summary>
    public class ApplicationSetupNotesViewModel : ApplicationSetupPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Menu item view model dictionary.
        /// </summary>
        internal Dictionary<Int32, ApplicationSetupMenuItemViewModel> InitialMenuItemDictionary;
        /// <summary>
        /// Backing field for the ShowNoteSearch property.
        /// </summary>
        private Boolean _ShowNoteSearch;
        /// <summary>
        /// Backing field for the ScrollToEndNote property.
        /// </summary>
        private Boolean _ScrollToEndNote;
        /// <summary>
        /// Backing field for the EditMode property.
        /// </summary>
        private FormMode _EditMode;
        /// <summary>
        /// Backing field for the NotesFilterConditions property.
        /// </summary>
        private readonly ObservableCollectionFilterConditionsViewModel<SetupNoteViewModel> _NotesFilterConditions;
        /// <summary>
        /// Backing field for the <see cref="AddNoteCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _AddNoteCommand;
        /// <summary>
        /// Backing field for the <see cref="EditNoteCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _EditNoteCommand;
        /// <summary>
        /// Backing field for the <see cref="DeleteNoteCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _DeleteNoteCommand;
        /// <summary>
        /// Backing field for the <see cref="CancelEditModeCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _CancelEditModeCommand;
        /// <summary>
        /// Backing field for the <see cref="RequestNotesFilterFocusCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _RequestNotesFilterFocusCommand;
        /// <summary>
        /// Backing field for the <see cref="HideNotesFilterFocusCommand"/> property.
        /// </summary>
        private readonly DelegateCommand _HideNotesFilterFocusCommand;
        /// <summary>
        /// Backing field for the SelectedMenuItem property.
        /// </summary>
        private ApplicationSetupMenuItemViewModel _SelectedMenuItem;

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether the search for notes is visible.
        /// </summary>
        public Boolean ShowNoteSearch
        {
            get
            {
                return _ShowNoteSearch;
            }

            private set
            {
                if (_ShowNoteSearch == value)
                {
                    return;
                }

                _ShowNoteSearch = value;
                OnPropertyChanged(() => ShowNoteSearch);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the view should be scrolled to be the last note.
        /// </summary>
        public Boolean ScrollToEndNote
        {
            get
            {
                return _ScrollToEndNote;
            }

            private set
            {
                if (_ScrollToEndNote == value)
                {
                    return;
                }

                _ScrollToEndNote = value;
                OnPropertyChanged(() => ScrollToEndNote);
            }
        }

        /// <summary>
        /// Gets the current edit mode.
        /// </summary>
        public FormMode EditMode
        {
            get
            {
                return _EditMode;
            }

            internal set
            {
                if (_EditMode == value)
                {
                    return;
                }

                _EditMode = value;
                OnPropertyChanged(() => EditMode);
                // Command availability depends on EditMode, so commands are requeried on every
                // mode change.
                RaiseNoteEvents();
                DelegateCommand.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Gets the filter fields and conditions for the notes grid.
        /// </summary>
        public ObservableCollectionFilterConditionsViewModel<SetupNoteViewModel> NotesFilterConditions
        {
            get
            {
                return _NotesFilterConditions;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ApplicationSetupMenuItemViewModel"/> associated with the selected notes.
        /// </summary>
        public ApplicationSetupMenuItemViewModel SelectedMenuItem
        {
            get
            {
                return _SelectedMenuItem;
            }

            internal set
            {
                if (_SelectedMenuItem == value)
                {
                    return;
                }

                // Changing the menu item leaves edit or delete mode, re-filters the existing notes
                // at once, then refetches that menu item's notes in the background.
                _SelectedMenuItem = value;
                OnPropertyChanged(() => SelectedMenuItem);
                EditMode = FormMode.ReadOnly;
                NotesFilterConditions.ApplyFilter();
                RaiseNoteEvents();
                RefreshMenuItemNotes();
            }
        }

        /// <summary>
        /// Gets the command that is to add a new note.
        /// </summary>
        public ICommand AddNoteCommand
        {
            get
            {
                return _AddNoteCommand;
            }
        }

        /// <summary>
        /// Gets the command that is to edit the selected note.
        /// </summary>
        public ICommand EditNoteCommand
        {
            get
            {
                return _EditNoteCommand;
            }
        }

        /// <summary>
        /// Gets the command that is to delete the selected note.
        /// </summary>
        public ICommand DeleteNoteCommand
        {
            get
            {
                return _DeleteNoteCommand;
            }
        }

        /// <summary>
        /// Gets the command that is to cancel edit mode.
        /// </summary>
        public ICommand CancelEditModeCommand
        {
            get
            {
                return _CancelEditModeCommand;
            }
        }

        /// <summary>
        /// Gets the command that is to request focus to the notes filter search.
        /// </summary>
        public ICommand RequestNotesFilterFocusCommand
        {
            get
            {
                return _RequestNotesFilterFocusCommand;
            }
        }

        /// <summary>
        /// Gets the command that is to hide the focus of the notes filter search.
        /// </summary>
        public ICommand HideNotesFilterFocusCommand
        {
            get
            {
                return _HideNotesFilterFocusCommand;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notes can be viewed.
        /// </summary>
        public Boolean CanViewNotes
        {
            get
            {
                return AccessHelper.CanView(UMSActivity.ApplicationSetupNotes);
            }
        }

        /// <summary>
        /// Gets a value indicating whether notes can be added.
        /// </summary>
        public Boolean CanAddNotes
        {
            get
            {
                return AccessHelper.CanAdd(UMSActivity.ApplicationSetupNotes);
            }
        }

        /// <summary>
        /// Gets a value indicating whether notes can be edited.
        /// </summary>
        public Boolean CanEditNotes
        {
            get
            {
                return AccessHelper.CanModify(UMSActivity.ApplicationSetupNotes);
            }
        }

        /// <summary>
        /// Gets a value indicating whether notes can be deleted.
        /// </summary>
        public Boolean CanDeleteNotes
        {
            get
            {
                return AccessHelper.CanDelete(UMSActivity.ApplicationSetupNotes);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when the notes should be focused.
        /// </summary>
        public event EventHandler RequestNotesFocus;

        /// <summary>
        /// Occurs when the notes filter search should be focused.
        /// </summary>
        public event EventHandler RequestNotesFilterFocus;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the ApplicationSetupNotesViewModel.
        /// </summary>
        /// <param name="applicationSetupViewModel">
        /// This view model's associated <see cref="ApplicationSetupViewModel"/>.
        /// </param>
        public ApplicationSetupNotesViewModel(ApplicationSetupViewModel applicationSetupViewModel)
            : base(applicationSetupViewModel)
        {
            _AddNoteCommand = new DelegateCommand(DoAddNoteCommand, CanDoAddNoteCommand);
            _EditNoteCommand = new DelegateCommand(DoEditNoteCommand, CanDoEditNoteCommand);
            _DeleteNoteCommand = new DelegateCommand(DoDeleteNoteCommand, CanDoDeleteNoteCommand);
            _CancelEditModeCommand = new DelegateCommand(DoCancelEditModeCommand, CanDoCancelEditModeCommand);
            _RequestNotesFilterFocusCommand = new DelegateCommand(DoRequestNotesFilterFocusCommand, CanDoRequestNotesFilterFocusCommand);
            _HideNotesFilterFocusCommand = new DelegateCommand(DoHideNotesFilterFocusCommand, CanDoHideNotesFilterFocusCommand);
            _EditMode = FormMode.ReadOnly;

            _NotesFilterConditions = new ObservableCollectionFilterConditionsViewModel<SetupNoteViewModel>();
            _NotesFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("ApplicationSetup.Notes.LabelText"), "LabelText");
            _NotesFilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("ApplicationSetup.Notes.NoteText"), "NoteText");
            _NotesFilterConditions.AdditionalFilter = NotesFilterConditions_Filter;
            _NotesFilterConditions.AllItemsCollectionChanged += NotesFilterConditions_AllItemsCollectionChanged;
            _NotesFilterConditions.FilterApplied += NotesFilterConditions_FilterApplied;
            // This subscribes to a shared event, so OnDispose must unsubscribe or this view model
            // stays reachable through AccessManager.
            AccessManager.PermissionsChanged += AccessManager_PermissionsChanged;
        }

        /// <summary>
        /// Occurs when the user access permissions have changed.
        /// </summary>
        private void AccessManager_PermissionsChanged(Object sender, ChangingEventArgs<System.Data.DataTable> e)
        {
            // The Can properties read permissions live, so bindings are told to re-read them and
            // commands are requeried.
            OnPropertyChanged(() => CanViewNotes);
            OnPropertyChanged(() => CanAddNotes);
            OnPropertyChanged(() => CanEditNotes);
            OnPropertyChanged(() => CanDeleteNotes);
            RaiseNoteEvents();
        }

        /// <summary>
        /// Occurs when an item is requested to be filtered.
        /// </summary>
        private Boolean NotesFilterConditions_Filter(Object item)
        {
            // Used as the extra filter on top of the search conditions: a note is shown only when
            // the user may view notes and it belongs to the selected menu item; with no selection
            // nothing is shown.
            SetupNoteViewModel Item = item as SetupNoteViewModel;
            if (Item == null)
            {
                return false;
            }
            if (CanViewNotes == false)
            {
                return false;
            }

            ApplicationSetupMenuItemViewModel MenuItem = SelectedMenuItem;
            return MenuItem != null && Item.MenuItemID == MenuItem.MenuItemID;
        }

        /// <summary>
        /// Occurs when the collection of all items changed.
        /// </summary>
        private void NotesFilterConditions_AllItemsCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Every note added to AllItems gets its handlers attached here, and every
                    // removed note has them detached, so adding or removing notes anywhere keeps
                    // subscriptions balanced.
                    foreach (SetupNoteViewModel Note in e.NewItems)
                    {
                        AttachNoteViewModel(Note);
                    }
                    RaiseNoteEditEvents();
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (SetupNoteViewModel Note in e.OldItems)
                    {
                        DetachNoteViewModel(Note);
                    }
                    RaiseNoteEditEvents();
                    break;
            }
        }

        /// <summary>
        /// Occurs when the filter conditions were applied.
        /// </summary>
        private void NotesFilterConditions_FilterApplied(Object sender, EventArgs e)
        {
            RaiseNoteEditEvents();
        }

        /// <summary>
        /// Occurs when a <see cref="SetupNoteViewModel"/>'s property changed.
        /// </summary>
        private void NoteViewModel_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            SetupNoteViewModel NoteViewModel = sender as SetupNoteViewModel;
            if (NoteViewModel == null)
            {
                return;
            }

            switch (e.PropertyName)
            {
                // Only these two properties trigger a save; other property changes on a note are
                // ignored.
                case "IsChecked":
                case "NoteText":
                    UpdateNote(NoteViewModel);
                    break;
            }
        }

        /// <summary>
        /// Occurs when a <see cref="SetupNoteViewModel"/> is requested to be edited.
        /// </summary>
        private void NoteViewModel_RequestEdit(Object sender, EventArgs e)
        {
            SetupNoteViewModel NoteViewModel = sender as SetupNoteViewModel;
            if (NoteViewModel == null)
            {
                return;
            }

            Boolean? DialogResult = null;
            try
            {
                // The dialog edits a copy of the model, so cancelling leaves the listed note
                // unchanged; on OK the list is refetched instead of copying values back.
                SetupNoteViewModel TemporaryNoteViewModel = new SetupNoteViewModel(NoteViewModel.Model.CloneEx());
                DialogResult = EditPageNote(TemporaryNoteViewModel);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Unknown);
            }
            finally
            {
                // Edit mode returns to read-only whether the dialog succeeded, was cancelled or
                // threw.
                EditMode = FormMode.ReadOnly;
                if (DialogResult == true)
                {
                    RefreshMenuItemNotes();
                }
                else
                {
                    // On cancel or failure focus goes back to the note that asked to be edited,
                    // since no refresh will replace it.
                    NoteViewModel.RaiseRequestFocus();
                }
            }
        }

        /// <summary>
        /// Occurs when a <see cref="SetupNoteViewModel"/> is requested to be deleted.
        /// </summary>
        private void NoteViewModel_RequestDelete(Object sender, EventArgs e)
        {
            SetupNoteViewModel Sender = sender as SetupNoteViewModel;
            // System notes cannot be deleted from here even if a delete request arrives for one.
            if (Sender == null || Sender.IsSystem)
            {
                return;
            }

            try
            {
                String Message;
                // The confirmation names the note when it has label text and falls back to a
                // generic message when the label is null or empty.
                if (String.IsNullOrEmpty(Sender.LabelText) == false)
                {
                    Message = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.DeleteArgument), Sender.LabelText);
                }
                else
                {
                    Message = ResourceHolder.GetMessage(ClientExceptionName.DeleteDefault);
                }

                if (this.ShowMessageBox(Message, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // The note is destroyed on the server and the list is refetched rather than
                    // removing the view model locally.
                    RemoteObjects.Invoke<IAdministration>(r => r.DestroySetupNote(Sender.SetupNoteID));
                    RefreshMenuItemNotes();
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Unknown);
            }
            finally
            {
                EditMode = FormMode.ReadOnly;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called when <see cref="InitializeCore"/> executed.
        /// </summary>
        protected override void InitializeCore(Object state)
        {
            base.InitializeCore(state);
            // State must be an ApplicationSetupPrepopulate; a null or other type is rejected
            // before the notes are cleared.
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }

            ApplicationSetupPrepopulate ApplicationSetupPrepopulate = state as ApplicationSetupPrepopulate;
            if (ApplicationSetupPrepopulate == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            // Existing notes are cleared first, which also detaches their handlers, so a second
            // initialize does not leave duplicates.
            NotesFilterConditions.ClearItems();
            using (NotesFilterConditions.DeferUpdate())
            {
                // System checkbox notes are linked to their menu items only when
                // InitialMenuItemDictionary has been set before initializing; otherwise the notes
                // are only listed.
                if (InitialMenuItemDictionary != null)
                {
                    foreach (KeyValuePair<Int32, ModelCollection<SetupNote>> NotesPair in ApplicationSetupPrepopulate.Notes)
                    {
                        foreach (SetupNote Note in NotesPair.Value)
                        {
                            SetupNoteViewModel NoteViewModel = new SetupNoteViewModel(Note);
                            if (Note.IsSystem == true && Note.ControlType == ControlType.CheckBox)
                            {
                                ApplicationSetupMenuItemViewModel MenuItemViewModel;
                                // Notes whose key has no matching menu item are still listed but
                                // not linked.
                                if (InitialMenuItemDictionary.TryGetValue(NotesPair.Key, out MenuItemViewModel))
                                {
                                    MenuItemViewModel.SystemCheckBoxNote = NoteViewModel;
                                }
                            }

                            NotesFilterConditions.AllItems.Add(NoteViewModel);
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<Int32, ModelCollection<SetupNote>> NotesPair in ApplicationSetupPrepopulate.Notes)
                    {
                        foreach (SetupNote Note in NotesPair.Value)
                        {
                            NotesFilterConditions.AllItems.Add(new SetupNoteViewModel(Note));
                        }
                    }
                }
            }

            NotesFilterConditions.ApplyFilter();
        }

        /// <summary>
        /// Refreshes authorized notes.
        /// </summary>
        private void RefreshMenuItemNotes()
        {
            RefreshMenuItemNotes(false);
        }

        /// <summary>
        /// Refreshes authorized notes.
        /// </summary>
        private void RefreshMenuItemNotes(Boolean scrollToEnd)
        {
            RefreshAsync(scrollToEnd);
        }

        /// <summary>
        /// Gets the refresh state given the specified input parameters.
        /// </summary>
        /// <returns>
        /// Returns values only if the refresh state is now ready.
        /// </returns>
        protected override Boolean GetRefreshStateCore(Object inParam, out IEnumerable<Object> stateItems)
        {
            // A refresh is only started when a menu item is selected; the item is captured now so
            // a later change of selection does not alter this run.
            ApplicationSetupMenuItemViewModel MenuItem = SelectedMenuItem;
            if (MenuItem == null)
            {
                stateItems = null;
                return false;
            }

            // Order matters: RefreshCore reads the menu item from slot 0 and the scroll flag from
            // slot 1.
            stateItems = new Object[] { MenuItem, inParam };
            return true;
        }

        /// <summary>
        /// Called when <see cref="RefreshAsync"/> is to execute.
        /// </summary>
        protected override void RefreshCore(Object[] state)
        {
            base.RefreshCore(state);

            // At least the menu item and the scroll flag must be present.
            if (state == null || state.Length < 2)
            {
                throw new ArgumentException("Type mismatch", "state");
            }

            ApplicationSetupMenuItemViewModel MenuItem = state[0] as ApplicationSetupMenuItemViewModel;
            if (MenuItem == null)
            {
                return;
            }

            Boolean ScrollToEnd = (Boolean)state[1];
            if (ScrollToEnd)
            {
                ScrollToEndNote = true;
            }

            // The refresh id is taken from the last slot of state, which the base class is
            // expected to append after the menu item and scroll flag; a newer refresh changes
            // ActiveRefreshGuid, and this run then stops before adding stale notes.
            Guid RefreshGuid = (Guid)state.Last();
            try
            {
                using (NotesFilterConditions.DeferUpdate())
                {
                    // ToArray takes a snapshot first, because removing from AllItems while
                    // enumerating the Where query would invalidate the enumerator.
                    foreach (SetupNoteViewModel NotesViewModel in NotesFilterConditions.AllItems.Where(o => o.MenuItemID == MenuItem.MenuItemID).ToArray())
                    {
                        // Each removal raises AllItemsCollectionChanged, which detaches the note's
                        // handlers so a discarded view model no longer triggers saves.
                        NotesFilterConditions.AllItems.Remove(NotesViewModel);
                    }

                    ModelCollection<SetupNote> NotesCollection = RemoteObjects.Invoke<IAdministration, ModelCollection<SetupNote>>(r => r.FetchSetupNote(MenuItem.MenuItemID));
                    // The fetch runs outside any check, so a newer refresh may have started
                    // meanwhile; returning here leaves this menu item's notes removed, and the
                    // newer refresh is left to repopulate them.
                    if (ActiveRefreshGuid != RefreshGuid)
                    {
                        return;
                    }
                    else
                    {
                        foreach (SetupNote Note in NotesCollection)
                        {
                            // Checked again for every note so a superseded refresh stops part way
                            // through instead of adding duplicates beside the newer run's notes.
                            if (ActiveRefreshGuid != RefreshGuid)
                            {
                                return;
                            }

                            SetupNoteViewModel NoteViewModel = new SetupNoteViewModel(Note);
                            if (Note.IsSystem == true && Note.ControlType == ControlType.CheckBox)
                            {
                                // A system checkbox note is handed to the menu item as well as
                                // listed, so the menu item and the grid share the same view model.
                                MenuItem.SystemCheckBoxNote = NoteViewModel;
                            }
                            NotesFilterConditions.AllItems.Add(NoteViewModel);
                        }
                    }
                }

                // Runs after the deferral ends so the filter sees the full set of fetched notes
                // exactly once.
                NotesFilterConditions.ApplyFilter();
            }
            finally
            {
                // The flag is reset even when the fetch throws, so the view is not left with a
                // pending scroll request.
                if (ScrollToEnd)
                {
                    ScrollToEndNote = false;
                }
            }
        }

        /// <summary>
        /// Displays the add/edit dialog for page notes.
        /// </summary>
        private Boolean? EditPageNote(SetupNoteViewModel noteViewModel)
        {
            if (noteViewModel == null)
            {
                throw new ArgumentNullException("noteViewModel");
            }

            // Both the dialog view model and the window are disposed when the dialog closes,
            // whatever its result.
            using (EditApplicationSetupPageNoteViewModel ViewModel = new EditApplicationSetupPageNoteViewModel())
            {
                ViewModel.ActiveNote = noteViewModel;
                ViewModel.Initialize();

                using (EditApplicationSetupPageNoteWindow Window = new NORDABEX.UMS.Client.Common.Windows.Admin.ApplicationSetup.EditApplicationSetupPageNoteWindow())
                {
                    SetWindowOwner(Window);
                    Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    Window.ViewModel = ViewModel;
                    try
                    {
                        return Window.ShowDialog();
                    }
                    finally
                    {
                        // The owner is cleared even when ShowDialog throws.
                        this.ClearWindowOwner(Window);
                    }
                }
            }
        }

        #region Command Execution

        /// <summary>
        /// Performs the AddNoteCommand.
        /// </summary>
        private void DoAddNoteCommand()
        {
            if (CanDoAddNoteCommand() == false)
            {
                return;
            }

            ApplicationSetupMenuItemViewModel MenuItem = SelectedMenuItem;
            if (MenuItem == null)
            {
                return;
            }

            // The new note has no id yet; it is saved by the dialog, not by UpdateNote, which
            // rejects ids of zero or less.
            SetupNoteViewModel NoteViewModel = new SetupNoteViewModel(new SetupNote()
            {
                LabelText = ResourceHolder.GetString("ApplicationSetup.NewNoteLabel"),
                MenuItemID = MenuItem.MenuItemID,
                ControlType = ControlType.Note
            });

            Boolean? DialogResult = EditPageNote(NoteViewModel);
            if (DialogResult != true)
            {
                return;
            }

            // True asks the refresh to scroll to the last note so the newly added note is visible.
            RefreshMenuItemNotes(true);
        }

        /// <summary>
        /// Determines whether the AddNoteCommand can execute.
        /// </summary>
        private Boolean CanDoAddNoteCommand()
        {
            // Adding is blocked while refreshing, while in edit or delete mode, without add
            // permission or without a selected menu item.
            if (IsRefreshing || CanAddNotes == false || EditMode != FormMode.ReadOnly || SelectedMenuItem == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the EditNoteCommand.
        /// </summary>
        private void DoEditNoteCommand()
        {
            if (CanDoEditNoteCommand() == false)
            {
                return;
            }

            // Edit and delete commands only switch the mode and move focus to the notes; the
            // change itself happens when a note raises RequestEdit or RequestDelete.
            EditMode = FormMode.Update;
            RequestNotesFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Determines whether the EditNoteCommand can execute.
        /// </summary>
        private Boolean CanDoEditNoteCommand()
        {
            // Editing also needs at least one note in the filtered view.
            if (IsRefreshing || CanEditNotes == false || NotesFilterConditions.AllItemsView.IsEmpty || EditMode != FormMode.ReadOnly || SelectedMenuItem == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the DeleteNoteCommand.
        /// </summary>
        private void DoDeleteNoteCommand()
        {
            if (CanDoDeleteNoteCommand() == false)
            {
                return;
            }

            EditMode = FormMode.Delete;
            RequestNotesFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Determines whether the DeleteNoteCommand can execute.
        /// </summary>
        private Boolean CanDoDeleteNoteCommand()
        {
            if (IsRefreshing || CanDeleteNotes == false || NotesFilterConditions.AllItemsView.IsEmpty || EditMode != FormMode.ReadOnly || SelectedMenuItem == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the CancelEditModeCommand.
        /// </summary>
        private void DoCancelEditModeCommand()
        {
            if (CanDoCancelEditModeCommand() == false)
            {
                return;
            }

            EditMode = FormMode.ReadOnly;
        }

        /// <summary>
        /// Determines whether the CancelEditModeCommand can execute.
        /// </summary>
        private Boolean CanDoCancelEditModeCommand()
        {
            if (EditMode == FormMode.ReadOnly)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Performs the RequestNotesFilterFocusCommand.
        /// </summary>
        private void DoRequestNotesFilterFocusCommand()
        {
            if (CanDoRequestNotesFilterFocusCommand() == false)
            {
                return;
            }

            // The search is shown if hidden, and focus is requested every time, so the command
            // also refocuses an already visible search.
            if (ShowNoteSearch == false)
            {
                ShowNoteSearch = true;
            }
            RequestNotesFilterFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Determines whether the RequestNotesFilterFocusCommand can execute.
        /// </summary>
        private Boolean CanDoRequestNotesFilterFocusCommand()
        {
            return true;
        }

        /// <summary>
        /// Performs the HideNotesFilterFocusCommand.
        /// </summary>
        private void DoHideNotesFilterFocusCommand()
        {
            if (CanDoHideNotesFilterFocusCommand() == false)
            {
                return;
            }

            ShowNoteSearch = false;
            // Hiding the search clears its values, so no hidden filter keeps restricting the list.
            NotesFilterConditions.ClearFilterConditionValues();
            RequestNotesFocus.RaiseEvent(this);
        }

        /// <summary>
        /// Determines whether the HideNotesFilterFocusCommand can execute.
        /// </summary>
        private Boolean CanDoHideNotesFilterFocusCommand()
        {
            // Hiding is only possible while the search is shown.
            return ShowNoteSearch;
        }

        #endregion

        /// <summary>
        /// Updates the specified <see cref="SetupNoteViewModel"/>.
        /// </summary>
        private void UpdateNote(SetupNoteViewModel noteViewModel)
        {
            if (noteViewModel == null)
            {
                throw new ArgumentNullException("noteViewModel");
            }

            // Each text or checkbox change starts its own foreground thread; IsBackground false
            // means a save in progress keeps the process alive until it completes.
            Thread TestThread = new Thread(TryUpdateNoteCore)
            {
                IsBackground = false
            };
            TestThread.Start(noteViewModel);
        }

        /// <summary>
        /// Called to execute <see cref="UpdateNote"/> as a <see cref="ParameterizedThreadStart"/> delegate.
        /// </summary>
        private void TryUpdateNoteCore(Object state)
        {
            // Exceptions are caught here because an exception escaping a thread started with new
            // Thread ends the process.
            try
            {
                UpdateNoteCore(state);
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Unknown);
            }
        }

        /// <summary>
        /// Called to execute <see cref="UpdateNote"/> as a <see cref="ParameterizedThreadStart"/> delegate.
        /// </summary>
        private void UpdateNoteCore(Object state)
        {
            SetupNoteViewModel NoteViewModel = state as SetupNoteViewModel;
            if (NoteViewModel == null)
            {
                throw new ArgumentException("Type mismatch", "state");
            }
            // New notes are saved through the edit dialog, so a background save must only target a
            // note the server already holds.
            if (NoteViewModel.SetupNoteID <= 0)
            {
                throw new ArgumentException("This method only updates notes.", "state");
            }

            // Saves share RefreshLock, so a save and a refresh, or two saves, never run against
            // the server at the same time.
            lock (RefreshLock)
            {
                // IsUpdatingValues is raised for the duration of the call and always cleared in
                // finally, even when the save throws.
                NoteViewModel.IsUpdatingValues = true;
                UseWaitCursor = true;
                try
                {
                    SetupNote SetupNote = RemoteObjects.Invoke<IAdministration, SetupNote>(r => r.PersistSetupNote(NoteViewModel.Model));
                    // Only the id and row version are copied back from the saved note; the next
                    // save of the same note then carries the new row version.
                    NoteViewModel.Model.SetupNoteID = SetupNote.SetupNoteID;
                    NoteViewModel.Model.RowVersion = SetupNote.RowVersion;
                }
                finally
                {
                    UseWaitCursor = false;
                    NoteViewModel.IsUpdatingValues = false;
                }
            }
        }

        /// <summary>
        /// Attaches the specified <see cref="SetupNoteViewModel"/>.
        /// </summary>
        private void AttachNoteViewModel(SetupNoteViewModel item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            item.PropertyChanged += NoteViewModel_PropertyChanged;
            item.RequestEdit += NoteViewModel_RequestEdit;
            item.RequestDelete += NoteViewModel_RequestDelete;
        }

        /// <summary>
        /// Detaches the specified <see cref="SetupNoteViewModel"/>.
        /// </summary>
        private void DetachNoteViewModel(SetupNoteViewModel item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            item.PropertyChanged -= NoteViewModel_PropertyChanged;
            item.RequestEdit -= NoteViewModel_RequestEdit;
            item.RequestDelete -= NoteViewModel_RequestDelete;
        }

        /// <summary>
        /// Raises the events relevant to notes.
        /// </summary>
        private void RaiseNoteEvents()
        {
            DelegateCommand.InvalidateRequerySuggested();
            RaiseNoteEditEvents();
        }

        /// <summary>
        /// Raises the events relevant to notes.
        /// </summary>
        private void RaiseNoteEditEvents()
        {
            DelegateCommand.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Called when this object should dispose of its managed and/or unmanaged resources.
        /// </summary>
        protected override void OnDispose()
        {
            // Unsubscribes from the shared AccessManager event and clears the notes, which
            // detaches each note's handlers, before the base class disposes.
            AccessManager.PermissionsChanged -= AccessManager_PermissionsChanged;
            NotesFilterConditions.ClearItems();
            base.OnDispose();
        }

        /// <summary>
        /// Occurs when the <see cref="IsRefreshing"/> property's value changed.
        /// </summary>
        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();
            // Every command checks IsRefreshing, so they are requeried whenever it changes.
            RaiseNoteEvents();
        }

        #endregion
    }
}
