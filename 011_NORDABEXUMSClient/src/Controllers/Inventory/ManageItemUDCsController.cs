/*
 * Loads the user-defined fields of the inventory items at one location into a filterable
 * collection and offers add, edit and delete commands for them. SetContext supplies the location,
 * and LoadAsync runs Load as a started Task, which reads the location number and the field list
 * through RemoteObjects, creates the collection on the UI thread and fills it. Add and Edit call
 * InventoryItemUDCController and then reload. Delete removes the record on the server, drops it
 * from the local list and reloads. A counter of running loads backs IsProcessing.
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
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// Only Edit checks the selection in its can-execute. Add and Delete commands are always
    /// enabled, and Delete makes its own selection check.
    /// </summary>
    public class ManageItemUDCsController : FormViewModelBase
    {
        private IUmsMessageService messageService;
        private ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel> itemUDCs;
        private int locationID;
        private object locationNo;
        /// <summary>
        /// Number of loads in progress; IsProcessing is true while it is above zero.
        /// </summary>
        private int numTasks;

        public ManageItemUDCsController(IUmsMessageService messageService)
        {
            this.messageService = messageService;

            this.AddCommand = new DelegateCommand(this.Add, this.CanAdd);
            this.EditCommand = new DelegateCommand(this.Edit, this.CanEdit);
            this.DeleteCommand = new DelegateCommand(this.Delete, this.CanDelete);
        }

        public ICommand AddCommand { get; private set; }

        public ICommand EditCommand { get; private set; }

        public ICommand DeleteCommand { get; private set; }
        public bool IsProcessing { get { return this.numTasks != 0; } }

        public ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel> ItemUDCs
        {
            get { return this.itemUDCs; }
            set
            {
                if (this.itemUDCs != value)
                {
                    this.itemUDCs = value;
                    this.OnPropertyChanged(() => this.ItemUDCs);
                }
            }
        }

        /// <summary>
        /// Must be called before LoadAsync, Add or Edit, which all read this ID; it defaults to 0.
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
            // Returns the started task without waiting. Only a FacadeException is handled inside
            // Load; other exceptions end up in this task.
            Task task = new Task(Load);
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
                    // Assumes the location lookup returns at least one row and reads the first.
                    DataRow row = RemoteObjects.Invoke<ILocationUtils, DataTable>(objLocationUtils => objLocationUtils.GetLocationBasicInfo(this.locationID)).Rows[0];
                    this.locationNo = row.Field<string>("LocationNo");

                    // Clear the public property before switching threads.
                    this.ItemUDCs = null;

                    // The Select is lazy, so the view models are created when AddRange enumerates
                    // them below.
                    var itemUDCViewModels = RemoteObjects.Invoke<IInventory, Shared.Models.ModelCollection<Shared.Models.Inventory.InventoryItemUDC>>(objInventory => objInventory.ListInventoryItemUDCs(locationID))
                                                         .Select(x => new InventoryItemUDCViewModel(x));
                    // Switch threads to synchronize access to UI-thread bound structures.
                    ThreadingHelper.SyncInvoke(() => itemUDCs = new ObservableCollectionFilterConditionsViewModel<InventoryItemUDCViewModel>());

                    // The ViewModel notifies when its data structure changes. Instead of firing individual changes
                    // for add, fire a single notification after all add operations so the UI updates quickly.
                    this.itemUDCs.AllItems.AddRange(itemUDCViewModels);

                    // Label and property-name pairs for the filter UI, added after the items.
                    this.itemUDCs.AddFilterField("Inventory Item Type", "InventoryItemType");
                    this.itemUDCs.AddFilterField("Serial Number", "SerialNumber");
                    this.itemUDCs.AddFilterField("Caption", "Caption");
                    this.itemUDCs.AddFilterField("Value", "Value");

                    // The field was set inside SyncInvoke without going through the ItemUDCs
                    // setter, so the notification is raised here once the list is complete.
                    this.OnPropertyChanged(() => this.ItemUDCs);
                }
            }
            catch (FacadeException ex)
            {
                // The list is cleared after the error so the Edit command turns disabled.
                Publisher.Publish(ex);
                this.ShowError();

                // Clear the public property before switching threads.
                this.ItemUDCs = null;
            }
            finally
            {
                // Decrements on both paths, so IsProcessing goes back to false after a failed
                // load.
                this.NotifyTaskFinished();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Used for binding to Add Command.")]
        public bool CanAdd()
        {
            return true;
        }

        public void Add()
        {
            // FacadeException is not caught here, unlike in Delete. The reload that follows is not
            // awaited.
            InventoryItemUDCController.AddInventoryItemUDCByLocation(this.OwnerForm, this.locationID);
            this.LoadAsync();
        }

        public bool CanEdit()
        {
            // The final return can only be reached with a selection present, so this method is
            // true exactly when an item is selected.
            if (this.ItemUDCs == null || this.ItemUDCs.SelectedItem == null)
                return false;

            return this.ItemUDCs.SelectedItem != null;
        }

        public void Edit()
        {
            // Passes only the record ID of the selected field to the edit call, then starts a
            // reload.
            InventoryItemUDCController.EditInventoryItemUDC(this.OwnerForm, this.locationID, this.itemUDCs.SelectedItem.Model.InventoryItemUDCID);
            this.LoadAsync();
        }

        public bool CanDelete()
        {
            // Delete still does nothing when there is no list or no selection.
            return true;
        }

        public void Delete()
        {
            if (this.ItemUDCs != null && this.ItemUDCs.SelectedItem != null)
            {
                try
                {
                    // Read before the remote call so the lambda deletes the model that was
                    // selected at this point.
                    var itemUDC = this.itemUDCs.SelectedItem.Model;
                    RemoteObjects.Invoke<IInventory>(objInventory => objInventory.DeleteInventoryItemUDC(itemUDC));

                    // Optmistic remove. First remove the db record, and if that succeeds, remove the item from the local collection.
                    this.itemUDCs.AllItems.Remove(this.itemUDCs.SelectedItem);
                    // The reload replaces ItemUDCs with a new collection from the server, so the
                    // local removal above only covers the time until that load finishes.
                    this.LoadAsync();
                }
                catch (FacadeException ex)
                {
                    // Shows the exception's own message, not the load-failed text. The exception
                    // is not published, and the local list is left as it was.
                    this.messageService.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Used by Load only; command failures here go through the exception message instead.
        /// </summary>
        private void ShowError()
        {
            var errorMessage = ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.LoadListFailed);
            this.messageService.ShowError(errorMessage);
        }

        private void NotifyTaskStarted()
        {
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
