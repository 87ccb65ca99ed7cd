/*
 * Backs a screen that lists the inventory locations of one location and the installations under
 * each, and offers commands that open dialogs to install, replace, remove or edit items, to add
 * hazard levels and isolation conditions, and to resequence a meter read route. SetContext must be
 * called first, because Load, Save and the commands all use the location ID it stores. Load
 * fetches route info, inventory locations and lookup lists through RemoteObjects and then clears
 * change tracking; Save sends back each changed location and reloads. A counter of running tasks
 * drives IsProcessing, and dialogs that may alter data raise ReloadRequested so the owner can
 * refresh.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory;
using NORDABEX.UMS.FWK.UI;

namespace NORDABEX.UMS.Client.Controllers.Inventory {
    public class ManageInstallationsController : FormViewModelBase {
        private readonly IUmsMessageService messageService;
        private IEnumerable<HazardLevelViewModel> hazardLevels;
        private DeepObservableCollection<InventoryLocationViewModel> inventoryLocations;
        private IEnumerable<IsolationConditionViewModel> isolationConditions;
        /// <summary>
        /// Set only by SetContext; it is also written into every InventoryLocation that Save sends.
        /// </summary>
        private int locationID;
        /// <summary>
        /// Read by Load from the first row of the location basic-info table, and passed as text to
        /// the resequence form.
        /// </summary>
        private int routeID;
        private bool showRemoved;

        /// <summary>
        /// Counts the Load and Save runs in progress. It is changed with Interlocked because
        /// SaveAsync and LoadAsync run their work on thread pool tasks.
        /// </summary>
        private int numTasks;

        public ManageInstallationsController(IUmsMessageService messageService) {
            this.messageService = messageService;

            // Each command takes the installation row as its parameter. Only Install and
            // Resequence supply a can-execute check.
            RemoveCommand = new DelegateCommand<InstallationViewModel>(Remove);
            InstallCommand = new DelegateCommand<InstallationViewModel>(Install, CanInstall);
            ReplaceCommand = new DelegateCommand<InstallationViewModel>(Replace);
            EditItemCommand = new DelegateCommand<InstallationViewModel>(EditItem);
            ResequenceCommand = new DelegateCommand<InstallationViewModel>(DoResequenceRoute, CanResequenceRoute);
            AddHazardLevelCommand = new DelegateCommand<InstallationViewModel>(AddHazardLevel);
            AddIsolationConditionCommand = new DelegateCommand<InstallationViewModel>(AddIsolationCondition);
        }

        public event ReloadRequestedEventHandler ReloadRequested;

        public ICommand AddCommand { get; private set; }

        public ICommand DeleteCommand { get; private set; }

        public ICommand ResequenceCommand { get; private set; }

        public ICommand AddHazardLevelCommand { get; private set; }

        public ICommand AddIsolationConditionCommand { get; private set; }

        public ICommand InstallCommand { get; private set; }

        public ICommand ReplaceCommand { get; private set; }

        public ICommand RemoveCommand { get; private set; }
        public ICommand EditItemCommand { get; private set; }

        /// <summary>
        /// True while any run is active. A Save that calls Load takes the count from 0 to 1 to 2,
        /// then back down to 1 and 0.
        /// </summary>
        public bool IsProcessing {
            get {
                return numTasks != 0;
            }
        }

        public DeepObservableCollection<InventoryLocationViewModel> InventoryLocations {
            get {
                return inventoryLocations;
            }
            // Moves the ItemChanged subscription from the old collection to the new one, so edits
            // inside items re-raise HasChanges and a replaced collection stops notifying.
            private set {
                if(inventoryLocations != value) {
                    if(inventoryLocations != null)
                        inventoryLocations.ItemChanged -= InventoryLocations_ItemChanged;
                    OnPropertyChanging(() => InventoryLocations);
                    inventoryLocations = value;
                    OnPropertyChanged(() => InventoryLocations);
                    if(inventoryLocations != null)
                        inventoryLocations.ItemChanged += InventoryLocations_ItemChanged;
                }
            }
        }

        private void InventoryLocations_ItemChanged(object sender, CollectionItemChangedEventArgs e) {
            OnPropertyChanged(() => HasChanges);
        }

        /// <summary>
        /// Lazily flattens the installations of every location. It is re-evaluated on each
        /// enumeration against whatever collection is current.
        /// </summary>
        public IEnumerable<InstallationViewModel> AllInstallations {
            get {
                return inventoryLocations
                    .SelectMany(x => x.Installations);
            }
        }

        public IEnumerable<HazardLevelViewModel> HazardLevels {
            get {
                return hazardLevels;
            }
            set {
                if(hazardLevels != value) {
                    OnPropertyChanging(() => HazardLevels);
                    hazardLevels = value;
                    OnPropertyChanged(() => HazardLevels);
                }
            }
        }

        public IEnumerable<IsolationConditionViewModel> IsolationConditions {
            get {
                return isolationConditions;
            }
            set {
                if(isolationConditions != value) {
                    OnPropertyChanging(() => IsolationConditions);
                    isolationConditions = value;
                    OnPropertyChanged(() => IsolationConditions);
                }
            }
        }

        public bool ShowRemoved {
            get {
                return showRemoved;
            }
            set {
                if(showRemoved != value) {
                    using(DeferUpdate()) {
                        OnPropertyChanging(() => ShowRemoved);
                        showRemoved = value;
                        OnPropertyChanged(() => ShowRemoved);
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the ID; nothing is fetched until Load or LoadAsync is called.
        /// </summary>
        public void SetContext(int locationID) {
            this.locationID = locationID;
        }

        /// <summary>
        /// Starts a cold task on the default scheduler, so Save runs off the calling thread. The
        /// result is true on success and false when a FacadeException is shown.
        /// </summary>
        public Task<bool> SaveAsync() {
            var saveTask = new Task<bool>(Save);
            saveTask.Start();
            return saveTask;
        }

        public bool Save() {
            try { 
                NotifyTaskStarted();
                // Only locations whose HasChanges is true are sent. Each model gets a new Location
                // that carries just the context ID, and the save passes the current user's ID.
                foreach(var loc in inventoryLocations.Where(x => x.HasChanges)) {
                    var invLoc = loc.ToModel();
                    invLoc.Location = new Location {
                        LocationID = locationID
                    };
                    RemoteObjects.Invoke<IInventory, InventoryLocation>(objDeviceUtils => objDeviceUtils.SaveInventoryLocation(invLoc, AccessManager.UserIDNo));
                }
                // Reloading refetches everything and resets change state. Load shows its own
                // FacadeException, so a failed reload still leaves Save returning true.
                Load();
                return true;
            } catch (FacadeException exc) {
                messageService.ShowError(exc.Message);
                return false;
            } finally {
                NotifyTaskFinished();
            }
        }

        public Task LoadAsync() {
            var loadTask = new Task(Load);
            loadTask.Start();
            return loadTask;
        }

        /// <summary>
        /// False before the first Load, because InventoryLocations is still null.
        /// </summary>
        public override bool IsValid {
            get {
                return base.IsValid
                    && InventoryLocations != null
                    && InventoryLocations.All(x => x.IsValid);
            }
        }

        public void Load() {
            using(DeferUpdate()) {
                try {
                    NotifyTaskStarted();
                    // The route ID comes from the first row of the basic-info table.
                    var locBasicInfo = RemoteObjects.Invoke<ILocationUtils, DataTable>(objDeviceUtils => objDeviceUtils.GetLocationBasicInfo(locationID));
                    routeID = locBasicInfo.Rows[0].Field<int>("RouteID");
                    var allLocations = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryLocation>>(objDeviceUtils => objDeviceUtils.ListInventoryLocations(locationID))
                        .Select(x => InventoryLocationViewModel.FromModel(x));
                    InventoryLocations = new DeepObservableCollection<InventoryLocationViewModel>(allLocations);
                    var hl = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<HazardLevel>>(objDeviceUtils => objDeviceUtils.GetHazardLevels());
                    // An empty HazardLevel and an empty IsolationCondition are appended to the
                    // lists before they are mapped and sorted by ID, so each list offers a blank
                    // entry.
                    hl.Add(new HazardLevel());
                    var ic = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<IsolationCondition>>(objDeviceUtils => objDeviceUtils.GetIsolationConditions());
                    ic.Add(new IsolationCondition());
                    HazardLevels = hl.Select(obj => HazardLevelViewModel.FromModel(obj)).OrderBy(c => c.HazardLevelID).ToList();
                    IsolationConditions = ic.Select(obj => IsolationConditionViewModel.FromModel(obj)).OrderBy(c=>c.IsolationConditionID).ToList();

                    // Expands the first installation of each location, but only when it is active.
                    // This is done under DeferUpdate, like the other programmatic changes.
                    foreach(var loc in InventoryLocations) {
                        var primaryInst = loc.Installations.FirstOrDefault();
                        if(primaryInst != null && primaryInst.IsActive) {
                            using(primaryInst.DeferUpdate())
                                primaryInst.IsExpanded = true;
                        }
                    }
                    
                    // Done last so the values set while loading do not count as user edits.
                    ResetHasChanges();
                } catch(FacadeException exc) {
                    messageService.ShowError(exc.Message);
                } finally {
                    NotifyTaskFinished();
                }
            }
        }

        /// <summary>
        /// Clears tracking on the controller and on each installation, because installation edits
        /// are tracked separately.
        /// </summary>
        public override void ResetHasChanges() {
            base.ResetHasChanges();
            if(AllInstallations != null) {
                foreach(var inst in AllInstallations)
                    inst.ResetHasChanges();
            }
        }

        private bool CanResequenceRoute(InstallationViewModel installation)
        {
            // Enabled only for a metered installation, a user with at least FullControl on
            // WSN_ConsumptionRead, and a read sequence that is unset or positive. For example, a
            // ReadSequence of null enables it, while 0 disables it.
            return installation != null && installation.IsMetered && AccessManager.GetPermission(UMSActivity.WSN_ConsumptionRead) >= (int)FWK.UI.AccessPermission.FullControl && (!installation.ReadSequence.HasValue || installation.ReadSequence > 0);
        }

        private void DoResequenceRoute(InstallationViewModel installation)
        {
            try
            {
                var frmResequence = new Forms.Billing.ResequenceRoute(installation.InstallationID, installation.ReadSequence)
                {
                    FormID = (int)UMSActivity.WSN_ConsumptionRead,
                    StartPosition = FormStartPosition.CenterScreen,
                    FormMode = (int)FormMode.Edit,
                    Route = routeID.ToString()
                };

                using (frmResequence)
                {
                    if (frmResequence.ShowDialog() == DialogResult.OK)
                    {
                        // After OK, installations are refetched and joined to the local ones by
                        // InstallationID. Only rows whose ReadSequence differs are updated in
                        // place; for example, local 10 against fresh 12 sets the local value to
                        // 12. Rows present on only one side are skipped by the inner join.
                        var freshResult = RemoteObjects.Invoke<IInventory, ModelCollection<Installation>> (objDeviceUtils => objDeviceUtils.ListInstallations(locationID));

                        var changed = freshResult.Join(AllInstallations, freshInstall => freshInstall.InstallationID, install => install.InstallationID, (freshInstall, install) => new { freshInstall, install}).Where(a => a.install.ReadSequence != a.freshInstall.ReadSequence).Select(a => new { a.install, a.freshInstall});

                        foreach(var change in changed)
                        {
                            using (change.install.DeferUpdate())
                                change.install.ReadSequence = change.freshInstall.ReadSequence;
                        }
                    }
                }
            }
            catch (FacadeException exc)
            {
                messageService.ShowError(exc.Message);
            }
        }

        private void inventoryLocations_CollectionOrItemChanged(object sender, CollectionOrItemChangedEventArgs e) {
            OnPropertyChanged(() => HasChanges);
        }

        private void AddHazardLevel(InstallationViewModel installation) {
            // A null ID means the dialog added nothing. On success, the list is rebuilt from the
            // server result alone, without the blank entry and the ordering that Load adds.
            var id = HazardLevelController.AddNewHazardLevel(OwnerForm);
            if(id.HasValue) {
                try {
                    var hl = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<HazardLevel>>(objDeviceUtils => objDeviceUtils.GetHazardLevels());
                    HazardLevels = hl.Select(hl1 => HazardLevelViewModel.FromModel(hl1)).ToList();
                } catch(FacadeException exc) {
                    messageService.ShowError(exc.Message);
                }
                // This lookup runs after the try block, so if the fetch failed it searches the
                // earlier list.
                installation.HazardLevel = HazardLevels.First(x => x.HazardLevelID == id.Value);
            }
        }
        private void AddIsolationCondition(InstallationViewModel installation) {
            // Follows the same sequence as AddHazardLevel: dialog, refetch without a blank entry,
            // then select the new ID on the installation.
            var id = IsolationConditionController.AddNewIsolationCondition(OwnerForm);
            if(id.HasValue) {
                try {
                    var ic = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<IsolationCondition>>(objDeviceUtils => objDeviceUtils.GetIsolationConditions());
                    IsolationConditions = ic.Select(il => IsolationConditionViewModel.FromModel(il)).ToList();
                } catch(FacadeException exc) {
                    messageService.ShowError(exc.Message);
                }
                installation.IsolationCondition = IsolationConditions.First(x => x.IsolationConditionID == id.Value);
            }
        }

        private void Install(InstallationViewModel installation) {
            // When the command has no installation, a null inventory location ID is passed. A
            // reload is requested whatever the dialog did.
            InstallItemController.ShowNewInstallation(OwnerForm, locationID, installation?.InventoryLocation.InventoryLocationID);
            RaiseReloadRequested();
        }

        private void Replace(InstallationViewModel installation) {
            // Replace and Remove read InventoryLocationID.Value, so they need an installation that
            // has an inventory location ID.
            ChangeoutItemController.Show(OwnerForm, installation.InventoryLocation.InventoryLocationID.Value, installation.InventoryItem.InventoryItemID, locationID, installation.InventoryItem.InventoryItemType.InventoryItemTypeID);
            RaiseReloadRequested();
        }

        private void Remove(InstallationViewModel installation) {
            RemoveItemController.Show(OwnerForm, installation.InventoryLocation.InventoryLocationID.Value, installation.InventoryItem.InventoryItemID);
            RaiseReloadRequested();
        }

        private bool CanInstall(InstallationViewModel installation) {
            return true;
        }

        private void RaiseReloadRequested() {
            // Copying the delegate to a local keeps an unsubscribe between the null check and the
            // call from causing a null invoke.
            var handler = ReloadRequested;
            handler?.Invoke();
        }
        private void EditItem(InstallationViewModel installation) {
            try {
                // The item is fetched fresh from the server instead of being built from the row's
                // view model.
                int id = installation.InventoryItem.InventoryItemID;
                var item = RemoteObjects.Invoke<IInventory, InventoryItem>(objDeviceUtils => objDeviceUtils.GetInventoryItem(id));
                using(var editInventoryItemWindow = new EditInventoryItemWindow()) {
                    using(var editInventoryItemViewModel = new EditInventoryItemViewModel(item)) {
                        editInventoryItemWindow.OwnerForm = OwnerForm;
                        editInventoryItemWindow.DataContext = editInventoryItemViewModel;
                        editInventoryItemViewModel.OwnerForm = OwnerForm;
                        bool? showDialog = editInventoryItemWindow.ShowDialog();
                        bool? requiresReload = (bool?)editInventoryItemViewModel.requiresReload;
                        // A reload is requested when the dialog returns true or the view model's
                        // requiresReload flag is set; a null value counts as false.
                        if((showDialog ?? false) || (requiresReload ?? false))
                            RaiseReloadRequested();
                    }
                }
            } catch(FacadeException exc) {
                messageService.ShowError(exc.Message);
            }
        }

        private void NotifyTaskStarted() {
            // The increment is atomic, because Save and Load may run on different thread pool
            // threads.
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }

        private void NotifyTaskFinished() {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing, true);
        }

        /// <summary>
        /// Carries no arguments; subscribers only learn that a refresh is wanted.
        /// </summary>
        public delegate void ReloadRequestedEventHandler();
    }
}
