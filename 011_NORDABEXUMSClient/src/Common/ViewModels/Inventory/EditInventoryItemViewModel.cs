using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Admin;
using System;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.Collections.ObjectModel;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers.Common;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using System.Windows.Data;
using NORDABEX.UMS.Client.Services;
using System.Windows.Forms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.Controllers.Inventory;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using DispositionName = NORDABEX.UMS.Shared.Models.DispositionType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Inventory
{
    public class EditInventoryItemViewModel : FormViewModelBase
    {
        #region Construct/Destruct

        public EditInventoryItemViewModel(InventoryItem inventoryItem)
        {
            // PrepareModel changes the passed item itself. It adds an empty backflow record, an
            // empty transmitter record and an empty register collection where they are missing,
            // and points each register back at the item. It must run before
            // InitializeChildViewModels, which enumerates the registers, and before any setter
            // that reaches into the backflow or transmitter record. The assignment below keeps
            // that same instance.
            this.inventoryItem = PrepareModel(inventoryItem);

            this.inventoryItem = inventoryItem;

            // Builds the register, note and custom field collections and the UDC and history view
            // models from the item. Load must come after this because it subscribes to the
            // CollectionChanged event of Notes.
            InitializeChildViewModels();

            SaveCommand = new DelegateCommand(Save, CanSave);
            OkCommand = new DelegateCommand(Ok, CanOk);
            CancelCommand = new DelegateCommand(Cancel);
            AddNoteCommand = new DelegateCommand(AddNote);
            EditNoteCommand = new DelegateCommand(EditNote, CanEditNote);
            DeleteNoteCommand = new DelegateCommand(DeleteNote, CanDeleteNote);
            ModifyInventoryItemCommand = new DelegateCommand(ModifyInventoryItem, CanModifyInventoryItem);

            // Created before Load so that HasChanges and Save always find a list to read.
            notesToDelete = new List<InventoryItemNote>();

            // Load makes several remote calls, and any exception from them propagates out of the
            // constructor.
            Load();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Saves the changes to the inventory item.
        /// </summary>
        public ICommand SaveCommand { get; private set; }
        /// <summary>
        /// Save the changes and close the dialog
        /// </summary>
        public ICommand OkCommand { get; private set; }
        /// <summary>
        /// Close the Inventory Item Edit form.
        /// </summary>
        public ICommand CancelCommand { get; private set; }
        /// <summary>
        /// Added a note to the selected inventory item.
        /// </summary>
        public ICommand AddNoteCommand { get; private set; }
        /// <summary>
        /// Edits the text of the selected note.
        /// </summary>
        public ICommand EditNoteCommand { get; private set; }
        /// <summary>
        /// Deletes the selected note.
        /// </summary>
        public ICommand DeleteNoteCommand { get; private set; }
        /// <summary>
        /// A collection of the available read types.
        /// </summary>
        public IEnumerable<ReadType> ReadTypes { get; private set; }
        /// <summary>
        /// Gets the command that modifies the selected <see cref="InventoryItem"/>.
        /// </summary>
        public ICommand ModifyInventoryItemCommand { get; private set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised after the item has been replaced through the modify dialog, so the owner can
        /// refresh its own data.
        /// </summary>
        public delegate void ReloadRequestedEventHandler();

        public event ReloadRequestedEventHandler ReloadRequested;

        #endregion

        #region public properties

        /// <summary>
        /// Gets or sets the inventory item for which to edit basic data.
        /// </summary>
        public InventoryItem InventoryItem
        {
            get { return inventoryItem; }
            private set
            {
                inventoryItem = value;
                // Swapping the whole item changes every value derived from it, so the dependent
                // bindings are notified together.
                OnPropertyChanged(() => InventoryItem);
                OnPropertyChanged(() => InventoryModel);
                OnPropertyChanged(() => CurrentDisposition);
                OnPropertyChanged(() => InventoryItemType);
            }
        }
        /// <summary>
        /// Gets or sets the list of available inventory item types.
        /// </summary>
        public IEnumerable<InventoryItemType> InventoryItemTypes
        {
            get { return inventoryItemTypes; }
            set
            {
                if (inventoryItemTypes != value)
                {
                    // Replacing the type list raises a notification for every property, grouped
                    // into one deferred update.
                    using (DeferUpdate())
                    {
                        OnPropertyChanging(() => InventoryItemTypes);
                        inventoryItemTypes = value;
                        NotifyAllPropertiesChanged();
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the notes for the inventory item.
        /// </summary>
        public DeepObservableCollection<InventoryItemNoteViewModel> Notes
        {
            get { return notes; }
            set
            {
                if (notes != value)
                {
                    OnPropertyChanging(() => Notes);
                    notes = value;
                    OnPropertyChanged(() => Notes, IgnoreHasChanges: false);
                }
            }
        }

        /// <summary>
        /// Gets or sets the registers for the inventory item.
        /// </summary>
        public DeepObservableCollection<InventoryItemMeterRegisterViewModel> Registers
        {
            get { return registers; }
            set
            {
                if (registers != value)
                {
                    OnPropertyChanging(() => Registers);
                    registers = value;
                    OnPropertyChanged(() => Registers);
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected register in the meter register list panel.
        /// </summary>
        public InventoryItemMeterRegisterViewModel SelectedRegister
        {
            get { return selectedRegister; }
            set
            {
                if (selectedRegister != value)
                {
                    OnPropertyChanging(() => SelectedRegister);
                    selectedRegister = value;
                    // The notification is deferred so that command states tied to the selected
                    // register, such as CanSave, are re-evaluated together.
                    using (DeferUpdate())
                    {
                        OnPropertyChanged(() => SelectedRegister);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the currently selected note in the SelectedNote list.
        /// </summary>
        public InventoryItemNoteViewModel SelectedNote
        {
            get { return selectedNote; }
            set
            {
                if (selectedNote != value)
                {
                    // No change notification is raised here; the command predicates read the field
                    // directly.
                    selectedNote = value;
                }
            }
        }
        /// <summary>
        /// Gets a collection of inventory models filtered for the current selected inventory item item type.
        /// </summary>
        public ListCollectionView InventoryModels
        {
            // A new filtered view is built on every read. The filter checks the current item type
            // when it runs, so raising a change for this property is what makes the list follow a
            // newly chosen type. Models are grouped by manufacturer description.
            get { return new ListCollectionView(inventoryModels) { GroupDescriptions = { new PropertyGroupDescription("Manufacturer.ManufacturerDesc") }, Filter = ModelFilter }; }
        }
        /// <summary>
        /// Gets or sets the available dispositions.
        /// </summary>
        public IEnumerable<Disposition> Dispositions
        {
            get { return dispositions; }
            set
            {
                if (dispositions != value)
                {
                    using (DeferUpdate())
                    {
                        OnPropertyChanging(() => Dispositions);
                        dispositions = value;
                        OnPropertyChanged(() => Dispositions);
                    }
                }
            }
        }

        #region Inventory Item properties
        /// <summary>
        /// Gets or sets the Inventory Item Type for the selected inventory item.
        /// </summary>
        [NordabexRequired("item type")]
        public InventoryItemType InventoryItemType
        {
            get { return inventoryItem.InventoryItemType; }
            set
            {
                if (inventoryItem.InventoryItemType != value)
                {
                    OnPropertyChanging(() => InventoryItemType);
                    inventoryItem.InventoryItemType = value;
                    OnPropertyChanged(() => InventoryItemType);
                    // The Has* flags are derived from the item type, so they are re-announced
                    // whenever the type changes.
                    OnPropertyChanged(() => HasMeter);
                    OnPropertyChanged(() => HasBackflow);
                    OnPropertyChanged(() => HasTransmitter);
                }
            }
        }
        /// <summary>
        /// Gets or sets the SerialNo for the selected inventory item.
        /// </summary>
        [NordabexRequired("serial no")]
        public string SerialNo
        {
            get { return inventoryItem.SerialNo; }
            set
            {
                //Warn that an empty string may not be saved as the Serial No.
                if (inventoryItem.SerialNo != value)
                {
                    // An empty value only triggers a warning and is still stored. ResetHasChanges
                    // runs before the assignment, and CanSave and CanOk block saving while the
                    // trimmed serial number is empty.
                    if (value == "")
                    {
                        MessageBox.Show("You may not save an empty Serial No.", "Edit Inventory Item", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResetHasChanges();
                    }
                    OnPropertyChanging(() => SerialNo);
                    inventoryItem.SerialNo = value;
                    OnPropertyChanged(() => SerialNo);
                }
            }
        }
        /// <summary>
        /// Gets or sets the InventoryModel for the selected inventory item.
        /// </summary>
        [NordabexRequired("inventory model")]
        public InventoryModel InventoryModel
        {
            get { return inventoryItem.InventoryModel; }
            set
            {
                if (inventoryItem.InventoryModel != value)
                {
                    OnPropertyChanging(() => InventoryModel);
                    inventoryItem.InventoryModel = value;
                    OnPropertyChanged(() => InventoryModel);
                }
            }
        }
        /// <summary>
        /// Gets or sets the DateReceived for the selected inventory item.
        /// </summary>
        [NordabexRequired("date received")]
        public DateTime DateReceived
        {
            get { return inventoryItem.DateReceived; }
            set
            {
                if (inventoryItem.DateReceived != value)
                {
                    OnPropertyChanging(() => DateReceived);
                    inventoryItem.DateReceived = value;
                    OnPropertyChanged(() => DateReceived);
                }
            }
        }
        /// <summary>
        /// Gets or sets the ManufacturerSerialNo for the selected inventory item.
        /// </summary>
        public string ManufacturerSerialNo
        {
            get { return inventoryItem.ManufacturerSerialNo; }
            set
            {
                if (inventoryItem.ManufacturerSerialNo != value)
                {
                    OnPropertyChanging(() => ManufacturerSerialNo);
                    inventoryItem.ManufacturerSerialNo = value;
                    OnPropertyChanged(() => ManufacturerSerialNo);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ManufacturerModelNo for the selected inventory item.
        /// </summary>
        public string ManufacturerModelNo
        {
            get { return manufacturerModelNo; }
            set { manufacturerModelNo = value; }
        }
        /// <summary>
        /// Gets a boolean value indicating whether the current inventory item has a model code.
        /// </summary>
        public bool HasManufacturerModelNo
        {
            // True only for a non-null value that is not blank after trimming.
            get { return ManufacturerModelNo != null && ManufacturerModelNo.Trim() != "" ? true : false; }
        }
        /// <summary>
        /// Gets the meter code of the selected InventoryModel.
        /// </summary>
        public string MeterCode
        {
            // This reads InventoryModel without a null check, so a model must always be set.
            get { return InventoryModel.InventoryMeterModel != null ? InventoryModel.InventoryMeterModel.MeterCode : ""; }
        }
        /// <summary>
        /// Gets a boolean value indicating whether the current model meter has a meter code.
        /// </summary>
        public bool HasMeterCode
        {
            get { return MeterCode != null && MeterCode.Trim() != "" ? true : false; }
        }
        /// <summary>
        /// Gets the meter Resolution of the selected InventoryModel.
        /// </summary>
        public string MeterResolution
        {
            get { return InventoryModel.InventoryMeterModel != null ? InventoryModel.InventoryMeterModel.Resolution : string.Empty; }
        }
        /// <summary>
        /// Gets a boolean value indicating whether the current model meter has a meter resolution.
        /// </summary>
        public bool HasMeterResolution
        {
            get { return MeterResolution != null && MeterResolution != string.Empty ? true : false; }
        }
        /// <summary>
        /// Gets or sets the CurrentDisposition for the selected inventory item.
        /// </summary>
        public Disposition CurrentDisposition
        {
            get { return inventoryItem.CurrentDisposition; }
            set
            {
                if (inventoryItem.CurrentDisposition != value)
                {
                    OnPropertyChanging(() => CurrentDisposition);
                    inventoryItem.CurrentDisposition = value;
                    OnPropertyChanged(() => CurrentDisposition);
                }
            }
        }
        /// <summary>
        /// Gets or sets the ParentInventoryItem for the selected inventory item.
        /// </summary>
        public InventoryItem ParentInventoryItem
        {
            get { return inventoryItem.ParentInventoryItem; }
            set
            {
                if (inventoryItem.ParentInventoryItem != value)
                {
                    OnPropertyChanging(() => ParentInventoryItem);
                    inventoryItem.ParentInventoryItem = value;
                    OnPropertyChanged(() => ParentInventoryItem);
                }
            }
        }
        /// <summary>
        /// Gets a value indicating whether this inventory item type is a backflow type.
        /// </summary>
        public bool HasBackflow
        {
            get { return inventoryItem.InventoryItemType != null && inventoryItem.InventoryItemType.IsBackflow; }
            set
            {
                // The setter writes the flag onto the shared item type object, not onto the item.
                if (inventoryItem.InventoryItemType.IsBackflow != value)
                {
                    OnPropertyChanging(() => HasBackflow);
                    inventoryItem.InventoryItemType.IsBackflow = value;
                    OnPropertyChanged(() => HasBackflow);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this inventory item type is a transmitter type.
        /// </summary>
        public bool HasTransmitter
        {
            get { return inventoryItem.InventoryItemType != null && inventoryItem.InventoryItemType.IsTransmitter; }
            set
            {
                if (inventoryItem.InventoryItemType.IsTransmitter != value)
                {
                    OnPropertyChanging(() => HasTransmitter);
                    inventoryItem.InventoryItemType.IsTransmitter = value;
                    OnPropertyChanged(() => HasTransmitter);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this inventory item type has a meter.
        /// </summary>
        public bool HasMeter
        {
            get { return inventoryItem.InventoryItemType != null && inventoryItem.InventoryItemType.IsMetered; }
            set
            {
                if (inventoryItem.InventoryItemType.IsMetered != value)
                {
                    OnPropertyChanging(() => HasMeter);
                    inventoryItem.InventoryItemType.IsMetered = value;
                    OnPropertyChanged(() => HasMeter);
                }
            }
        }
        /// <summary>
        /// Gets or sets the BackflowIsOverrideTestMonths for the selected inventory item.
        /// </summary>
        public bool BackflowIsOverrideTestMonths
        {
            get { return inventoryItem.InventoryItemBackflow != null && inventoryItem.InventoryItemBackflow.IsOverrideTestMonths; }
            set
            {
                if (inventoryItem.InventoryItemBackflow.IsOverrideTestMonths != value)
                {
                    OnPropertyChanging(() => BackflowIsOverrideTestMonths);
                    inventoryItem.InventoryItemBackflow.IsOverrideTestMonths = value;
                    OnPropertyChanged(() => BackflowIsOverrideTestMonths);
                }
            }
        }
        /// <summary>
        /// Gets or sets the BackflowTestMonths for the selected inventory item.
        /// </summary>
        [NordabexRange(1, 12, ControlEnumerations.ClientExceptionName.TimeInterval, "1 and 12")]
        public byte? BackflowTestMonths
        {
            get { return inventoryItem.InventoryItemBackflow == null ? (byte?)null : inventoryItem.InventoryItemBackflow.TestMonths; }
            set
            {
                // Both sides are cast to int? so that a null value and a byte value compare as
                // intended.
                if ((int?)inventoryItem.InventoryItemBackflow.TestMonths != (int?)value)
                {
                    OnPropertyChanging(() => BackflowTestMonths);
                    inventoryItem.InventoryItemBackflow.TestMonths = value;
                    OnPropertyChanged(() => BackflowTestMonths);
                }
            }
        }
        /// <summary>
        /// Gets or sets if the inventory item override's the model test months.
        /// </summary>
        public bool IsOverrideTestMonths
        {
            get { return inventoryItem != null && inventoryItem.IsOverrideTestMonths; }
            set
            {
                if (inventoryItem.IsOverrideTestMonths != value)
                {
                    OnPropertyChanging(() => IsOverrideTestMonths);
                    inventoryItem.IsOverrideTestMonths = value;
                    OnPropertyChanged(() => IsOverrideTestMonths);
                }
            }
        }
        /// <summary>
        /// Gets or sets the TestMonths for the selected inventory item.
        /// </summary>
        [NordabexRange(1, 12, ControlEnumerations.ClientExceptionName.TimeInterval, "1 and 12")]
        public byte? TestMonths
        {
            get { return inventoryItem == null ? (byte?)null : inventoryItem.TestMonths; }
            set
            {
                if ((int?)inventoryItem.TestMonths != (int?)value)
                {
                    OnPropertyChanging(() => TestMonths);
                    inventoryItem.TestMonths = value;
                    OnPropertyChanged(() => TestMonths);
                }
            }
        }
        /// <summary>
        /// Gets or sets the Transponder for the selected inventory item.
        /// </summary>
        [NordabexStringLength(12, ControlEnumerations.ClientExceptionName.InvalidDictionaryItemLength, "transponder", "12")]
        public string Transponder
        {
            // The transmitter record is created by PrepareModel, so the setter expects it to
            // exist. The getter still falls back to an empty string when it does not.
            get { return inventoryItem.InventoryItemTransmitter == null ? "" : inventoryItem.InventoryItemTransmitter.Transponder; }
            set
            {
                if (inventoryItem.InventoryItemTransmitter.Transponder != value)
                {
                    OnPropertyChanging(() => Transponder);
                    inventoryItem.InventoryItemTransmitter.Transponder = value;
                    OnPropertyChanged(() => Transponder);
                }
            }
        }
        /// <summary>
        /// Gets or sets the Frequency for the selected inventory item.
        /// </summary>
        [NordabexRange(-100000, 1000000, ControlEnumerations.ClientExceptionName.TransmitterFrequencyInvalid, "Transmitter", "negative one hundred thousand and positive one million")]
        public decimal Frequency
        {
            // When there is no transmitter record, the getter returns 0.
            get { return inventoryItem.InventoryItemTransmitter == null ? 0 : inventoryItem.InventoryItemTransmitter.Frequency; }
            set
            {
                if (inventoryItem.InventoryItemTransmitter.Frequency != value)
                {
                    OnPropertyChanging(() => Frequency);
                    inventoryItem.InventoryItemTransmitter.Frequency = value;
                    OnPropertyChanged(() => Frequency);
                }
            }
        }
        /// <summary>
        /// Gets or sets the IsItemOn for the selected inventory item.
        /// </summary>
        public bool IsItemOn
        {
            get { return inventoryItem.IsItemOn; }
            set
            {
                if (inventoryItem.IsItemOn != value)
                {
                    OnPropertyChanging(() => IsItemOn);
                    inventoryItem.IsItemOn = value;
                    OnPropertyChanged(() => IsItemOn);
                }
            }
        }

        /// <summary>
        /// The editable View Model for User Defined Codes.
        /// </summary>
        public SetupInventoryItemUDCViewModel SetupInventoryItemUDCViewModel
        {
            get { return setupInventoryItemUDCViewModel; }
            set { setupInventoryItemUDCViewModel = value; }
        }

        public ViewItemHistoryViewModel HistoryViewModel
        {
            get { return historyViewModel; }
            set { historyViewModel = value; }
        }

        /// <summary>
        /// Gets or sets the collection of links to custom fields.
        /// </summary>
        public DeepObservableCollection<CustomFieldLinkViewModel> Links
        {
            get { return customFields; }
            set
            {
                if (customFields != value)
                {
                    if (customFields != null)
                    {
                        // The handler is removed from the old collection before it is replaced, so
                        // a discarded collection no longer raises HasChanges here.
                        Links.ItemChanged -= Links_ItemChanged;
                    }
                    customFields = value;
                    if (customFields != null)
                    {
                        Links.ItemChanged += Links_ItemChanged;
                    }
                    OnPropertyChanged(() => Links);
                }
            }
        }

        public override bool IsValid
        {
            get
            {
                bool result;

                result = base.IsValid;

                if (result)
                {
                    // The custom field links are checked only when the base validation has already
                    // passed.
                    result = Links.All(o => o.IsValid);
                }

                return result;
            }
        }

        public override bool HasChanges
        {
            get
            {
                bool result;

                result = base.HasChanges;

                if (Registers != null)
                {
                    // A change in any register counts as a change to the form.
                    result = result || Registers.Any(x => x.HasChanges);
                }

                // Notes are inspected only when nothing else has changed. A note that was removed
                // but not yet saved still counts through notesToDelete.
                if (result == false)
                {
                    result = (Notes?.Any(x => x.HasChanges) ?? false) || (notesToDelete?.Any() ?? false);
                }

                // Reading HasChanges has a side effect: the first time it finds a change, or a
                // change in the UDC view model, it sets requiresReload. Nothing in this class
                // clears that flag again. UDC changes affect the flag but not the returned value.
                if (requiresReload == false)
                {
                    if (result || (SetupInventoryItemUDCViewModel?.HasChanges ?? false))
                    {
                        requiresReload = true;
                    }
                }

                return result;
            }
        }

        public override bool IsFormActive
        {
            get { return base.IsFormActive; }
            set
            {
                // Activating the form is grouped into one deferred update so the notifications it
                // triggers go out together.
                using (DeferUpdate())
                {
                    base.IsFormActive = value;
                }
            }
        }

        #endregion

        public bool IsInService
        {
            // This throws if CurrentDisposition is null.
            get { return CurrentDisposition.DispositionID == (int)DispositionName.InService; }
        }

        #endregion

        #region Private/Internal Methods

        public void Load()
        {
            // The model and disposition IDs are captured first, because the setters below replace
            // the item's references with instances from the lists just fetched. Matching is done
            // by ID.
            int modelId = this.InventoryModel.InventoryModelID;
            int dispositionId = this.inventoryItem.CurrentDisposition.DispositionID;

            InventoryItemTypes = RemoteObjects.Invoke<IInventory, List<InventoryItemType>>(objInventory => objInventory.ListInventoryItemTypes(AccessManager.CompanyID).ToList());

            inventoryModels = RemoteObjects.Invoke<IInventory, List<InventoryModel>>(objInventory => objInventory.ListInventoryModelsForCompanyLight(AccessManager.CompanyID).ToList());

            var dispositionsTemp = RemoteObjects.Invoke<IInventory, List<Disposition>>(objInventory => objInventory.ListDispositions().ToList());

            // The In Service disposition is offered only when the item is already in service, so
            // an item cannot be moved into service from this dialog.
            if ((DispositionName)dispositionId != DispositionName.InService)
            {
                dispositionsTemp = dispositionsTemp.Where(x => (DispositionName)x.DispositionID != DispositionName.InService).ToList();
            }

            Dispositions = dispositionsTemp;

            ReadTypes = RemoteObjects.Invoke<IInventory, ModelCollection<ReadType>>(objInventory => objInventory.ListReadTypes());

            using (DeferUpdate())
            {
                // The type is replaced with the equal-ID instance from the fetched list so that
                // list selection matches by reference. If no ID matches, the type becomes null.
                InventoryItemType = this.inventoryItemTypes.FirstOrDefault(x => x.InventoryItemTypeID == InventoryItemType.InventoryItemTypeID);
                // The filtered model view is rebuilt for the new type before the model is
                // re-selected from it.
                this.OnPropertyChanged(() => InventoryModels);
                InventoryModel = this.inventoryModels.FirstOrDefault(x => x.InventoryModelID == modelId);
                // When the item is in service, its original disposition instance is kept, because
                // the list contains only matching items.
                if (CurrentDisposition != null && (DispositionName)dispositionId != DispositionName.InService)
                {
                    CurrentDisposition = this.dispositions.FirstOrDefault(x => x.DispositionID == dispositionId);
                }
            }

            //Local Properties
            manufacturerModelNo = InventoryModel.ManufacturerModelNo;

            //Track generated Events for any changes after initialization is done
            ((ObservableCollection<InventoryItemNoteViewModel>)Notes).CollectionChanged += CollectionChanged;

        }

        private bool ModelFilter(object inventoryModel)
        {
            bool result = false;
            var itemType = InventoryItemType;

            if (inventoryModel is InventoryModel)
            {
                var model = inventoryModel as InventoryModel;
                // This throws if no item type is set. A model is shown only when its type ID
                // equals the item's type ID.
                result = itemType.InventoryItemTypeID == model.InventoryItemType.InventoryItemTypeID;
            }

            return result;
        }

        private void InitializeChildViewModels()
        {
            var meterRegisters = inventoryItem.InventoryItemMeterRegisters
                .Select(o => new InventoryItemMeterRegisterViewModel(o));
            registers = new DeepObservableCollection<InventoryItemMeterRegisterViewModel>(meterRegisters);

            var inventoryItemNotes = inventoryItem.InventoryItemNotes.Select(o => new InventoryItemNoteViewModel(o));
            notes = new DeepObservableCollection<InventoryItemNoteViewModel>(inventoryItemNotes);

            var links = inventoryItem.CustomFields
                .Select(o => new CustomFieldLinkViewModel(o));

            // The UDC view model works on the same item instance. Its validity gates CanSave,
            // CanOk and Cancel.
            setupInventoryItemUDCViewModel = new SetupInventoryItemUDCViewModel(inventoryItem);

            HistoryViewModel = new ViewItemHistoryViewModel(new UmsMessageService(), inventoryItem.SerialNo);

            using (DeferUpdate())
            {
                Links = new DeepObservableCollection<CustomFieldLinkViewModel>(links);
            }
        }

        /// <summary>
        /// Saves the changes to the basic info for the inventory item.
        /// </summary>
        private void Save()
        {
            try
            {
                var fromTo = inventoryItem;

                // Notes are removed from the item before it is sent, because they are saved
                // through their own call below. The UDC list on the item is cleared in the same
                // way further down.
                if (inventoryItem.InventoryItemNotes != null)
                {
                    inventoryItem.InventoryItemNotes.Clear();
                }

                bool hasNoteChanges = notes != null && Notes.Any(note => note.HasChanges);

                if (hasNoteChanges || notesToDelete.Any())
                {
                    // Notes are saved in a separate call before the item. If the item save then
                    // fails, these note changes are already stored.
                    RemoteObjects.Invoke<IInventory>(objInventory => objInventory.SaveInventoryItemNotes(Notes.Where(x => x.HasChanges).Select(x => x.Model).ToList(), notesToDelete, AccessManager.UserIDNo, AccessManager.CompanyID));
                }

                // The pending deletions are cleared as soon as the note call returns, whether or
                // not the item save succeeds.
                notesToDelete.Clear();

                if (inventoryItem.InventoryItemUDCs != null)
                {
                    inventoryItem.InventoryItemUDCs.Clear();
                }

                // The item's registers are rebuilt from the register view models, so edits made in
                // the grid are sent with the item.
                fromTo.InventoryItemMeterRegisters = Registers.Select(x => x.Model).ToModelCollection();

                InventoryItem reloaded = RemoteObjects.Invoke<IInventory, InventoryItem>(objInventory => objInventory.SaveInventoryItem(fromTo, AccessManager.UserIDNo));

                // The item returned by the server replaces the local copy, and every child view
                // model is rebuilt from it.
                Refresh(reloaded);
                requiresReload = true;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex);
            }
        }

        /// <summary>
        /// Refreshes and reloads all data based on the fresh fetch of the inventory item data.
        /// </summary>
        /// <param name="fresh"></param>
        private void Refresh(InventoryItem fresh)
        {
            // The fresh item goes through PrepareModel again so that the backflow, transmitter and
            // register references are never null.
            inventoryItem = PrepareModel(fresh);
            ManufacturerModelNo = InventoryItem.InventoryModel.ManufacturerModelNo;
            InitializeChildViewModels();
            Load();
            // Runs last, after Load, so that the re-selection of type, model and disposition is
            // not reported as an edit.
            ResetHasChanges();
        }

        private bool IsAdjustmnetFactorNotZero
        {
            get { return SelectedRegister.AdjustmentNo != decimal.Zero; }
        }

        private bool IsAdjustmentTypeNotNone
        {
            // IDs above 1 are treated as an adjustment type other than none.
            get { return SelectedRegister.InventoryMeterModelRegister.AdjustmentType.AdjustmentTypeID > 1; }
        }

        private bool CanSave()
        {
            // Only the register currently selected is checked. When its adjustment type is not
            // none, its adjustment factor must also be non-zero.
            if (SelectedRegister != null && IsAdjustmentTypeNotNone)
            {
                // SerialNo.ToString() throws if SerialNo is null.
                return IsValid && HasChanges && SerialNo.ToString().Trim() != "" && SetupInventoryItemUDCViewModel.IsValid && IsAdjustmnetFactorNotZero;
            }
            else
            {
                return IsValid && HasChanges && SerialNo.ToString().Trim() != "" && SetupInventoryItemUDCViewModel.IsValid;
            }
        }

        /// <summary>
        /// Save any change before closing the dialog
        /// </summary>
        private void Ok()
        {
            // If Save fails, the error is shown and the dialog still closes with a true result.
            if (HasChanges)
            {
                Save();
            }
            RaiseRequestClose(true);
        }

        /// <summary>
        /// Only allow ok save to happen if it is valid and has changes
        /// </summary>
        /// <returns></returns>
        private bool CanOk()
        {
            // This applies the same rules as CanSave.
            if (SelectedRegister != null && IsAdjustmentTypeNotNone)
            {
                return IsValid && HasChanges && SerialNo.ToString().Trim() != "" && SetupInventoryItemUDCViewModel.IsValid && IsAdjustmnetFactorNotZero;
            }
            else
            {
                return IsValid && HasChanges && SerialNo.ToString().Trim() != "" && SetupInventoryItemUDCViewModel.IsValid;
            }
        }


        private void Links_ItemChanged(object sender, CollectionItemChangedEventArgs e)
        {
            OnPropertyChanged(() => HasChanges);
        }

        private static InventoryItem PrepareModel(InventoryItem inventoryItem)
        {
            // The new records point back at the item so that it can be saved as one graph.
            inventoryItem.InventoryItemBackflow = inventoryItem.InventoryItemBackflow ?? new InventoryItemBackflow { InventoryItem = inventoryItem };
            inventoryItem.InventoryItemTransmitter = inventoryItem.InventoryItemTransmitter ?? new InventoryItemTransmitter { InventoryItem = inventoryItem };
            inventoryItem.InventoryItemMeterRegisters = inventoryItem.InventoryItemMeterRegisters ?? new ModelCollection<InventoryItemMeterRegister>();

            foreach (var register in inventoryItem.InventoryItemMeterRegisters)
            {
                register.InventoryItem = inventoryItem;
            }
            return inventoryItem;
        }

        private bool CanDeleteNote()
        {
            return notes != null && selectedNote != null;
        }

        private void DeleteNote()
        {
            try
            {
                if (CanDeleteNote())
                {
                    // The dialog title comes from a resource entry looked up by its key.
                    string deleteNote = ResourceHolder.GetDeleteTitles(131.ToString());

                    // A note that has attachments cannot be deleted here.
                    if (!selectedNote.HasAttachments)
                    {
                        if (MessageBox.Show(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.AreYouSureYouWantToDeleteThisMessage), deleteNote, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != System.Windows.Forms.DialogResult.Yes)
                        {
                            return;
                        }

                        // Only notes with a positive NoteID are queued for deletion on the server.
                        // Notes added in this session and never saved are simply dropped.
                        if (selectedNote.NoteID > 0)
                        {
                            selectedNote.Model.InventoryItem = inventoryItem;
                            notesToDelete.Add(selectedNote.Model);
                        }
                        Notes.Remove(SelectedNote);
                        // After a deletion, the first remaining note is selected, or nothing if
                        // the list is empty.
                        SelectedNote = Notes.FirstOrDefault();
                    }
                    else
                    {
                        MessageBox.Show(Client.Utils.Globalization.GetServerMessage(ServerExceptionName.InvDeleteNoteHasAttachments), deleteNote, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                this.ShowMessageBox(ex);
            }
        }

        private bool CanEditNote()
        {
            if (notes != null && selectedNote != null)
            {
                return true;
            }
            return false;
        }

        private void EditNote()
        {
            EditInventoryItemNoteController.EditInventoryItemNote(OwnerForm, SelectedNote);
        }

        /// <summary>
        /// Called by the add note button to start the process of adding a new note to the current inventory item. 
        /// </summary>
        private void AddNote()
        {
            InventoryItemNoteViewModel newNote = EditInventoryItemNoteController.AddInventoryItemNote(InventoryItem, OwnerForm);

            if (newNote != null)
            {
                // The new note is linked to the current item so that the note save can relate it.
                newNote.Model.InventoryItem = InventoryItem;
                Notes.Add(newNote);
            }
        }

        /// <summary>
        /// Determines if the currently selected equipment item can be modified.
        /// </summary>
        /// <param name="commandParameter"></param>
        /// <returns></returns>
        private bool CanModifyInventoryItem(object commandParameter)
        {
            // Modifying is disabled while there are unsaved edits, because the modify result
            // replaces the item.
            return InventoryItem != null && !HasChanges;
        }
        /// <summary>
        /// Modifies the currently selected equipment item.
        /// </summary>
        /// <param name="commandParameter"></param>
        private void ModifyInventoryItem(object commandParameter)
        {
            InventoryItem selected = InventoryItem;
            ModifyItemResult result;

            result = ModifyInventoryItemController.Show(OwnerHandle, selected);

            if (result.Success)
            {
                // The result replaces the item without going through PrepareModel, and the child
                // view models are not rebuilt here.
                inventoryItem = result.Result;
                Load();
                requiresReload = true;
                // Runs after Load so that re-selecting values from the fresh lists does not count
                // as an edit.
                ResetHasChanges();
                RaiseReloadRequested();
            }
        }

        private void RaiseReloadRequested()
        {
            // The handler is copied first so that an unsubscribe happening at the same time cannot
            // leave a null delegate to invoke.
            ReloadRequestedEventHandler handler = ReloadRequested;

            if (handler != null)
            {
                handler();
            }
        }

        /// <summary>
        /// Handles the cancel button click.
        /// </summary>
        private void Cancel()
        {
            // Closing is refused while the custom codes are invalid, and the error is shown
            // instead.
            if (!SetupInventoryItemUDCViewModel.IsValid)
            {
                this.ShowMessageBox(SetupInventoryItemUDCViewModel.Error);
                return;
            }
            RaiseRequestClose(false);
        }

        private void CollectionChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Adding or removing a note marks the form as changed.
            OnPropertyChanged(() => Notes, IgnoreHasChanges: false);
        }

        /// <summary>
        /// Cleans up any listeners.
        /// </summary>
        protected override void OnDispose()
        {
            ((ObservableCollection<InventoryItemNoteViewModel>)Notes).CollectionChanged -= CollectionChanged;
            // The handler is removed before the base cleanup runs.
            base.OnDispose();
        }

        #endregion

        #region Private members

        /// <summary>
        /// List of available inventory item types
        /// </summary>
        private IEnumerable<InventoryItemType> inventoryItemTypes;
        /// <summary>
        /// This is the unfiltered model list. InventoryModels filters it by the current type.
        /// </summary>
        private List<InventoryModel> inventoryModels;
        /// <summary>
        /// List of available dispositions.
        /// </summary>
        private IEnumerable<Disposition> dispositions;

        private SetupInventoryItemUDCViewModel setupInventoryItemUDCViewModel;

        private ViewItemHistoryViewModel historyViewModel;

        private DeepObservableCollection<CustomFieldLinkViewModel> customFields;

        private InventoryItem inventoryItem;

        private InventoryItemNoteViewModel selectedNote;
        private DeepObservableCollection<InventoryItemNoteViewModel> notes;

        /// <summary>
        /// Backing field for <see cref="Registers"/>.
        /// </summary>
        private DeepObservableCollection<InventoryItemMeterRegisterViewModel> registers;
        /// <summary>
        /// Backing field for <see cref="SelectedRegister"/>.
        /// </summary>
        private InventoryItemMeterRegisterViewModel selectedRegister;
        /// <summary>
        /// Backing field for <see cref="ManufacturerModelNo"/>.
        /// </summary>
        private string manufacturerModelNo;
        /// <summary>
        /// Indicates whether changes were made that require the caller to reload its data.
        /// </summary>
        public bool requiresReload;

        /// <summary>
        /// Contains any notes that need to be deleted from the back end when the model is saved.
        /// </summary>
        private List<InventoryItemNote> notesToDelete;

        #endregion

    }
}
