/*
 * Bundles the register installations, unbilled usages and register reads that are managed
 * together, tied to each other through their RegisterInstallationId values; each collection stays
 * null until it is assigned.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Inventory.ManageUnbilledUsage
{
    [DataContract]
    [Serializable]
    public class ManageUnbilledUsageInfo : ModelBase
    {
        [DataMember]
        public ModelCollection<RegisterInstallation> RegisterInstallations { get; set; }
        [DataMember]
        public ModelCollection<UnbilledUsage> UnbilledUsages { get; set; }
        [DataMember]
        public ModelCollection<RegisterRead> RegisterReads { get; set; }

    }
}
