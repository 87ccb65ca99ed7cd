/*
 * Runs the edit dialog for one inventory model. ShowInventoryModel builds the window, makes the
 * controller its data context and calls Initialize before the window opens. Initialize loads the
 * lookup lists from the remote inventory service, and Load then fetches the model and its
 * custom-field links, or starts a blank model when there is no id. PersistCore sends the edited
 * model back, keeps the returned id and swaps in the saved copy. That id is what
 * ShowInventoryModel returns when the dialog closes with true. Commands edit meter registers or
 * open sub-dialogs that create lookup entries, then reload the matching list; service
 * FacadeExceptions become error messages.
 */
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    /// <summary>
    /// Persist controller over InventoryModelViewModel; the base class calls CanPersist,
    /// PersistCore and RefreshCore.
    /// </summary>
    public class InventoryModelController : UmsPersistController<InventoryModelViewModel>
    {
        #region Fields

        /// <summary>
        /// Null while the model is new. PersistCore sets it, Load reads it to choose fetch or
        /// blank, and ShowInventoryModel returns it.
        /// </summary>
        int? inventoryModelID;
        /// <summary>
        /// Backing field for SelectedRegister, the register that the delete, measurement-type and
        /// register meter-size commands act on.
        /// </summary>
        InventoryMeterModelRegisterViewModel selectedRegister;

        #endregion

        #region Constructors

        /// <summary>
        /// The id is only stored here; nothing is fetched until Initialize runs.
        /// </summary>
        public InventoryModelController(FWK.UI.Views.IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, int? inventoryModelID)
            : base(view, messageService, errorService)
        {
            this.inventoryModelID = inventoryModelID;
            // Only the two register commands have a can-execute check, and both read
            // ViewModel.IsNew. The other commands can always run.
            AddRegisterCommand = new DelegateCommand(AddRegister, CanAddRegister);
            DeleteRegisterCommand = new DelegateCommand(DeleteRegister, CanDeleteRegister);
            AddManufacturerCommand = new DelegateCommand(AddManufacturer);
            AddReadMeasurementTypeCommand = new DelegateCommand(AddReadMeasurementType);
            AddMeasureUnitCommand = new DelegateCommand(AddMeasureUnit);
            // Takes a string command parameter from the view; AddMeterSize uses it to decide which
            // object receives the new size.
            AddMeterSizeCommand = new DelegateCommand<string>(AddMeterSize);
        }

        #endregion

        #region Public Properties

        public ICommand AddRegisterCommand { get; private set; }
        public ICommand EditRegisterCommand { get; private set; }
        public ICommand DeleteRegisterCommand { get; private set; }
        public ICommand AddManufacturerCommand { get; private set; }
        public ICommand AddReadMeasurementTypeCommand { get; private set; }
        public ICommand AddMeasureUnitCommand { get; private set; }
        public ICommand AddMeterSizeCommand { get; private set; }

        /// <summary>
        /// Lookup lists are filled once in Initialize, before the window is shown. Manufacturers,
        /// ReadMeasurementTypes, MeasureUnits and MeterSizes are reloaded later by their Add
        /// commands, which raise PropertyChanged.
        /// </summary>
        public IEnumerable<InventoryItemType> ItemTypes { get; private set; }
        public IEnumerable<Manufacturer> Manufacturers { get; private set; }
        public IEnumerable<ServiceTypeModel> ServiceTypes { get; private set; }
        public IEnumerable<AssemblyType> AssemblyTypes { get; private set; }
        public IEnumerable<MeterSize> MeterSizes { get; private set; }
        public IEnumerable<TestingSchedule> TestingSchedules { get; private set; }
        public IEnumerable<ReadMeasurementType> ReadMeasurementTypes { get; private set; }
        public IEnumerable<MeasureUnit> MeasureUnits { get; private set; }
        public IEnumerable<AdjustmentType> AdjustmentTypes { get; private set; }
        /// <summary>
        /// Created by Load. It stays null when the first fetch of an existing model fails.
        /// </summary>
        public EditCustomFieldsViewModel EditCustomFieldsViewModel { get; private set; }

        /// <summary>
        /// Raises PropertyChanged only when a different reference is assigned.
        /// </summary>
        public InventoryMeterModelRegisterViewModel SelectedRegister
        {
            get { return selectedRegister; }
            set
            {
                if (selectedRegister != value)
                {
                    selectedRegister = value;
                    OnPropertyChanged(() => SelectedRegister);
                }
            }
        }

        #endregion

        #region Protected Methods

        protected override bool CanPersist()
        {
            // Saving also requires the custom-field editor to be valid. This dereferences
            // EditCustomFieldsViewModel, so it relies on Load having created it.
            return base.CanPersist() && EditCustomFieldsViewModel.IsValid;
        }

        /// <summary>
        /// Builds the model from the view model, replaces its custom fields with the models behind
        /// the editor's links, and saves them under the current user id. Returns false after
        /// showing the message when the service throws.
        /// </summary>
        protected override bool PersistCore()
        {
            try
            {
                var model = ViewModel.ToModel();
                
                model.CustomFields = (from x in EditCustomFieldsViewModel.Links select x.Model).ToModelCollection();
                
                var savedModel = RemoteObjects.Invoke<Interfaces.IInventory, InventoryModel>(
                    objInventory => objInventory.SaveInventoryModel(model, AccessManager.UserIDNo));

                // Keeping the new id means a later RefreshCore fetches the saved record instead of
                // starting a blank one. It is also the value ShowInventoryModel hands back.
                inventoryModelID = savedModel.InventoryModelID;
                // The server copy replaces the edited view model. The custom-field change handler
                // reads the ViewModel property at event time, so it flags this new instance.
                ViewModel = InventoryModelViewModel.FromModel(savedModel);
                ViewModel.ResetHasChanges();
                
                return true;
            }
            catch (FacadeException exception)
            {
                string message = ErrorService.GetErrorMessage(exception);
                MessageService.ShowError(message);
                
                return false;
            }
        }

        /// <summary>
        /// Reloads from the server and discards unsaved edits. Load shows its own errors, so this
        /// always reports true.
        /// </summary>
        protected override bool RefreshCore()
        {
            Load();
            return true;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The lists load first because the item-type matching below looks in ItemTypes. Some lists
        /// are filtered by company id and others are not. A FacadeException from any list call
        /// stops initialization, shows a message and returns false, so the dialog never opens.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                // Load list of values
                ItemTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<InventoryItemType>>(
                    objInventory => objInventory.ListInventoryItemTypes(AccessManager.CompanyID));
                Manufacturers = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<Manufacturer>>(
                    objInventory => objInventory.ListManufacturers(AccessManager.CompanyID));
                ServiceTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<ServiceTypeModel>>(
                    objInventory => objInventory.ListServiceTypes());
                AssemblyTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<AssemblyType>>(
                    objInventory => objInventory.ListAssemblyTypes());
                MeterSizes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<MeterSize>>(
                    objInventory => objInventory.ListMeterSizes(AccessManager.CompanyID));
                TestingSchedules = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<TestingSchedule>>(
                    objInventory => objInventory.ListTestingSchedules());
                ReadMeasurementTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<ReadMeasurementType>>(
                    objInventory => objInventory.ListReadMeasurementTypes(AccessManager.CompanyID));
                MeasureUnits = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<MeasureUnit>>(
                    objInventory => objInventory.ListMeasureUnits());
                AdjustmentTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<AdjustmentType>>(
                    objInventory => objInventory.ListAdjustmentTypes());
                    
                // Initialize data
                Load();
                // A failed first fetch has already shown its error and left no view model.
                if (ViewModel == null)
                    return false;
                
                // Assign list of values
                if (ViewModel.InventoryItemType != null)
                    ViewModel.InventoryItemType = ItemTypes.FirstOrDefault(x => x.InventoryItemTypeID == ViewModel.InventoryItemType.InventoryItemTypeID);
                // Runs after the item type was swapped for the matching instance from ItemTypes; a
                // model with no item type, or one whose id is not in that list, leaves
                // InventoryItemType null here and no testing view model is created.
                if (ViewModel.InventoryModelTesting == null && ViewModel.InventoryItemType != null && ViewModel.InventoryItemType.AllowsTesting)
                    ViewModel.InventoryModelTesting = new InventoryModelTestingViewModel();
                
                // Reset change flag
                ViewModel.ResetHasChanges();
                
                // The change flag was reset after the item-type swap and the testing default, so
                // those assignments do not count as user edits.
                return true;
            }
            catch (FacadeException exception)
            {
                string message = ErrorService.GetErrorMessage(exception);
                MessageService.ShowError(message);
                
                return false;
            }
        }

        #endregion

        #region Private Methods
        
        /// <summary>
        /// Fetches the model when an id is known; otherwise it creates an empty view model and a
        /// custom-field editor with no id. A failed fetch is caught here and leaves ViewModel and
        /// EditCustomFieldsViewModel as they were, which is null on the first call.
        /// </summary>
        private void Load()
        {
            if (inventoryModelID != null)
            {
                try
                {
                    var model = RemoteObjects.Invoke<Interfaces.IInventory, InventoryModel>(
                        objInventory => objInventory.GetInventoryModel(inventoryModelID.Value));
                    // Change tracking is reset straight away, so the defaults applied below do not
                    // mark the model as edited.
                    ViewModel = InventoryModelViewModel.FromModel(model);
                    ViewModel.ResetHasChanges();
                    
                    // HasMeter guards the access to InventoryMeterModel. FirstOrDefault leaves no
                    // selection when the meter has no registers.
                    if (ViewModel.HasMeter)
                        SelectedRegister = ViewModel.InventoryMeterModel.InventoryMeterModelRegisters.FirstOrDefault();
                    
                    // Set default value if missing
                    if ((int?)ViewModel.InventoryModelTesting?.TestMonths <= 0) ViewModel.InventoryModelTesting.TestMonths = 1;
                    // The lifted comparison is false when the part is null, so nothing is assigned
                    // then. For example, TestMonths 0 becomes 1, and a missing backflow model is
                    // skipped.
                    if ((int?)ViewModel.InventoryBackflowModel?.TestMonths <= 0) ViewModel.InventoryBackflowModel.TestMonths = 1;
                    
                    // Create edit custom fields view model
                    EditCustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.InventoryModel, inventoryModelID, false, null);
                    // Wraps each custom-field model from the fetched record in a link view model.
                    // They go into a DeepObservableCollection, whose ItemChanged event marks the
                    // model as changed.
                    var customFields = from x in model.CustomFields select new CustomFieldLinkViewModel(x);
                    EditCustomFieldsViewModel.Links = new DeepObservableCollection<CustomFieldLinkViewModel>(customFields);
                }
                catch (FacadeException exception)
                {
                    string message = ErrorService.GetErrorMessage(exception);
                    MessageService.ShowError(message);
                }
            }
            else
            {
                // A new model starts empty. The editor gets a null id and true, where an existing
                // record gets its id and false.
                ViewModel = new InventoryModelViewModel();
                EditCustomFieldsViewModel = new EditCustomFieldsViewModel(CustomFieldTableType.InventoryModel, null, true, null);
            }

            // Register change events
            if (EditCustomFieldsViewModel != null)
                EditCustomFieldsViewModel.Links.ItemChanged += (x, y) => ViewModel.SetHasChanges();
        }

        /// <summary>
        /// Returns the saved id, or null when the dialog is cancelled or fails to initialize.
        /// </summary>
        public static int? AddNewInventoryModel(IWin32Window owner)
        {
            return ShowInventoryModel(owner);
        }

        /// <summary>
        /// Same as AddNewInventoryModel, but starts from an existing record.
        /// </summary>
        public static int? EditInventoryModel(IWin32Window owner, int inventoryModelID)
        {
            return ShowInventoryModel(owner, inventoryModelID);
        }

        /// <summary>
        /// One view, message service, error service and controller are built for each call, and the
        /// controller is used as the window's DataContext.
        /// </summary>
        public static int? ShowInventoryModel(IWin32Window owner, int? inventoryModelID = null)
        {
            var view = new InventoryModelWindow();
            var messageService = new UmsMessageService(view);
            // The cast picks the constructor overload that takes a Form; no form is passed.
            var errorService = new UmsErrorService((Form)null);
            var controller = new InventoryModelController(view.View, messageService, errorService, inventoryModelID);
            view.DataContext = controller;
            view.OwnerForm = owner;
            // If initialization fails the error is already shown and the dialog does not open.
            if (!controller.Initialize())
                return null;
            
            // ShowDialog returns a nullable bool, so only an explicit true returns the id. For a
            // new model that id comes from PersistCore.
            return view.ShowDialog() == true ? controller.inventoryModelID : null;
        }

        /// <summary>
        /// Appends an empty register to the meter's list and selects it, so the register fields
        /// bind to it at once. This requires InventoryMeterModel to be non-null.
        /// </summary>
        private void AddRegister()
        {
            var register = new InventoryMeterModelRegisterViewModel();

            ViewModel.InventoryMeterModel.InventoryMeterModelRegisters.Add(register);
            SelectedRegister = register;
        }

        private bool CanAddRegister()
        {
            // Registers can be added only while the model has not been saved.
            return ViewModel.IsNew;
        }

        /// <summary>
        /// A register with id 0 has never been saved and is only removed from the list. A saved
        /// register is deleted on the server at once, before the model itself is saved. If that
        /// call throws, the removal below is skipped and the register stays listed.
        /// </summary>
        private void DeleteRegister()
        {
            try
            {
                if (SelectedRegister == null)
                    return;

                var registerToDelete = SelectedRegister.ToModel();

                if (registerToDelete.InventoryMeterModelRegisterID != 0)
                {
                    RemoteObjects.Invoke<Interfaces.IInventory>(
                        objInventory => { objInventory.DeleteInventoryMeterModelRegister(registerToDelete); });
                }

                ViewModel.InventoryMeterModel.InventoryMeterModelRegisters.Remove(SelectedRegister);
            }
            catch (FacadeException exception)
            {
                string message = ErrorService.GetErrorMessage(exception);
                MessageService.ShowError(message);
            }
        }

        private bool CanDeleteRegister()
        {
            // Uses the same IsNew rule as CanAddRegister.
            return ViewModel.IsNew;
        }
        
        /// <summary>
        /// Opens the manufacturer dialog, using the view's presenter as owner, or null when the
        /// presenter is not a window. A null id means nothing was created. Otherwise the list is
        /// reloaded and the model is pointed at the new entry, matched by id.
        /// </summary>
        private void AddManufacturer()
        {
            var owner = View.Presenter as IWin32Window;
            int? id = ManufacturerController.AddNewManufacturer(owner);
            
            if (id != null)
            {
                try
                {
                    Manufacturers = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<Manufacturer>>(
                        objInventory => objInventory.ListManufacturers(AccessManager.CompanyID));
                    // Uses the instance from the reloaded list, so the selected item is one of the
                    // bound items.
                    ViewModel.Manufacturer = Manufacturers.First(x => x.ManufacturerID == id.Value);
                    OnPropertyChanged(() => Manufacturers);
                }
                catch (FacadeException exception)
                {
                    string message = ErrorService.GetErrorMessage(exception);
                    MessageService.ShowError(message);
                }
            }
        }
        
        /// <summary>
        /// Same flow as AddManufacturer. The new type is assigned only when a register is selected,
        /// and the list is refreshed either way.
        /// </summary>
        private void AddReadMeasurementType()
        {
            var owner = View.Presenter as IWin32Window;
            int? id = ReadMeasurementTypeController.AddNewReadMeasurementType(owner);
            
            if (id != null)
            {
                try
                {
                    ReadMeasurementTypes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<ReadMeasurementType>>(
                        objInventory => objInventory.ListReadMeasurementTypes(AccessManager.CompanyID));
                    if (SelectedRegister != null)
                        SelectedRegister.ReadMeasurementType = ReadMeasurementTypes.First(x => x.ReadMeasurementTypeID == id.Value);
                    OnPropertyChanged(() => ReadMeasurementTypes);
                }
                catch (FacadeException exception)
                {
                    string message = ErrorService.GetErrorMessage(exception);
                    MessageService.ShowError(message);
                }
            }
        }
        
        private void AddMeasureUnit()
        {
            // The unit-of-measure admin form returns no id, so the list is always reloaded
            // afterwards and nothing is selected.
            WPFs.Execute(new AdminFormMenuDelegateCommand<EditUnitOfMeasure>(UMSActivity.EditUnitOfMeasure, ShowWindowStyle.Dialog));
            
            try
            {
                MeasureUnits = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<MeasureUnit>>(
                    objInventory => objInventory.ListMeasureUnits());
                OnPropertyChanged(() => MeasureUnits);
            }
            catch (FacadeException exception)
            {
                string message = ErrorService.GetErrorMessage(exception);
                MessageService.ShowError(message);
            }
        }
        
        /// <summary>
        /// Reloads meter sizes after a new one is created. The context decides where the new size
        /// goes: "Backflow" sets the backflow model's size, and "Register" sets the selected
        /// register's size when one is selected. Any other value only refreshes the list.
        /// </summary>
        private void AddMeterSize(string context)
        {
            var owner = View.Presenter as IWin32Window;
            int? id = MeterSizeController.AddNewMeterSize(owner);
            
            if (id != null)
            {
                try
                {
                    MeterSizes = RemoteObjects.Invoke<Interfaces.IInventory, ModelCollection<MeterSize>>(
                        objInventory => objInventory.ListMeterSizes(AccessManager.CompanyID));
                    OnPropertyChanged(() => MeterSizes);
                    
                    if (context == "Backflow")
                        ViewModel.InventoryBackflowModel.MeterSize = MeterSizes.First(x => x.MeterSizeID == id.Value);
                    else if(context == "Register" && SelectedRegister != null)
                        SelectedRegister.MeterSize = MeterSizes.First(x => x.MeterSizeID == id.Value);
                }
                catch (FacadeException exception)
                {
                    string message = ErrorService.GetErrorMessage(exception);
                    MessageService.ShowError(message);
                }
            }
        }

        #endregion
    }
}
