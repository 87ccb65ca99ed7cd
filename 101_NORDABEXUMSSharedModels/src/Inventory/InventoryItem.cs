using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// A physical item of equipment. May have child items which are physically attached to it, 
    /// e.g. a fire hydrant may contain a Sector Valve and a Backflow Device.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItem : ModelBase
    {
        #region private member variables
        /// <summary>
        /// Backing field so the setter can skip change notification when the value is unchanged.
        /// </summary>
        private bool _isExpanded;
        #endregion

        #region Constructor

        /// <summary>
        /// Collections and reference members are created up front so a new item never exposes null
        /// lists or a null model, type or disposition. Installations is not initialized here and
        /// can be null.
        /// </summary>
        public InventoryItem()
        {
            InventoryItemMeterRegisters = new ModelCollection<InventoryItemMeterRegister>();
            InventoryItemStatusHistory = new ModelCollection<InventoryItemStatus>();
            InventoryItemNotes = new ModelCollection<InventoryItemNote>();
            InventoryItemUDCs = new ModelCollection<InventoryItemUDC>();
            InventoryModel = new InventoryModel();
            CustomFields = new ModelCollection<CustomFieldLink>();
            ChildInventoryItems = new ModelCollection<InventoryItem>();
            CurrentDisposition = new Disposition();
            // A new item starts with disposition ID 1; callers that compare dispositions by ID see
            // this value until one is assigned.
            CurrentDisposition.DispositionID = 1;
            InventoryItemType = new InventoryItemType();
            // New items start switched on.
            IsItemOn = true;
            IsExpanded = false;
            IsOverrideTestMonths = false;
        }

        #endregion

        #region Properties

        #region ModelID

        /// <summary>
        /// Alias of ModelID; setting either changes both, so the serialized ID and the base key
        /// never diverge.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual Company Company { get; set; }

        /// <summary>
        /// Tells whether this is a meter, transmitter or other type of item.
        /// </summary>
        [DataMember]
        public virtual InventoryItemType InventoryItemType { get; set; }

        /// <summary>
        /// (Internal) Serial number assigned by the company.
        /// </summary>
        [DataMember]
        public virtual string SerialNo { get; set; }

        [DataMember]
        public virtual InventoryModel InventoryModel { get; set; }

        /// <summary>
        /// Date the inventory item was received.
        /// </summary>
        [DataMember]
        public virtual DateTime DateReceived { get; set; }

        /// <summary>
        /// Serial number issued by the manufacturer
        /// </summary>
        [DataMember]
        public virtual string ManufacturerSerialNo { get; set; }

        /// <summary>
        /// Populated only for transmitter items; stays null otherwise since the constructor does
        /// not create it.
        /// </summary>
        [DataMember]
        public virtual InventoryItemTransmitter InventoryItemTransmitter { get; set; }

        /// <summary>
        /// Populated only for backflow items; null unless assigned.
        /// </summary>
        [DataMember]
        public virtual InventoryItemBackflow InventoryItemBackflow { get; set; }

        /// <summary>
        /// Final/Current disposition of the Inventory Item, i.e. whether it can't be used any more,
        /// or was returned to stock, etc.
        /// </summary>
        [DataMember]
        public virtual Disposition CurrentDisposition { get; set; }

        /// <summary>
        /// Inventory Item of which this Inventory Item is a child. Child InventoryItems are items that are physically attached to the parent Item.
        /// For example, if Backflow Device has a Sector Valve attached, then the Backflow Device will be the Parent Item, and the Sector Valve will be the Child.
        /// </summary>
        [DataMember]
        public virtual InventoryItem ParentInventoryItem { get; set; }

        /// <summary>
        /// If IsItemOn is true, then this is the status that the item is in, such as Active, Inactive, etc.
        /// </summary>
        [DataMember]
        public virtual InventoryItemStatus CurrentInventoryItemStatus { get; set; }

        /// <summary>
        /// Whether the item is "On," such as the main breaker of a meter being on.
        /// </summary>
        [DataMember]
        public virtual bool IsItemOn { get; set; }

        /// <summary>
        /// Whether the Inventory Item has been deleted.
        /// </summary>
        [DataMember]
        public virtual bool IsDeleted { get; set; }

        /// <summary>
        /// Change history of meters
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemMeterRegister> InventoryItemMeterRegisters { get; set; }

        /// <summary>
        /// Change history of statuses.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemStatus> InventoryItemStatusHistory { get; set; }

        /// <summary>
        /// List of Inventory Item Notes
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemNote> InventoryItemNotes { get; set; }

        /// <summary>
        /// List of Custom Fields that apply to this Inventory Item or Model.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldLink> CustomFields { get; set; }

        /// <summary>
        /// When a composite item is defined, the child items are defined by InventoryItemType.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItem> ChildInventoryItems { get; set; } // These are physically attached to the Inventory Item, like a backflow device attached to a backflow Inventory Item

        /// <summary>
        /// Locations where this InventoryItem has been physically installed
        /// </summary>
        [DataMember]
        public virtual ModelCollection<Installation> Installations { get; set; }
        /// <summary>
        /// Created empty in the constructor like the other item collections.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItemUDC> InventoryItemUDCs { get; set; }

        /// <summary>
        /// When true, TestMonths on this item is meant to take precedence over the model's testing
        /// interval.
        /// </summary>
        [DataMember]
        public virtual bool IsOverrideTestMonths { get; set; }

        /// <summary>
        /// Nullable so "no override value" is distinct from zero months; byte limits the value to
        /// 0-255.
        /// </summary>
        [DataMember]
        public virtual Byte? TestMonths { get; set; }

        /// <summary>
        /// UI expansion state, serialized along with the data.
        /// </summary>
        [DataMember]
        public virtual bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Raising PropertyChanged only on a real change avoids redundant notifications and
                // update loops in bound views.
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged(() => IsExpanded);
                }
            }
        }

        #endregion
    }
}
