/*
 * Holds a meter model for editing: its service type, meter code, resolution, inventory model, row
 * version and a collection of register view models. The constructor creates the register
 * collection and subscribes to it, and the setter moves that subscription to any replacement. Both
 * the setter and the collection handler copy this object's IsDataAnnotationValidationEnabled onto
 * registers, and the overridden property pushes later changes to all of them, so the registers
 * follow the parent's flag. HasChanges, IsValid and ResetHasChanges each combine this object with
 * its registers. Two validation properties check the collection: no two registers may share a read
 * measurement type, and a model needs at least one register unless it already has an ID.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System.Collections.Specialized;
using System.Linq;

namespace NORDABEX.UMS.Client.ViewModels.Inventory
{
    public class InventoryMeterModelViewModel : ViewModelBase
    {
        private int inventoryMeterModelID;
        private ServiceTypeModel serviceType;
        /// <summary>
        /// Backing field for the register collection. The collection handler is attached only to
        /// the collection currently held here.
        /// </summary>
        private DeepObservableCollection<InventoryMeterModelRegisterViewModel> inventoryMeterModelRegisters;
        private string meterCode;
        private string resolution;
        private byte[] rowVersion;
        private InventoryModel inventoryModel;
        /// <summary>
        /// The constructor creates the register collection and subscribes to it. A collection
        /// assigned later through the setter is subscribed in its place.
        /// </summary>
        public InventoryMeterModelViewModel()
		{
            // The collection must exist before the flag is set two lines below, because the
            // overridden IsDataAnnotationValidationEnabled setter loops over it.
            inventoryMeterModelRegisters = new DeepObservableCollection<InventoryMeterModelRegisterViewModel>();
            inventoryMeterModelRegisters.CollectionChanged += this.InventoryMeterModelRegisters_CollectionChanged;
            //Data validation currently triggered in the list level view models.
            this.IsDataAnnotationValidationEnabled = false;
        }
        public int InventoryMeterModelID
        {
            get { return inventoryMeterModelID; }
            set
            {
                if (inventoryMeterModelID != value)
                {
                    this.OnPropertyChanging(() => this.InventoryMeterModelID);
                    inventoryMeterModelID = value;
                    this.OnPropertyChanged(() => this.InventoryMeterModelID);
                }
            }
        }

        [NordabexRequired("service category")]
        public ServiceTypeModel ServiceType
        {
            get { return serviceType; }
            set
            {
                if (serviceType != value)
                {
                    this.OnPropertyChanging(() => this.ServiceType);
                    serviceType = value;
                    this.OnPropertyChanged(() => this.ServiceType);
                }
            }
        }

        /// <summary>
        /// The meter code may be at most 6 characters.
        /// </summary>
        [NordabexStringLength(6, ClientExceptionName.LengthOfXXFieldCannotBeMoreThanYY, "meter code", "6")]
        public string MeterCode
        {
            get { return meterCode; }
            set
            {
                if (meterCode != value)
                {
                    this.OnPropertyChanging(() => this.MeterCode);
                    meterCode = value;
                    this.OnPropertyChanged(() => this.MeterCode);
                }
            }
        }

        /// <summary>
        /// The resolution may be at most 20 characters.
        /// </summary>
        [NordabexStringLength(20, ClientExceptionName.LengthOfXXFieldCannotBeMoreThanYY, "meter resolution", "20")]
        public string Resolution
        {
            get { return resolution; }
            set
            {
                if (resolution != value)
                {
                    this.OnPropertyChanging(() => this.Resolution);
                    resolution = value;
                    this.OnPropertyChanged(() => this.Resolution);
                }
            }
        }

        public byte[] RowVersion
        {
            get { return rowVersion; }
            set
            {
                // This is a reference comparison of arrays, so an equal copy still raises
                // notifications.
                if(rowVersion != value)
                {
                    this.OnPropertyChanging(() => RowVersion);
                    rowVersion = value;
                    this.OnPropertyChanged(() => RowVersion);
                }
            }
        }

        public InventoryModel InventoryModel
        {
            get { return this.inventoryModel; }
            set
            {
                if (this.inventoryModel != value)
                {
                    this.OnPropertyChanging(() => this.InventoryModel);
                    this.inventoryModel = value;
                    this.OnPropertyChanged(() => this.InventoryModel);
                }
            }
        }

        /// <summary>
        /// The duplicate check runs through InventoryMeterModelRegistersValid, which the attribute
        /// names by string.
        /// </summary>
        [NordabexIsTrueProperty("InventoryMeterModelRegistersValid", ClientExceptionName.XXCannotContainDuplicateRecords)]
        public DeepObservableCollection<InventoryMeterModelRegisterViewModel> InventoryMeterModelRegisters
        {
            get
            {
                return inventoryMeterModelRegisters;
            }
            set
            {
                if (inventoryMeterModelRegisters != value)
                {
                    this.OnPropertyChanging(() => this.InventoryMeterModelRegisters);
                    // The old collection's handler is removed so edits to a discarded collection
                    // no longer raise RegisterRequired here.
                    if (inventoryMeterModelRegisters != null)
                        inventoryMeterModelRegisters.CollectionChanged -= this.InventoryMeterModelRegisters_CollectionChanged;
                    inventoryMeterModelRegisters = value;
                    if (inventoryMeterModelRegisters != null)
                    {
                        inventoryMeterModelRegisters.CollectionChanged += this.InventoryMeterModelRegisters_CollectionChanged;
                        // Null entries are skipped. Every other register receives this model's
                        // current validation flag.
                        foreach (InventoryMeterModelRegisterViewModel immr in inventoryMeterModelRegisters.Where(r => r != null))
                            immr.IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled;
                    }
                    this.OnPropertyChanged(() => InventoryMeterModelRegisters);
                    // RegisterRequired is derived from the collection, so replacing the collection
                    // also announces that property.
                    this.OnPropertyChanged(() => this.RegisterRequired);
                }
            }
        }


        /// <summary>
        /// Registers are grouped by read measurement type ID. Two registers sharing an ID, for
        /// example two with ID 3, make this false. Registers with no ReadMeasurementType yet are
        /// left out of the duplicate check.
        /// </summary>
        public bool InventoryMeterModelRegistersValid
        {
            // A null collection counts as invalid, whereas an empty one passes this check.
            // Emptiness is left to RegisterRequired.
            get
            {
                // validate for duplicates
                // .. no duplicate register read measurement types are allowed
                return InventoryMeterModelRegisters != null && !InventoryMeterModelRegisters
                    .Where(immr => immr.ReadMeasurementType != null)
                    .GroupBy(immr => immr.ReadMeasurementType.ReadMeasurementTypeID)
                    .Where(g => g.Count() > 1).Any();
                
            }
        }

        [NordabexIsTrueProperty("RegisterRequired", ClientExceptionName.MeterModelMustContainASingleRegister)]
        public bool RegisterRequired
        {
            get
            {
               // A new model with ID 0 and no registers fails, and so does one whose collection is
               // null. A saved model, for example with ID 5, passes even with no registers.
               return  (this.InventoryMeterModelRegisters?.Any() == true) || this.InventoryMeterModelID > 0;
            }
        }

        public override bool HasChanges
        {
            get
            {
                // A change on this object returns true at once. Otherwise, the result is true if
                // any register reports changes, and false when the collection is null.
                if (!base.HasChanges)
                {
                    if (this.InventoryMeterModelRegisters != null)
                    {
                        return this.InventoryMeterModelRegisters.Any(x => x.HasChanges);
                    }

                    return false;
                }
                return true;
            }
        }

        public override bool IsValid
        {
            get
            {
                // When the base check fails, the registers are not examined. When it passes, the
                // collection must be non-null, and every register has to be valid.
                if (base.IsValid)
                {
                    return this.InventoryMeterModelRegisters.All(x => x.IsValid);
                }

                return false;
            }
        }

        public override void ResetHasChanges()
        {
            // The base state is cleared first, then each register's. Afterwards, HasChanges
            // reports false until the next edit.
            base.ResetHasChanges();
            foreach (var immr in this.InventoryMeterModelRegisters)
            {
                immr.ResetHasChanges();
            }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                // The base value is set first, then copied to every register currently in the
                // collection. Registers added later get it from the setter or the collection
                // handler.
                base.IsDataAnnotationValidationEnabled = value;
                foreach (InventoryMeterModelRegisterViewModel immr in this.InventoryMeterModelRegisters)
                {
                    immr.IsDataAnnotationValidationEnabled = value;
                }
            }
        }
        #region Public Methods
        public InventoryMeterModel ToModel()
        {
            // Builds a new InventoryMeterModel from this view model's current values.
            return AutoMapper.Mapper.Map<InventoryMeterModelViewModel, InventoryMeterModel>(this);
        }
        public static InventoryMeterModelViewModel FromModel(InventoryMeterModel model)
        {
            // FromModel does not call ResetHasChanges, so the mapped object keeps whatever change
            // state the setter calls left.
            return AutoMapper.Mapper.Map<InventoryMeterModel, InventoryMeterModelViewModel>(model);
        }
        #endregion

        /// <summary>
        /// RegisterRequired is raised for every kind of collection change, including removals and
        /// clears, because each can change whether any register exists.
        /// </summary>
        private void InventoryMeterModelRegisters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // raise changed events for validation properties
            this.OnPropertyChanged(() => this.RegisterRequired);

            // Only Add actions go on to copy the validation flag. Items arriving through Replace
            // or other actions are not touched here.
            if (e?.Action != NotifyCollectionChangedAction.Add || e?.NewItems == null)
                return;

            foreach (InventoryMeterModelRegisterViewModel newItem in e.NewItems)
            {
                // Null items are skipped so that adding a null entry does not throw.
                if (newItem != null)
                {
                    newItem.IsDataAnnotationValidationEnabled = this.IsDataAnnotationValidationEnabled;
                }
            }
        }

        /// <summary>
        /// Unsubscribes from the current collection field, which the setter keeps subscribed.
        /// </summary>
        protected override void OnDispose()
        {
            inventoryMeterModelRegisters.CollectionChanged -= this.InventoryMeterModelRegisters_CollectionChanged;
            base.OnDispose();
        }
    }
}
