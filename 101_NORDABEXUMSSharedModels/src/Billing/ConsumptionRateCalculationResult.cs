/*
 * Carries one result row of a consumption rate calculation as a flat data contract. It joins the
 * rate detail values (cost per unit, volume allocation, tier data) with the unbilled usage row
 * they were applied to and the billed cost and usage that came out of it. It derives from no base
 * class, so it has no ModelID of its own. Every member is a virtual auto-property, serialized
 * under its own name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    /// <summary>
    /// Data contract serialization picks up only the members marked DataMember, which here is every
    /// property.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ConsumptionRateCalculationResult
    {
        [DataMember]
        public virtual int UtilityID { get; set; }
        [DataMember]
        public virtual int RateID { get; set; }
        [DataMember]
        public virtual int RateDetailID { get; set; }
        [DataMember]
        public virtual int RegisterInstallationID { get; set; }
        [DataMember]
        public virtual int InventoryItemMeterRegisterID { get; set; }
        /// <summary>
        /// Non-nullable here, while RateDetailZendeRiaing.CostPerUnit is decimal?, so whoever fills
        /// this row must choose a value when the rate detail has none.
        /// </summary>
        [DataMember]
        public virtual decimal CostPerUnit { get; set; }
        [DataMember]
        public virtual decimal VolumeAllocation { get; set; }
        /// <summary>
        /// A DateTime that is never set keeps default(DateTime), which is DateTime.MinValue, rather
        /// than being empty.
        /// </summary>
        [DataMember]
        public virtual DateTime EffectiveDate { get; set; }
        [DataMember]
        public virtual int RDTypeID { get; set; }
        [DataMember]
        public virtual int UsageDetailNo { get; set; }
        [DataMember]
        public virtual long UnbilledUsageID { get; set; }
        [DataMember]
        public virtual int MeterOpID { get; set; }
        [DataMember]
        public virtual decimal RawUsage { get; set; }
        [DataMember]
        public virtual decimal Usage { get; set; }
        [DataMember]
        public virtual bool IsPrimary { get; set; }
        [DataMember]
        public virtual bool IsChangeout { get; set; }
        [DataMember]
        public virtual decimal BilledCost { get; set; }
        [DataMember]
        public virtual decimal BilledUsage { get; set; }
        [DataMember]
        public virtual bool UseMinimum { get; set; }
        [DataMember]
        public virtual bool UseAllotment { get; set; }
        [DataMember]
        public virtual decimal Quantity { get; set; }
        [DataMember]
        public virtual bool TranInsert { get; set; }
        /// <summary>
        /// UnbilledUsageZendeRiaing holds this as long?, but here it is a plain long, so a missing
        /// history ID cannot be told apart from a set one by type alone.
        /// </summary>
        [DataMember]
        public virtual long PropertyBillHistoryID { get; set; }
        [DataMember]
        public virtual decimal TierConsumption { get; set; }
        [DataMember]
        public virtual bool GenerateWarning { get; set; }
        [DataMember]
        public virtual decimal CostPerItem { get; set; }
        /// <summary>
        /// Int16 holds at most 32767, so a wider ID from elsewhere has to be narrowed when it is
        /// assigned.
        /// </summary>
        [DataMember]
        public virtual Int16 SeasonalBillTypeID { get; set; }
        [DataMember]
        public virtual DateTime AdvanceDate { get; set; }
        [DataMember]
        public virtual int UsageRolloverTypeID { get; set; }
        [DataMember]
        public virtual decimal UsageAllowance { get; set; }
        [DataMember]
        public virtual decimal PenaltyTier { get; set; }
        [DataMember]
        public virtual decimal Variance { get; set; }
        /// <summary>
        /// This is a plain int, while UnbilledUsageZendeRiaing holds the same ID as int?. Only the
        /// ID travels here, not the override amount.
        /// </summary>
        [DataMember]
        public virtual int RegisterInstallationUsageOverrideID { get; set; }
        [DataMember]
        public virtual int TierMultiplierTypeID { get; set; }
        [DataMember]
        public virtual decimal TierMultiplierUsage { get; set; }
        [DataMember]
        public virtual decimal TierMultiplierPercentage { get; set; }
        /// <summary>
        /// TierNo is nullable here and in RateDetailZendeRiaing, so null means the row has no tier.
        /// </summary>
        [DataMember]
        public virtual int? TierNo { get; set; }
    }
}
