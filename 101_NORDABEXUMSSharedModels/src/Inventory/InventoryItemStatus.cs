/*
 * Records one status entry for an inventory item: the item, its disposition and the date of the
 * status. Several of these together form the item's status history.
 */
using NORDABEX.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Status and status history for an inventory item.
    /// </summary>
    [Serializable]
    [DataContract]
    public class InventoryItemStatus : ModelBase
    {
        #region Properties

        #region ModelID

        /// <summary>
        /// Maps onto the inherited LongModelID rather than ModelID, so this key is a 64-bit value.
        /// </summary>
        [DataMember]
        public virtual long InventoryItemStatusID
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }

        #endregion

        [DataMember]
        public virtual InventoryItem InventoryItem { get; set; }

        [DataMember]
        public virtual Disposition Disposition { get; set; }

        [DataMember]
        public virtual DateTime StatusDate { get; set; }

        #endregion
    }
}
