/*
 * Serializable data-contract record for one SLIP tier. It holds a tier number and SLIP code ID, a
 * tier unit amount with a cost and a percentage, a CCM ID, and flags for additional delinquency
 * and active state, all as plain auto-properties with no validation.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Delinquency
{
    [Serializable, DataContract]
    public class SLIPTier : ModelBase
    {
        [DataMember]
        public Int32 SLIPTierID { get; set; }

        [DataMember]
        public Boolean IsAdditionalDelq { get; set; }

        [DataMember]
        public Int32 SLIPTierNo { get; set; }

        [DataMember]
        public Int32 SLIPCodeID { get; set; }

        [DataMember]
        public Decimal TierUnits { get; set; }

        [DataMember]
        public Decimal SLIPCost { get; set; }

        [DataMember]
        public Decimal SLIPPercent { get; set; }

        [DataMember]
        public Int32 CCMID { get; set; }

        [DataMember]
        public Boolean IsActive { get; set; }
    }
}
