/*
 * Carries the settings of one rate as a serializable data contract: its type and bill period, day
 * and amount limits, proration, rounding and tier choices, and flags for overrides, advance
 * billing, stair-step and daily rating. Many settings are nullable, so a reader must tell a
 * missing value apart from zero or false. The class has no logic, and every member is a virtual
 * auto-property.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public partial class RateInfoZendeRiaing : ModelBase
    {
        [DataMember]
        public virtual int RateID { get; set; }

        [DataMember]
        public virtual int RateTypeID { get; set; }

        [DataMember]
        public virtual int BillPeriodID { get; set; }

        /// <summary>
        /// MinDays, MaxDays and MedianDays are plain integers, and nothing here checks that they
        /// are in order.
        /// </summary>
        [DataMember]
        public virtual int MinDays { get; set; }

        [DataMember]
        public virtual int MaxDays { get; set; }

        [DataMember]
        public virtual int MedianDays { get; set; }

        [DataMember]
        public virtual int RateChangeMethodID { get; set; }

        /// <summary>
        /// MinAmount and MaxAmount are not nullable, so an amount that was never set reads as 0
        /// rather than as absent.
        /// </summary>
        [DataMember]
        public virtual Decimal MinAmount { get; set; }

        [DataMember]
        public virtual Decimal MaxAmount { get; set; }

        [DataMember]
        public virtual bool IsAmountOverride { get; set; }

        [DataMember]
        public virtual bool IsUsageOverride { get; set; }

        [DataMember]
        public virtual bool InAdvance { get; set; }

        [DataMember]
        public virtual int MinimumProrateID { get; set; }

        [DataMember]
        public virtual int UsageProrateID { get; set; }

        [DataMember]
        public virtual bool IsProrateAllowance { get; set; }

        [DataMember]
        public virtual bool IsDailyRate { get; set; }

        [DataMember]
        public virtual bool IsStairStep { get; set; }

        [DataMember]
        public virtual bool RoundToNearestUnit { get; set; }

        [DataMember]
        public virtual bool WillCalcSupplemental { get; set; }

        [DataMember]
        public virtual bool CanSplitUsageOnRateChange { get; set; }

        /// <summary>
        /// BillZeroServiceDays and BillZeroMaxUsage are nullable, so null is a different state from
        /// a value of 0.
        /// </summary>
        [DataMember]
        public virtual Nullable<int> BillZeroServiceDays { get; set; }

        [DataMember]
        public virtual Nullable<decimal> BillZeroMaxUsage { get; set; }

        /// <summary>
        /// Null when no supplemental rate is given; no code here ties this ID to the
        /// WillCalcSupplemental flag.
        /// </summary>
        [DataMember]
        public virtual Nullable<int> SupplementalRateID { get; set; }

        [DataMember]
        public virtual Nullable<int> UsageCalcMethodID { get; set; }

        [DataMember]
        public virtual Nullable<int> UsageRoundDirectionID { get; set; }

        [DataMember]
        public virtual Nullable<int> UsageRoundIncrementID { get; set; }

        [DataMember]
        public virtual Nullable<int> BaseUsageCCMID { get; set; }

        /// <summary>
        /// As a nullable bool this has three states: null, false and true.
        /// </summary>
        [DataMember]
        public virtual Nullable<bool> UseUsageFactor { get; set; }

        [DataMember]
        public virtual Nullable<int> TierMultiplierTypeID { get; set; }

        /// <summary>
        /// Rate-level percentage; UtilityInfoZendeRiaing carries its own TierMultiplierPercentage
        /// for the utility.
        /// </summary>
        [DataMember]
        public virtual Nullable<decimal> TierMultiplierPercentage { get; set; }

        [DataMember]
        public virtual Nullable<bool> UseFixedMinimum { get; set; }

        [DataMember]
        public virtual Nullable<bool> UseHistoricalUsageRatchet { get; set; }

        [DataMember]
        public virtual Nullable<decimal> OffBillUsage { get; set; }

        [DataMember]
        public virtual Nullable<bool> UsePowerFactor { get; set; }
    }
}
