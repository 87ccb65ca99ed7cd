/*
 * Holds usage settings for a rate: the calculation method, rounding, stair-step and daily flags,
 * override, maximum cost, proration, GL code, an alternate service and a commodity adjustment
 * rate.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates {
    [Serializable]
    [DataContract]
    public class RateUsage : ModelBase {
        [DataMember]
        public virtual int RateID {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public virtual Rate Rate { get; set; }

        [DataMember]
        public virtual Service AltService { get; set; }

        [DataMember]
        public virtual UsageCalcMethod UsageCalcMethod { get; set; }

        [DataMember]
        public virtual RoundDirection RoundDirection { get; set; }

        [DataMember]
        public virtual RoundIncrement RoundIncrement { get; set; }

        [DataMember]
        public virtual bool IsStairStep { get; set; }

        [DataMember]
        public virtual bool IsDailyRate { get; set; }

        [DataMember]
        public virtual RateOverride RateOverride { get; set; }

        [DataMember]
        public virtual decimal UsageMaxCost { get; set; }

        [DataMember]
        public virtual bool RoundToNearUnit { get; set; }

        [DataMember]
        public virtual ProrateOption Prorate { get; set; }

        [DataMember]
        public virtual GLCode UsageGLCode { get; set; }

        [DataMember]
        public virtual Rate CommodityAdjustmentRate { get; set; }
    }
}
