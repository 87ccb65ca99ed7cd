/*
 * Data contract for removing an item from an inventory location: the item and location IDs, action
 * date, altering user ID as an int, the reads taken on removal, a disposition ID and an optional
 * removal reason. It also carries a NoReadings flag and a flag for deleting all existing unbilled
 * usage.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the RemoveItem class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class RemoveItem : ModelBase
    {
        [DataMember]
        public int InventoryLocationID { get; set; }

        [DataMember]
        public DateTime ActionDate { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public int InventoryItemID { get; set; }

        [DataMember]
        public ModelCollection<SimpleRead> OutgoingReads { get; set; }

        [DataMember]
        public Nullable<int> RemovalReasonID { get; set; }

        [DataMember]
        public int DispositionID { get; set; }

        [DataMember]
        public bool NoReadings { get; set; }

        [DataMember]
        public bool DeleteAllExistingUnbilledUsage { get; set; }
    }
}
