/*
 * Bundles the services, tier multiplier types and proration options as one object; it does not
 * derive from ModelBase and leaves each collection null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public class RateAdvancedTierOptionsPrerequisiteWrapper
    {
        [DataMember]
        public ModelCollection<Service> Services { get; set; }

        [DataMember]
        public ModelCollection<TierMultiplierBasedOn> TierMultiplierTypes { get; set; }

        [DataMember]
        public ModelCollection<ProrateOption> ProrateOptions { get; set; }
    }
}
