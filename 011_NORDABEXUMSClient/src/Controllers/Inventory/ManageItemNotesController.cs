/*
 * Loads the inventory item notes of one location from the server into a filterable collection and
 * offers add, edit and delete commands over it. The caller sets the location with SetContext and
 * then calls LoadAsync, which runs Load as a started Task. Load reads the location number and the
 * note list through RemoteObjects, creates the collection on the UI thread and fills it. Each
 * command does its dialog or remote action and then starts a new load, so the list is rebuilt
 * rather than edited in place. A counter of running loads backs IsProcessing, and a
 * FacadeException is published and shown as a load-failed message.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using Enumerations = NORDABEX.UMS.Client.Utils.Enumerations;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// The can-execute checks of the Edit and Delete commands read the current selection of
    /// ItemNotes, so they are false while ItemNotes is null during or after a failed load.
    /// </summary>
    public class ManageItemNotesController : FormViewModelBase
    {
        private IUmsMessageService messageService;
        private ObservableCollectionFilterConditionsViewModel<InventoryItemNoteViewModel> itemNotes;
        private int locationID;
        private object locationNo;
        /// <summary>
        /// Counts the loads that are running. Example: two overlapping loads raise it to 2, and
        /// when the first finishes it drops to 1, so IsProcessing stays true until both are done.
        /// </summary>
        private int numTasks;

        #region Constructor
        public ManageItemNotesController(IUmsMessageService messageService)
        {
            this.messageService = messageService;

            this.AddCommand = new DelegateCommand(this.Add, this.CanAdd);
            this.EditCommand = new DelegateCommand(this.Edit, this.CanEdit);
            this.DeleteCommand = new DelegateCommand(this.Delete, this.CanDelete);
        }
        #endregion

        #region Public Properties
        private bool _containsNotes;
        public bool ContainsNotes
        {
            get
            {
                return _containsNotes;
            }
            set
            {
                // Only a real change raises PropertyChanged, so setting the same value again after
                // each reload does not notify bound controls.
                if (_containsNotes == value)
                    return;

                _containsNotes = value;
                this.OnPropertyChanged(nameof(this.ContainsNotes));
            }
        }
        public ICommand AddCommand { get; private set; }

        public ICommand EditCommand { get; private set; }

        public ICommand DeleteCommand { get; private set; }
        public bool IsProcessing { get { return this.numTasks != 0; } }

        public ObservableCollectionFilterConditionsViewModel<InventoryItemNoteViewModel> ItemNotes
        {
            get { return this.itemNotes; }
            set
            {
                if (this.itemNotes != value)
                {
                    this.itemNotes = value;
                    this.OnPropertyChanged(() => this.ItemNotes);
                }
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Load, Add and Edit all use this ID, so it must be set before LoadAsync; until then it is
        /// 0.
        /// </summary>
        public void SetContext(int locationID)
        {
            this.locationID = locationID;
        }

        /// <summary>
		/// MostRecentLoad the persisted objects using a background thread.
        /// 
		/// NOTE: The client should ALWAYS call this method.
		/// </summary>
		public Task LoadAsync()
        {
            // Start schedules Load on the current TaskScheduler and returns at once. Exceptions
            // other than FacadeException surface only through the returned task.
            Task task = new Task(this.Load);
            task.Start();

            return task;
        }

        /// <summary>
        /// MostRecentLoad the persisted objects
        /// </summary>
        public void Load()
        {
            try
            {
                this.NotifyTaskStarted();

                using (this.DeferUpdate())
                {
                    // Assumes the location lookup returns at least one row; only the first row is
                    // read.
                    DataRow row = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils => objLocationUtils.GetLocationBasicInfo(this.locationID)).Rows[0];
                    this.locationNo = row.Field<string>("LocationNo");

                    // Clear the public property before switching threads.
                    this.ItemNotes = null;

                    // Select is deferred, so the note view models are only built when AddRange
                    // enumerates them below, after the remote list has already been fetched.
                    var itemNoteViewModels = RemoteObjects.Invoke<IInventory, Shared.Models.ModelCollection<Shared.Models.Inventory.InventoryItemNote>>(objInventory => objInventory.ListInventoryItemNotes(this.locationID))
                                                          .Select(x => new InventoryItemNoteViewModel(x));

                    // Switch threads to synchronize access to UI-thread bound structures.
                    ThreadingHelper.SyncInvoke(() => itemNotes = new ObservableCollectionFilterConditionsViewModel<InventoryItemNoteViewModel>());

                    // The ViewModel notifies when its data structure changes. Instead of firing individual changes
                    // for add, fire a single notification after all add operations so the UI updates quickly.
                    this.itemNotes.AllItems.AddRange(itemNoteViewModels);

                    // Each pair is a display label and the note view model property it filters on;
                    // they are registered after the items are added.
                    this.itemNotes.AddFilterField("Inventory Item Type", "InventoryItemType");
                    this.itemNotes.AddFilterField("Serial Number", "SerialNumber");
                    this.itemNotes.AddFilterField("Note Subject", "Subject");
                    this.itemNotes.AddFilterField("Note Type", "NoteType");
                    this.itemNotes.AddFilterField("Body", "NoteText");

                    // The field was assigned inside SyncInvoke, bypassing the ItemNotes setter, so
                    // the change has to be raised here for bindings to see the new collection.
                    this.OnPropertyChanged(() => this.ItemNotes);
                    // False when the server returns no notes.
                    this.ContainsNotes = this.itemNotes.AllItems.Any();
                }
            }
            catch (FacadeException ex)
            {
                // After the error is published and shown, ItemNotes is cleared so Edit and Delete
                // cannot act on stale data.
                Publisher.Publish(ex);
                this.ShowError();

                // Clear the public property before switching threads.
                this.ItemNotes = null;
            }
            finally
            {
                // Runs on success and on failure, so every increment in NotifyTaskStarted has a
                // matching decrement.
                this.NotifyTaskFinished();
            }
        }
        #endregion

        #region Commands
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used for binding to Add Command.")]
        public bool CanAdd()
        {
            return true;
        }

        public void Add()
        {
            try
            {
                // The returned load task is not awaited, so the command returns before the
                // refreshed list arrives.
                InventoryItemNoteController.AddInventoryItemNote(this.OwnerForm, this.locationID);
                this.LoadAsync();
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);
                this.ShowError();
            }
        }

        public bool CanEdit()
        {
            return this.ItemNotes != null && this.ItemNotes.SelectedItem != null;
        }

        public void Edit()
        {
            try
            {
                // Passes the selected view model itself. CanEdit keeps this command disabled while
                // there is no selection.
                InventoryItemNoteController.EditInventoryItemNote(this.OwnerForm, this.locationID, this.itemNotes.SelectedItem);
                this.LoadAsync();
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);
                this.ShowError();
            }
        }

        public bool CanDelete()
        {
            // Same condition as CanEdit.
            return this.ItemNotes != null && this.ItemNotes.SelectedItem != null ? true : false;
        }

        public void Delete()
        {
            try
            {
                if (this.ItemNotes != null && this.ItemNotes.SelectedItem != null)
                {
                    // The title is looked up by the Inventory module number as a string.
                    string messageBoxCaption = ResourceHolder.GetDeleteTitles(((int)ModuleEnum.Inventory).ToString());

                    // Any answer other than Yes ends the delete with nothing changed.
                    if (MessageBox.Show(ResourceHolder.GetMessage(ClientExceptionName.ItemIsAboutToBeDeleted), messageBoxCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes)
                        return;

                    // A note with attachments is not deleted; the user gets the has-child-records
                    // server message instead.
                    if (!this.itemNotes.SelectedItem.HasAttachments)
                    {
                        // The model is copied into a local before the lambda, so the remote call
                        // deletes the note that was selected at this point.
                        var deletedItem = this.itemNotes.SelectedItem.Model;
                        RemoteObjects.Invoke<IInventory>(objInventory => objInventory.DeleteInventoryItemNote(deletedItem));
                        this.LoadAsync();
                    }
                    else
                    {
                        MessageBox.Show(Globalization.GetServerMessage(Enumerations.ServerExceptionName.CannotRemovedRecordBecauseItHasChildRecords), messageBoxCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (FacadeException ex)
            {
                Publisher.Publish(ex);
                this.ShowError();
            }
        }
        #endregion

        /// <summary>
        /// The same load-failed text is shown for Add, Edit and Delete failures as for Load
        /// failures.
        /// </summary>
        private void ShowError()
        {
            var errorMessage = ResourceHolder.GetMessage(ClientExceptionName.LoadListFailed);
            this.messageService.ShowError(errorMessage);
        }

        private void NotifyTaskStarted()
        {
            // Interlocked keeps the counter correct when loads started from the commands overlap.
            Interlocked.Increment(ref this.numTasks);
            this.OnPropertyChanged(() => this.IsProcessing, true);
        }

        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref this.numTasks);
            this.OnPropertyChanged(() => this.IsProcessing, true);
        }
    }
}
