/*
 * Wraps an InventoryItem model for binding and editing. The model constructor builds view models
 * for the item's type, model, backflow, transmitter and each nested list, and wraps child items
 * recursively so a whole tree is built at once. The parameterless constructor starts with empty
 * collections instead. Scalar properties read and write Model directly and notify only when the
 * value differs. Collection properties hold view model lists that reach the model again only
 * through GetSaveModel, and HasChanges and ResetHasChanges extend the base change tracking to
 * custom fields, UDCs and notes.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    [Serializable]
    public class InventoryItemViewModel : ViewModelBase<InventoryItem>, IExpandable, IDisplayName, ISelectable
    {
        /// <summary>
        /// Cached type view model; it stays null after the model constructor when the model has no
        /// type, and the InventoryItemType getter then creates a placeholder.
        /// </summary>
        InventoryItemTypeViewModel inventoryItemType;
        InventoryModelViewModel inventoryModel;
        bool isExpanded;
        InventoryItemViewModelCollection childInventoryItems;
        InventoryItemTransmitterViewModel inventoryItemTransmitter;
        DeepObservableCollection<InventoryItemMeterReadViewModel> inventoryItemMeterReads;
        InventoryItemBackflowViewModel inventoryItemBackflow;
        DeepObservableCollection<InventoryItemMeterRegisterViewModel> inventoryItemMeterRegisters;
        DeepObservableCollection<InventoryItemNoteViewModel> inventoryItemNotes;
        DeepObservableCollection<Admin.CustomFieldLinkViewModel> customFields;
        DeepObservableCollection<InventoryItemUDCViewModel> inventoryItemUDCs;

        public InventoryItemViewModel(InventoryItem model)
            : base(model)
        {
            // The type and model view models are stored in their fields rather than through the
            // setters, because those setters would write back into Model, which already holds
            // these objects.
            using (DeferUpdate())
            {
                if (model.InventoryItemType != null)
                { inventoryItemType = new InventoryItemTypeViewModel(model.InventoryItemType); }
                if (model.InventoryModel != null)
                { inventoryModel = InventoryModelViewModel.FromModel(model.InventoryModel); }

                if (model.InventoryItemBackflow != null)
                { InventoryItemBackflow = InventoryItemBackflowViewModel.FromModel(model.InventoryItemBackflow); }

                if (model.InventoryItemTransmitter != null)
                { this.InventoryItemTransmitter = new InventoryItemTransmitterViewModel(model.InventoryItemTransmitter); }

                // Each child is wrapped by this same constructor, so grandchildren and deeper
                // items are wrapped too; ParentInventoryItem is not assigned here.
                if (model.ChildInventoryItems != null)
                {
                    IEnumerable<InventoryItemViewModel> childItems = model
                                                                      .ChildInventoryItems
                                                                       .Select(o => new InventoryItemViewModel(o));
                    childInventoryItems = new InventoryItemViewModelCollection(childItems);
                }
                
                // Reads and registers are both built from InventoryItemMeterRegisters, one of each
                // per register: a model with three registers yields three read view models and
                // three register view models.
                if (model.InventoryItemMeterRegisters != null)
                {
                    var inventoryItemMeterReads = model.InventoryItemMeterRegisters.Select(o => new InventoryItemMeterReadViewModel(o));
                    InventoryItemMeterReads = new DeepObservableCollection<InventoryItemMeterReadViewModel>(inventoryItemMeterReads);

                    var registers = model.InventoryItemMeterRegisters.Select(r => new InventoryItemMeterRegisterViewModel(r));
                    InventoryItemMeterRegisters = new DeepObservableCollection<InventoryItemMeterRegisterViewModel>(registers);
                }

                // Each list the model leaves null keeps a null view model list here, which is why
                // HasChanges, ResetHasChanges and GetSaveModel null-check them.
                if (model.InventoryItemNotes != null)
                {
                    var notes = model.InventoryItemNotes 
                                       .Select(n => new InventoryItemNoteViewModel(n));
                    InventoryItemNotes = new DeepObservableCollection<InventoryItemNoteViewModel>(notes);
                }

                if (model.CustomFields != null)
                {
                    var prop = model.CustomFields 
                                   .Select(c => new Admin.CustomFieldLinkViewModel(c));
                    CustomFields = new DeepObservableCollection<Admin.CustomFieldLinkViewModel>(prop);
                }

                if (model.InventoryItemUDCs != null)
                {
                    var selectedUDCs = model.InventoryItemUDCs.Select(u => new InventoryItemUDCViewModel(u));
                    InventoryItemUDCs = new DeepObservableCollection<InventoryItemUDCViewModel>(selectedUDCs);
                }
            }
        }

        /// <summary>
        /// Builds a blank item: data annotation validation is turned off, every collection starts
        /// empty, and the type, model and backflow view models are new; the transmitter stays null.
        /// </summary>
        public InventoryItemViewModel()
            : base()
        {
            IsDataAnnotationValidationEnabled = false;
            // This is set through the field, so Model.InventoryItemType is not assigned, whereas
            // InventoryModel below goes through its setter, which writes into Model.
            inventoryItemType = new InventoryItemTypeViewModel();
            this.InventoryModel = new InventoryModelViewModel();
            ChildInventoryItems = new InventoryItemViewModelCollection();
            InventoryItemMeterReads = new DeepObservableCollection<InventoryItemMeterReadViewModel>();
            InventoryItemBackflow = new InventoryItemBackflowViewModel();
            InventoryItemMeterRegisters = new DeepObservableCollection<InventoryItemMeterRegisterViewModel>();
            InventoryItemNotes = new DeepObservableCollection<InventoryItemNoteViewModel>();
            CustomFields = new DeepObservableCollection<Admin.CustomFieldLinkViewModel>();
            InventoryItemUDCs = new DeepObservableCollection<InventoryItemUDCViewModel>();
        }

        #region Properties

        public int InventoryItemID
        {
            get { return Model.InventoryItemID; }
            set
            {
                if (Model.InventoryItemID != value)
                {
                    Model.InventoryItemID = value;
                    OnPropertyChanged(() => InventoryItemID);
                }
            }
        }

        public InventoryItemTypeViewModel InventoryItemType
        {
            // Never returns null: a missing type is replaced by a view model over a new empty
            // InventoryItemType, which is cached but not written into Model.
            get
            {
                if (inventoryItemType == null)
                { inventoryItemType = new InventoryItemTypeViewModel(new InventoryItemType()); }

                return inventoryItemType;
            }
            // value must not be null, since its Model is assigned to Model.InventoryItemType.
            set
            {
                if (inventoryItemType != value)
                {
                    inventoryItemType = value;
                    Model.InventoryItemType = inventoryItemType.Model;
                    OnPropertyChanged(() => InventoryItemType);
                }
            }
        }

        public InventoryModelViewModel InventoryModel
        {
            get { return inventoryModel; }
            // Model receives value.ToModel() rather than the view model itself, so value must not
            // be null.
            set
            {
                if (inventoryModel != value)
                {
                    inventoryModel = value;
                    Model.InventoryModel = inventoryModel.ToModel();
                    OnPropertyChanged(() => InventoryModel);
                }
            }
        }

        /// <summary>
        /// Validation fails when SerialNoIsValid is false or when the text is outside 1 to 25
        /// characters.
        /// </summary>
        [NordabexIsTrueProperty("SerialNoIsValid", ClientExceptionName.ControlViewModel_ActionClientExceptionOccurred_GenericVariableValidationFailed, "serial no")]
        [NordabexStringLength(1, 25, ClientExceptionName.ControlViewModel_ActionClientExceptionOccurred_GenericInvalidLength, "Serial Number", "1", "25")]
        public string SerialNo
        {
            get { return Model.SerialNo; }
            set
            {
                if (Model.SerialNo != value)
                {
                    Model.SerialNo = value;
                    OnPropertyChanged(() => SerialNo);
                }
            }
        }

        /// <summary>
        /// True when the item type auto-generates serial numbers or SerialNo has non-whitespace
        /// text. With auto-generation off, "  " gives false and "A1" gives true; with it on, even
        /// null gives true. It reads through the InventoryItemType getter, so a missing type is
        /// treated as a new empty type.
        /// </summary>
        public bool SerialNoIsValid
        {
            get
            {
                return InventoryItemType.AutoGenerateSerialNumber || !String.IsNullOrWhiteSpace(Model.SerialNo);
            }
        }

        public string ManufacturerSerialNo
        {
            get { return Model.ManufacturerSerialNo; }
            set
            {
                if (Model.ManufacturerSerialNo != value)
                {
                    Model.ManufacturerSerialNo = value;
                    OnPropertyChanged(() => ManufacturerSerialNo);
                }
            }
        }

        public DateTime DateReceived
        {
            get { return Model.DateReceived; }
            set
            {
                if (Model.DateReceived != value)
                {
                    Model.DateReceived = value;
                    OnPropertyChanged(() => DateReceived);
                }
            }
        }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(() => IsExpanded);
                }
            }
        }

        

        public string DisplayName
        {
            get { return SerialNo; }
        }

        public bool IsSelected
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Setting this swaps only the view model list; Model.ChildInventoryItems is not touched
        /// here or in GetSaveModel.
        /// </summary>
        public InventoryItemViewModelCollection ChildInventoryItems
        {
            get { return childInventoryItems; }
            set
            {
                if (childInventoryItems != value)
                {
                    childInventoryItems = value;
                    OnPropertyChanged(() => ChildInventoryItems);
                }
            }
        }

        /// <summary>
        /// Held only on the view model; the setter does not update Model.InventoryItemTransmitter.
        /// </summary>
        public InventoryItemTransmitterViewModel InventoryItemTransmitter
        {
            get { return inventoryItemTransmitter; }
            set
            {
                if (inventoryItemTransmitter != value)
                {
                    inventoryItemTransmitter = value;
                    OnPropertyChanged(() => InventoryItemTransmitter);
                }
            }
        }

        /// <summary>
        /// OnPropertyChanging is raised before the field changes, as with CurrentDisposition and
        /// IsItemOn; Model.InventoryItemBackflow is not updated.
        /// </summary>
        public InventoryItemBackflowViewModel InventoryItemBackflow
        {
            get { return inventoryItemBackflow; }
            set
            {
                if (inventoryItemBackflow != value)
                {
                    OnPropertyChanging(() => InventoryItemBackflow);
                    inventoryItemBackflow = value;
                    OnPropertyChanged(() => InventoryItemBackflow);
                }
            }
        }

        /// <summary>
        /// Built from the meter registers rather than from a separate list of reads, and
        /// GetSaveModel does not copy it back into Model.
        /// </summary>
        public DeepObservableCollection<InventoryItemMeterReadViewModel> InventoryItemMeterReads
        {
            get { return inventoryItemMeterReads; }
            set
            {
                if (inventoryItemMeterReads != value)
                {
                    inventoryItemMeterReads = value;
                    OnPropertyChanged(() => InventoryItemMeterReads);
                }
            }
        }

        /// <summary>
        /// GetSaveModel replaces Model.InventoryItemMeterRegisters with the Model of each entry
        /// here.
        /// </summary>
        public DeepObservableCollection<InventoryItemMeterRegisterViewModel> InventoryItemMeterRegisters
        {
            get { return inventoryItemMeterRegisters; }
            set
            {
                if (inventoryItemMeterRegisters != value)
                {
                    inventoryItemMeterRegisters = value;
                    OnPropertyChanged(() => InventoryItemMeterRegisters);
                }
            }
        }

        /// <summary>
        /// Kept on the view model alone; nothing here reads it from Model or writes it to Model.
        /// </summary>
        public byte[] RowVersion { get; set; }

        /// <summary>
        /// Stored only in Model: each get wraps Model.CurrentDisposition in a new view model, and
        /// each set converts value back through DispositionViewModel.ToModel.
        /// </summary>
        public DispositionViewModel CurrentDisposition
        {
            get { return DispositionViewModel.FromModel(Model.CurrentDisposition); }
            set
            {
                if (CurrentDisposition != value)
                {
                    OnPropertyChanging(() => CurrentDisposition);
                    Model.CurrentDisposition = DispositionViewModel.ToModel(value);
                    OnPropertyChanged(() => CurrentDisposition);
                }
            }
        }

        /// <summary>
        /// A plain auto-property that neither constructor sets.
        /// </summary>
        public InventoryItemViewModel ParentInventoryItem { get; set; }

        public bool IsItemOn
        {
            get { return Model.IsItemOn; }
            set
            {
                if(Model.IsItemOn != value)
                {
                    OnPropertyChanging(() => IsItemOn);
                    Model.IsItemOn = value;
                    OnPropertyChanged(() => IsItemOn);
                }
            }
        }

        public DeepObservableCollection<InventoryItemNoteViewModel> InventoryItemNotes
        {
            get { return inventoryItemNotes; }
            set
            {
                if (inventoryItemNotes != value)
                {
                    inventoryItemNotes = value;
                    OnPropertyChanged(() => InventoryItemNotes);
                }
            }
        }

        /// <summary>
        /// Clears the base tracking and then each custom field, note and UDC; these lists may be
        /// null when the item was built from a model lacking them. Meter registers, reads and other
        /// nested view models are not reset here.
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            if (CustomFields != null)
            { CustomFields.Do(f => f.ResetHasChanges()); }

            if (InventoryItemNotes != null)
            { InventoryItemNotes.Do(n => n.ResetHasChanges()); }

            if (InventoryItemUDCs != null)
            { InventoryItemUDCs.Do(udc => udc.ResetHasChanges()); }
        }
        public DeepObservableCollection<Admin.CustomFieldLinkViewModel> CustomFields
        {
            get { return customFields; }
            set
            {
                if (customFields != value)
                {
                    customFields = value;
                    OnPropertyChanged(() => CustomFields);
                }
            }
        }

        /// <summary>
        /// True when the base reports changes or when any custom field, UDC or note does, checked
        /// in that order and stopping at the first true. Meter registers, reads, child items,
        /// backflow and transmitter are not checked here.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                bool hasChanges = base.HasChanges;
                if (!hasChanges && CustomFields != null)
                { hasChanges = hasChanges || CustomFields.Any(c => c.HasChanges); }

                if (!hasChanges && InventoryItemUDCs != null)
                { hasChanges = hasChanges || InventoryItemUDCs.Any(c => c.HasChanges); }

                if (!hasChanges && InventoryItemNotes != null)
                { hasChanges = hasChanges || InventoryItemNotes.Any(c => c.HasChanges); }

                return hasChanges;
            }
        }

        public DeepObservableCollection<InventoryItemUDCViewModel> InventoryItemUDCs
        {
            get { return inventoryItemUDCs; }
            set
            {
                if (inventoryItemUDCs != value)
                {
                    inventoryItemUDCs = value;
                    OnPropertyChanged(() => InventoryItemUDCs);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the current notes, UDCs and meter registers into Model, replacing each list with
        /// the Model objects of the view models, and returns the result. A null view model list
        /// leaves the model's list unchanged, and custom fields and child items are not copied.
        /// </summary>
        public InventoryItem GetSaveModel()
        {
            InventoryItem saveModel = Model;
            if (InventoryItemNotes != null)
            {
                saveModel.InventoryItemNotes = new ModelCollection<InventoryItemNote>(InventoryItemNotes.Select(n => n.Model));
                // Each note's InventoryItem is then set to the item being saved, as is done for
                // UDCs below.
                saveModel.InventoryItemNotes.ToList().ForEach(o => o.InventoryItem = saveModel);
            }

            // UDCs are replaced by the current view model list, and each UDC is pointed back at
            // this item.
            if (InventoryItemUDCs != null)
            {
                saveModel.InventoryItemUDCs = InventoryItemUDCs.Select(u => u.Model).ToModelCollection();
                saveModel.InventoryItemUDCs.ToList().ForEach(o => o.InventoryItem = saveModel);
            }

            if (InventoryItemMeterRegisters != null)
            {
                // Unlike notes and UDCs, the registers' InventoryItem reference is not set.
                saveModel.InventoryItemMeterRegisters = InventoryItemMeterRegisters
                                                            .Select(r => r.Model)
                                                            .ToModelCollection();
            }
            return saveModel;
        }

        /// <summary>
        /// ToModel and FromModel both go through AutoMapper's static Mapper, so their result is set
        /// by the mappings registered for these two type pairs.
        /// </summary>
        public InventoryItem ToModel()
        {
            return Mapper.Map<InventoryItemViewModel, InventoryItem>(this);
        }

        public static InventoryItemViewModel FromModel(InventoryItem model)
        {
            return Mapper.Map<InventoryItem, InventoryItemViewModel>(model);
        }

        #endregion
    }
}
