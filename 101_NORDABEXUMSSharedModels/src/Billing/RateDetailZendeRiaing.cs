/*
 * Carries one rate detail row as a data contract. Most of its values are nullable, so a row fills
 * in only the columns that apply to its kind of detail, such as cost per unit, meter size, tier,
 * usage allowance or a date window.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class RateDetailZendeRiaing : ModelBase
    {
        [DataMember]
        public virtual int RateDetailID { get; set; }
        [DataMember]
        public virtual int RateID { get; set; }
        [DataMember]
        public virtual int RDTypeID { get; set; }
        /// <summary>
        /// The only date that must be set; StartDate, EndDate and EffectiveDays are all optional.
        /// </summary>
        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }
        /// <summary>
        /// Nullable here, but ConsumptionRateCalculationResult.CostPerUnit is not, so a null must
        /// be resolved before a result is built from this row.
        /// </summary>
        [DataMember]
        public virtual decimal? CostPerUnit { get; set; }
        [DataMember]
        public virtual int? MFItemID { get; set; }
        [DataMember]
        public virtual int? MeterSizeID { get; set; }
        [DataMember]
        public virtual decimal? VolumeAllocation { get; set; }
        [DataMember]
        public virtual int? TierNo { get; set; }
        [DataMember]
        public virtual decimal? UnitVolume { get; set; }
        [DataMember]
        public virtual DateTime? StartDate { get; set; }
        [DataMember]
        public virtual DateTime? EndDate { get; set; }
        [DataMember]
        public virtual int? EffectiveDays { get; set; }
        [DataMember]
        public virtual int? UsageRolloverTypeID { get; set; }
        [DataMember]
        public virtual decimal? UsageAllowance { get; set; }
        [DataMember]
        public virtual decimal? PenaltyTier { get; set; }
        /// <summary>
        /// As a bool?, this has three states: true, false and unset (null).
        /// </summary>
        [DataMember]
        public virtual bool? TierMultiplierExcluded { get; set; }
    }
}
