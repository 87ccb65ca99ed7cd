/*
 * Lets a user pick or create one inventory item and install it at a location. Users choose an item
 * through a search dialog (Search) or create one with the mass-add wizard (AddItem), and both
 * paths feed SetIncomingItem, which fills the view model with the item tree and one read entry per
 * meter register. Initialize must run before the window is shown, because Load fetches the hazard
 * levels, isolation conditions and inventory locations the form binds to. The IDataErrorInfo
 * indexer asks the inventory service whether SearchText is already used and records the answer in
 * isNotUsedSerialNumber. That flag gates both AddItem and persisting, and PersistCore sends the
 * converted view model to the service's InstallItem call.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Forms.Inventory;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory.MassAddInventoryItemWizard;
using System.Threading;
using NORDABEX.UMS.FWK.UI.Views;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class InstallItemController : UmsPersistController<InstallItemViewModel>, IDataErrorInfo
    {
        #region Constructors

        public InstallItemController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, int locationID, int? inventoryLocationID, int? outgoingItemID = null)
            : base(view, messageService, errorService)
        {
            this.outgoingItemID = outgoingItemID;
            this.messageService = messageService;
            ViewModel = new InstallItemViewModel();
            // The three values are assigned inside DeferUpdate so they are applied as one batch.
            // UserAltered records the current user's ID on the install.
            using (ViewModel.DeferUpdate())
            {
                ViewModel.LocationID = locationID;
                ViewModel.InventoryLocationID = inventoryLocationID;
                ViewModel.UserAltered = AccessManager.UserIDNo;               
            }
            // SearchCommand runs Search directly on the calling thread. CanSearch always allows
            // it.
            SearchCommand = new DelegateCommand(Search, CanSearch);
            // AddItem is only allowed while isNotUsedSerialNumber is true, and that flag starts
            // false.
            AddItemCommand = new DelegateCommand(AddItem, CanAddItem);
            AddHazardLevelCommand = new DelegateCommand<InstallationViewModel>(AddHazardLevel);
            AddIsolationConditionCommand = new DelegateCommand<InstallationViewModel>(AddIsolationCondition);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the new-isolation-condition dialog, reloads the whole list from the device service
        /// when an ID comes back, and selects the new entry on the given installation. When the
        /// dialog returns null, nothing is reloaded or changed.
        /// </summary>
        private void AddIsolationCondition(InstallationViewModel installation)
        {           
                                    
            int? id = IsolationConditionController.AddNewIsolationCondition(null);           
            if (installation == null) installation = new InstallationViewModel();
            if (id != null) {
                try
                {
                    
                    var model = RemoteObjects.Invoke((IDeviceUtils objDeviceUtils) => objDeviceUtils.GetIsolationConditions());

                    IsolationConditions = model.Select(obj => IsolationConditionViewModel.FromModel(obj)).ToList();
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    messageService.ShowError(ex.Message);
                }
                // The new entry is looked up by the returned ID in the freshly loaded list. If the
                // reload failed, the previously loaded list is searched instead.
                installation.IsolationCondition = IsolationConditions.First(x => x.IsolationConditionID == id);
            }           
            
        }

        /// <summary>
        /// Works like AddIsolationCondition, but for hazard levels: it opens the add dialog,
        /// reloads HazardLevels, and assigns the entry whose ID matches the returned one.
        /// </summary>
        private void AddHazardLevel(InstallationViewModel installation)
        {          
           
            
            int? id = HazardLevelController.AddNewHazardLevel(null);
            if (installation == null) installation = new InstallationViewModel();
            if (id != null) { 
                try
                {
                     var model = RemoteObjects.Invoke((IDeviceUtils objDeviceUtils) => objDeviceUtils.GetHazardLevels());

                     HazardLevels = model.Select(obj => HazardLevelViewModel.FromModel(obj)).ToList();
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    messageService.ShowError(ex.Message);
                }
                installation.HazardLevel = HazardLevels.First(x=> x.HazardLevelID == id);
            }
       }

        #endregion

        #region Commands

        public ICommand SearchCommand { get; private set; }
        public ICommand AddItemCommand { get; private set; }

        #endregion Commands

        #region Properties

        /// <summary>
        /// True while at least one Search is running; numTasks counts the Search calls currently
        /// between NotifyTaskStarted and NotifyTaskFinished.
        /// </summary>
        public bool IsProcessing
        {
            get { return numTasks != 0; }
        }

        public string SearchText
        {
            get
            {
                return searchText;
            }
            set
            {
                if (searchText != value)
                {
                    searchText = value;
                    OnPropertyChanged(() => SearchText);
                }
            }
        }

        public bool HasBackflow
        {
            get { return hasBackflow; }
            private set
            {
                if (hasBackflow != value)
                {
                    hasBackflow = value;
                    OnPropertyChanged(() => HasBackflow);
                }
            }
        }

        /// <summary>
        /// Computed from the current IncomingReads, so SetIncomingItem raises its change
        /// notification by hand after replacing that collection.
        /// </summary>
        public bool HasRegisters { get { return ViewModel.IncomingReads.Any(); } }

        public IEnumerable<HazardLevelViewModel> HazardLevels {
            get
            {
                return hazardLevels;
            }
            private set
            {
                if (hazardLevels != value)
                {
                    hazardLevels = value;
                    OnPropertyChanged(() => HazardLevels);
                }
            }
        }

        public IEnumerable<IsolationConditionViewModel> IsolationConditions {
            get
            {
                return isolationConditions;
            }
            private set
            {
                if (isolationConditions != value)
                {
                    isolationConditions = value;
                    OnPropertyChanged(() => IsolationConditions);
                }
            }
        }

        public IList<InventoryLocationViewModel> InventoryLocations
        {
            get
            {
                return inventoryLocations;
            }
            private set
            {
                if (inventoryLocations != value)
                {
                    inventoryLocations = value;
                    OnPropertyChanged(() => InventoryLocations);
                }
            }
        }

        #endregion

        #region IDataErrorInfo

        /// <summary>
        /// Reports no object-level error; all validation happens per property in the indexer below.
        /// </summary>
        public string Error
        {
            get { return null; }
        }


        #endregion IDataErrorInfo

        #region IDataErrorInfo

        /// <summary>
        /// Only "SearchText" is validated, and each call makes a remote CheckSerialNumberUsed
        /// request for the current text and company. A null result, an empty result or "Available"
        /// counts as free. Any other result, such as "Installed", produces an error message that
        /// names that disposition and clears isNotUsedSerialNumber, which disables AddItem and
        /// persisting.
        /// </summary>
        public string this[string name]
        {
            get
            {
                string result = null;
                if (name == "SearchText")
                {                    
                    // The flag is reset to true before the check, so a later free serial number
                    // re-enables the commands after an earlier failure.
                    isNotUsedSerialNumber = true;
                    var strValidate = RemoteObjects.Invoke((IInventory objInventoryService) => objInventoryService.CheckSerialNumberUsed(SearchText, NORDABEXInit.CompanyID));
                    if (strValidate != null && strValidate != "" && strValidate != "Available")
                    {
                        isNotUsedSerialNumber = false;
                        result = "Serial number " + SearchText + " already exists and its disposition is " + strValidate + ". Please choose another serial number or change the disposition";                        

                    }
                }
                return result;
            }
        }

        #endregion IDataErrorInfo

        #region Overrides

        /// <summary>
        /// Sends the converted view model to the service in one call. A FacadeException is shown to
        /// the user and reported as failure by returning false.
        /// </summary>
        protected override bool PersistCore()
        {
            try
            {
                RemoteObjects.Invoke((IInventory objInventoryDevice) => objInventoryDevice.InstallItem(ViewModel.ToModel()));
                return true;
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                messageService.ShowError(ex.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            return true;
        }        

        public override bool Initialize()
        {
            // Load runs with validation turned off; SetIncomingItem copies ValidationEnabled onto
            // each new read view model.
            ValidationEnabled = false;
            Load();
            return true;
        }

        /// <summary>
        /// Saving needs the base checks, a valid view model, every register read valid, and a free
        /// serial number. All() is true on an empty list, so an item without registers does not
        /// block saving.
        /// </summary>
        protected override bool CanPersist()
        {
            return base.CanPersist()
                && ViewModel.IsValid
                && ViewModel.IncomingReads.All(x => x.IsValid) && isNotUsedSerialNumber;
        }
        #endregion Overrides

        
        private bool CanAddItem()
        {
            return isNotUsedSerialNumber;
        }

        #region Static Methods

        /// <summary>
        /// Builds the window and controller and wires them together. Initialize runs before
        /// ShowDialog so the lookup lists are loaded before the modal window appears. No outgoing
        /// item ID is passed, so it stays null.
        /// </summary>
        public static void ShowNewInstallation(IWin32Window owner, int locationID, int? inventoryLocationID)
        {
            var view = new InstallItemWindow();
            UmsMessageService messageService = new UmsMessageService(view);
            UmsErrorService errorService = new UmsErrorService(null);
            var controller = new InstallItemController(view.View, messageService, errorService, locationID, inventoryLocationID);
            view.DataContext = controller;
            view.OwnerForm = owner;
            controller.Initialize();
            view.ShowDialog();
        }

        #endregion

        #region Search

        private bool CanSearch()
        {
            return true;
        }

        private void SearchAsync()
        {
            ThreadingHelper.QueueWork(Search);
        }

        /// <summary>
        /// NotifyTaskStarted sits inside the try so the finally block always balances it with
        /// NotifyTaskFinished. A FacadeException returns early and leaves the current item
        /// untouched. A null result from the dialog, whether no selection or a failed fetch, still
        /// reaches SetIncomingItem and clears the item.
        /// </summary>
        private void Search()
        {
            InventoryItem item = null;
            try
            {
                NotifyTaskStarted();
                item = AskUserForInventoryItem();                
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                messageService.ShowError(ex.Message);
                return;
            }
            finally
            {
                NotifyTaskFinished();
            }

            SetIncomingItem(item);
        }

        /// <summary>
        /// A null item clears the incoming ID, the item list and the reads, but HasBackflow keeps
        /// its previous value. A non-null item copies its ID and serial number. It then builds one
        /// SimpleReadViewModel for each meter register found on the item or any of its descendants.
        /// For example, a meter with two registers whose child has one gives three reads.
        /// </summary>
        private void SetIncomingItem(InventoryItem item)
        {
            if (item == null)
            {
                ViewModel.IncomingItemID = null;
                ViewModel.IncomingItems = null;
                ViewModel.IncomingReads = new DeepObservableCollection<SimpleReadViewModel>();
            }
            else
            {
                ViewModel.IncomingItemID = item.InventoryItemID;
                // Assigning SearchText raises its change notification whenever the serial number
                // differs from the current text.
                SearchText = item.SerialNo;
                ViewModel.IncomingItems = item.SelfAndDescendants();
                ViewModel.IncomingReads = new DeepObservableCollection<SimpleReadViewModel>();

                // Backflow is flagged if any item in the tree, not only the root, has a backflow
                // item type.
                HasBackflow = ViewModel.IncomingItems.Any(x => x.InventoryItemType.IsBackflow);
                foreach (var register in item.SelfAndDescendants().SelectMany(x => x.InventoryItemMeterRegisters))
                {
                    var read = new SimpleReadViewModel()
                    {
                        IsDataAnnotationValidationEnabled = ValidationEnabled,
                        RegisterID = register.InventoryItemMeterRegisterID,
                        SerialNumber = register.InventoryItem.SerialNo,
                        ReadMeasurementType = register.InventoryMeterModelRegister.ReadMeasurementType.Description,
                        NumDials = register.InventoryMeterModelRegister.Dials,
                        NumDecimals = register.InventoryMeterModelRegister.Decimals,
                    };
                    ViewModel.IncomingReads.Add(read);
                }
            }
            OnPropertyChanged(() => HasRegisters);
        }

        /// <summary>
        /// Opens the inventory search dialog, prefilled with SearchText when it is set, and waits
        /// for it through ThreadingHelper.SyncInvoke. Only the first result row's "MeterID" column
        /// is used to fetch the full item from the inventory service. It returns null when there
        /// are no rows or the fetch fails.
        /// </summary>
        private InventoryItem AskUserForInventoryItem()
        {
            Search searchForm = new Search()
            {
                SearchValue = "Inventory",
                SearchType = 13,
                StartPosition = FormStartPosition.CenterParent,
                SearchChildInventoryItems = false
            };

            if (SearchText != null)
            {
                searchForm.FilterBy = SearchText;
            }

            var dialogResult = ThreadingHelper.SyncInvoke(() => searchForm.ShowDialog());

            if (searchForm.SearchResult != null && searchForm.SearchResult.Rows.Count > 0)
            {
                int inventoryItemID = (int)searchForm.SearchResult.Rows[0]["MeterID"];
                try {
                    return RemoteObjects.Invoke((IInventory objInventoryService) => objInventoryService.GetInventoryItem(inventoryItemID));
                }
                catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
                {
                    messageService.ShowError(ex.Message);
                    return null;
                }
            }
            
            return null;    
        }

        /// <summary>
        /// Loads the three lookup lists in order inside one DeferUpdate block. A FacadeException
        /// stops the remaining loads, while lists already assigned stay in place, and the error is
        /// shown to the user.
        /// </summary>
        private void Load() {
            try
            {
                using (ViewModel.DeferUpdate())
                {
                    
                    var models = RemoteObjects.Invoke((IDeviceUtils objDeviceUtils) => objDeviceUtils.GetHazardLevels());
                    
                    HazardLevels = models.Select(obj => HazardLevelViewModel.FromModel(obj)).ToList();
                    
                    var modelsIC = RemoteObjects.Invoke((IDeviceUtils objDeviceUtils) => objDeviceUtils.GetIsolationConditions());
                    
                    IsolationConditions = modelsIC.Select(obj => IsolationConditionViewModel.FromModel(obj)).ToList();
                    InventoryLocations =
                        RemoteObjects.Invoke((IInventory i) => i.ListInventoryLocations(ViewModel.LocationID))
                                     .Select(il => InventoryLocationViewModel.FromModel(il))
                                     .ToList();

                    // Gives each location with a blank note a numbered label in list order, and
                    // named locations do not use up a number. For example, the notes blank,
                    // "Yard", blank become "Inventory Location #1", "Yard", "Inventory Location
                    // #2".
                    int count = 0;
                    foreach (var loc in InventoryLocations.Where(x => string.IsNullOrWhiteSpace(x.Note)))
                    {
                        loc.Note = "Inventory Location #" + ++count;
                    }
                    // Appended last, this entry with a null ID lets the user choose to install
                    // into a new inventory location rather than an existing one.
                    InventoryLocations.Add(new InventoryLocationViewModel()
                    {
                        InventoryLocationID = null,
                        Note = "Install into a new inventory location"
                    });
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
        }

        #endregion Search

        #region Add Item
        
        private void NotifyTaskStarted()
        {
            // Interlocked keeps the counter consistent if Search runs on more than one thread. The
            // notification lets bindings re-read IsProcessing.
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }

        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }

        /// <summary>
        /// Runs the mass-add wizard with quantity locked at 1, and on OK uses the first created
        /// item as the incoming item. Both the wizard view model and its form are disposed when the
        /// block ends.
        /// </summary>
        private void AddItem()
        {
            try
            {
                using (var wizardViewModel = new MassAddInventoryItemWizard())
                using (MassAddInventoryItemWizardForm wizardForm = new MassAddInventoryItemWizardForm())
                {
                    wizardViewModel.AllowQuantityChange = false;
                    wizardViewModel.Quantity = 1;
                    wizardForm.ViewModel = wizardViewModel;
                    if (wizardForm.ShowDialog() == DialogResult.OK)
                    {
                        var item = wizardViewModel.InventoryItems.First();
                        SetIncomingItem(item);
                    }
                }
            }
            catch (NORDABEX.UMS.ExceptionManager.FacadeException ex)
            {
                messageService.ShowError(ex.Message);
            }
        }        
        #endregion Add Item

        #region Fields

        private IUmsMessageService messageService;
        private string searchText;
        private bool hasBackflow = false;
        /// <summary>
        /// Stored from the constructor but not read by any code in this class.
        /// </summary>
        private int? outgoingItemID;
        private IEnumerable<HazardLevelViewModel> hazardLevels;
        private IEnumerable<IsolationConditionViewModel> isolationConditions;
        /// <summary>
        /// Changed only through Interlocked in NotifyTaskStarted and NotifyTaskFinished;
        /// IsProcessing reads it.
        /// </summary>
        private int numTasks = 0;
        /// <summary>
        /// Starts false, so AddItem and saving stay disabled until the indexer has checked
        /// SearchText and found it free.
        /// </summary>
        private bool isNotUsedSerialNumber = false;
        private IList<InventoryLocationViewModel> inventoryLocations;

        #endregion Fields

        /// <summary>
        /// Both commands take the installation the new lookup entry should be assigned to.
        /// </summary>
        public DelegateCommand<InstallationViewModel> AddHazardLevelCommand { get; private set; }
        public DelegateCommand<InstallationViewModel> AddIsolationConditionCommand { get; private set; }
    }
}
