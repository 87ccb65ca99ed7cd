using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Enumeration of types of meters,including compound meters, pressure reducers, backflows, etc.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{InventoryItemTypeID} - {Description}")]
    public class InventoryItemType : DescriptionBase, IEquatable<InventoryItemType>
    {
        #region ModelID

        /// <summary>
        /// Alias of ModelID.
        /// </summary>
        [DataMember]
        public virtual int InventoryItemTypeID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual string Code { get; set; }

        /// <summary>
        /// Lazily created so Company never returns null.
        /// </summary>
        private Company _company;

        [DataMember]
        public virtual Company Company
        {
            // The getter creates an empty Company on first read, so a null check on Company never
            // succeeds and reading it changes state.
            get
            {
                if (_company == null)
                {
                    _company = new Company();
                }
                return _company;
            }
            set { _company = value; }
        }


        /// <summary>
        /// Serial numbers for inventory items of this type are automatically generated
        /// </summary>
        [DataMember]
        public virtual bool AutoGenerateSerialNumber { get; set; }

        /// <summary>
        /// This type of item represents a meter, to which registers may be installed and removed.
        /// </summary>
        [DataMember]
        public virtual bool IsMetered { get; set; }

        /// <summary>
        /// This type of item represents an AMR attachment to a meter.
        /// </summary>
        [DataMember]
        public virtual bool IsTransmitter { get; set; }

        /// <summary>
        /// This type of Inventory Item represents a Backflow preventor. It may also be a meter or pressure reducer.
        /// </summary>
        [DataMember]
        public virtual bool IsBackflow { get; set; }

        /// <summary>
        /// This type of Inventory Item requires a reading to be entered during change-out operations.
        /// </summary>
        [DataMember]
        public virtual bool RequireReadingOnChangeOut { get; set; }

        /// <summary>
        /// This Inventory Item consists of several Inventory Items, such as a compound meter that consists of a primary and an secondary registers.
        /// </summary>
        [DataMember]
        public virtual bool IsCompositeItem { get; set; }

        /// <summary>
        /// Apply Inventory Model Testing Defaults to child Inventory Items, such as Backflows, Meters, etc.
        /// </summary>
        [DataMember]
        public virtual bool IsApplyModelTestingDefaults { get; set; }

        /// <summary>
        /// List of Custom Fields that apply to this InventoryItemType
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldMaster> InventoryModelCustomFields { get; set; }

        /// <summary>
        /// List of Custom Fields that apply to this InventoryItemType
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldMaster> InventoryItemCustomFields { get; set; }

        /// <summary>
        /// List of Custom Fields that apply to this InventoryItemType
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldMaster> InventoryItemTestFields { get; set; }

        /// <summary>
        /// List of Standard child items that are subcomponents of this Item, such as a Backflow Device installed on a fire hydrant.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CompositeItemTemplate> CompositeItemTemplates { get; set; }

        /// <summary>
        /// List of Composite Item models that use this Item
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryModel> InventoryModels { get; set; }

        /// <summary>
        /// List of Inventory Items of this Type
        /// </summary>
        [DataMember]
        public virtual ModelCollection<InventoryItem> InventoryItems { get; set; }

        /// <summary>
        /// This allows backflow testing.
        /// </summary>
        [DataMember]
        public virtual bool AllowsTesting { get; set; }

        /// <summary>
        /// Returns Description, which may be null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }

        /// <summary>
        /// Delegates to the base equality; this class adds no field comparison of its own.
        /// </summary>
        public virtual bool Equals(InventoryItemType other)
        {
            return base.Equals(other);
        }
    }
}
