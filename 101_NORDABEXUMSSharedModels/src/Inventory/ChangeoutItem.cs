/*
 * Data contract for one changeout at an inventory location: the incoming and outgoing item IDs,
 * the reads taken from each, register resets, and IDs for hazard level, isolation condition,
 * removal reason and outgoing disposition. UserAltered is a plain int, not a User object. Only
 * RemovalReasonID is nullable; the other IDs read zero when unset.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// Corresponds to the ChangeoutItem class in the BLL. 
    /// </summary>
    [Serializable]
    [DataContract]
    public class ChangeoutItem : ModelBase
    {
        [DataMember]
        public int InventoryLocationID { get; set; }

        [DataMember]
        public DateTime ActionDate { get; set; }

        [DataMember]
        public int UserAltered { get; set; }

        [DataMember]
        public int IncomingItemID { get; set; }

        [DataMember]
        public int IncomingHazardLevelID { get; set; }

        [DataMember]
        public int IncomingIsolationConditionID { get; set; }

        /// <summary>
        /// None of the three collections is created by the class, so each stays null until it is
        /// assigned or deserialized.
        /// </summary>
        [DataMember]
        public ModelCollection<SimpleRead> IncomingReads { get; set; }

        [DataMember]
        public int OutgoingItemID { get; set; }

        [DataMember]
        public ModelCollection<SimpleRead> OutgoingReads { get; set; }

        [DataMember]
        public Nullable<int> RemovalReasonID { get; set; }

        [DataMember]
        public int OutgoingDispositionID { get; set; }

        [DataMember]
        public ModelCollection<RegisterReset> Resets { get; set; }
    }
}
