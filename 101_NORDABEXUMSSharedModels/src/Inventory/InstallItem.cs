using NORDABEX.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Inventory
{
    /// <summary>
    /// This is a new object created to save a Install or Remove from the DB so it is updated to support the mulitple new changes.
    /// paramName Item was About BF Update SO it uses is has a nullable BFTR
    /// </summary>
    [Serializable]
    [DataContract]
    public class InstallItem : ModelBase
    {
        /// <summary>
        /// Request payload for one install or removal action, carried by plain IDs rather than
        /// object graphs.
        /// </summary>
        [DataMember]
        public int LocationID { get; set; }
        [DataMember]
        public int? InventoryLocationID { get; set; }
        [DataMember]
        public DateTime ActionDate { get; set; }
        [DataMember]
        public int UserAltered { get; set; }
        /// <summary>
        /// Null when nothing is being installed, as in a removal-only action.
        /// </summary>
        [DataMember]
        public int? IncomingItemID { get; set; }
        [DataMember]
        public int? IncomingHazardLevelID { get; set; }
        [DataMember]
        public int? IncomingIsolationConditionID { get; set; }

        [DataMember]
        public ModelCollection<SimpleRead> IncomingReads { get; set; }

        /// <summary>
        /// Null when nothing is being removed, as in an install into an empty spot.
        /// </summary>
        [DataMember]
        public int? OutgoingItemID { get; set; }

        [DataMember]
        public ModelCollection<SimpleRead> OutgoingReads { get; set; }

        [DataMember]
        public RemovalReason RemovalReason { get; set; }

        [DataMember]
        public Disposition OutgoingDisposition { get; set; }

        /// <summary>
        /// This is collection of register resets that can occur with each AMR change, these have been added due to the
        /// new Registered meters support.
        /// </summary>
        [DataMember]
        public ModelCollection<RegisterReset> Resets { get; set; }
    }
}
