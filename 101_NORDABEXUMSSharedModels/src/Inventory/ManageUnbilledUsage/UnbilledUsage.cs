/*
 * Describes one unbilled usage entry with its raw usage, the optional start and end reads it was
 * measured between, and the service locations it is spread over. UnbilledUsageServiceLocation
 * points back to its entry through UnbilledUsageId.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage
{
    [DataContract]
    [Serializable]
    public class UnbilledUsage : ModelBase
    {
        /// <summary>
        /// Stored in the inherited LongModelID, and matched by
        /// UnbilledUsageServiceLocation.UnbilledUsageId.
        /// </summary>
        [DataMember]
        public long UnbilledUsageId
        {
            get { return LongModelID; }
            set { LongModelID = value; }
        }
        [DataMember]
        public int RegisterInstallationId { get; set; }
        [DataMember]
        public decimal RawUsage { get; set; }
        /// <summary>
        /// Both are long?, matching the type of RegisterRead.RegisterReadId, and either may be null
        /// when that read is missing.
        /// </summary>
        [DataMember]
        public long? StartReadId { get; set; }
        [DataMember]
        public long? EndReadId { get; set; }
        [DataMember]
        public ModelCollection<UnbilledUsageServiceLocation> UnbilledUsageServiceLocations { get; set; }
    }

    /// <summary>
    /// Names one service, by name and abbreviation, that an unbilled usage entry applies to.
    /// </summary>
    [DataContract]
    [Serializable]
    public class UnbilledUsageServiceLocation : ModelBase
    {
        [DataMember]
        public long UnbilledUsageId { get; set; }
        [DataMember]
        public string ServiceName { get; set; }
        [DataMember]
        public string ServiceAbbreviation { get; set; }
    }
}
