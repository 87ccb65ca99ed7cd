using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Describes a model, form, marking, cutout, etc. for how an inventory item is used.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryModel : ModelBase
    {
        #region ModelID

        /// <summary>
        /// PK
        /// </summary>
        [DataMember]
        public virtual int InventoryModelID
        {
            // Alias of ModelID.
            get { return ModelID; }
            set { ModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual Company Company { get; set; }

        [DataMember]
        public virtual InventoryItemType InventoryItemType { get; set; }

        /// <summary>
        /// Optional manufacturer that produces, or co-produces this model. In some utilities, a model is assigned to an account regardless of manufacturer (e.g. commodity code).
        /// </summary>
        [DataMember]
        public virtual Manufacturer Manufacturer { get; set; }

        [DataMember]
        public virtual string ModelNo { get; set; }

        [DataMember]
        public virtual string ModelDesc { get; set; }

        /// <summary>
        /// Optional model number assigned by manufacturer
        /// </summary>
        [DataMember]
        public virtual string ManufacturerModelNo { get; set; }

        /// <summary>
        /// Not virtual, unlike the other members, so a proxy subclass cannot override it.
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool AllowsTesting { get; set; }

        /// <summary>
        /// Only the sub-model that matches the item type is expected to be filled; the others stay
        /// null.
        /// </summary>
        [DataMember]
        public virtual InventoryMeterModel InventoryMeterModel { get; set; }

        /// <summary>
        /// Transmitter models:
        /// </summary>
        [DataMember]
        public virtual InventoryTransmitterModel InventoryTransmitterModel { get; set; }

        /// <summary>
        /// Backflow models:
        /// </summary>
        [DataMember]
        public virtual InventoryBackflowModel InventoryBackflowModel { get; set; }

        /// <summary>
        /// List of Custom Fields that apply to this Model.
        /// </summary>
        [DataMember]
        public virtual ModelCollection<CustomFieldLink> CustomFields { get; set; }

        [DataMember]
        public virtual ModelCollection<InventoryItem> InventoryItems { get; set; }

        [DataMember]
        public virtual ModelCollection<InventoryModelCustom> InventoryModelCustoms { get; set; }

        [DataMember]
        public virtual InventoryModelTesting InventoryModelTesting { get; set; }

        /// <summary>
        /// Returns ModelNo, which may be null.
        /// </summary>
        public override string ToString()
        {
            return ModelNo;
        }
    }
}
