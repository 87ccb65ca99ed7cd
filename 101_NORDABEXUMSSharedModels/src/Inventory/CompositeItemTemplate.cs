/*
 * Data contract pairing a primary and a secondary inventory item type with an item count.
 * NoOfItems is a Byte, so it holds 0 to 255. Every property is virtual.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the CompositeItemTemplate class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class CompositeItemTemplate : ModelBase
    {
        #region Public Properties

        [DataMember]
        public virtual InventoryItemType PrimaryInventoryItemType { get; set; }

        [DataMember]
        public virtual InventoryItemType SecondaryInventoryItemType { get; set; }

        [DataMember]
        public virtual Byte NoOfItems { get; set; }

        #endregion
    }
}
