/*
 * Carries one utility's billing inputs as a serializable data contract: service-on date, the
 * period to calculate over, previous and current advance dates, multipliers, maximum usage, usage
 * and amount overrides, and budget and bill-plan identifiers. It has no logic, and its values are
 * set and read by other code.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using NORDABEX.Shared.Models;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public partial class UtilityInfoZendeRiaing : ModelBase
    {
        [DataMember]
        public virtual int UtilityID { get; set; }

        /// <summary>
        /// Nullable, so a utility may carry no service location or bill status.
        /// </summary>
        [DataMember]
        public virtual Nullable<int> ServiceLocationID { get; set; }

        [DataMember]
        public virtual Nullable<int> BillStatusID { get; set; }

        /// <summary>
        /// Not nullable, so a value that was never set reads as DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime DateServiceOn { get; set; }

        [DataMember]
        public virtual decimal Allowances { get; set; }

        [DataMember]
        public virtual decimal Apartments { get; set; }

        [DataMember]
        public virtual decimal BaseMultiplier { get; set; }

        /// <summary>
        /// The Period Start is the date to start calculating from. 
        /// </summary>
        [DataMember]
        public virtual DateTime PeriodStartDate { get; set; }

        /// <summary>
        /// The Period End is the date to end calculating through.
        /// </summary>
        [DataMember]
        public virtual DateTime PeriodEndDate { get; set; }

        /// <summary>
        /// The Advance Date is used for Base calculations and Ratchet calculations
        /// </summary>
        [DataMember]
        public virtual Nullable<DateTime> PrevAdvanceDate { get; set; }

        /// <summary>
        /// Like PrevAdvanceDate, this is nullable, so either advance date may be absent
        /// independently of the other.
        /// </summary>
        [DataMember]
        public virtual Nullable<DateTime> CurrAdvanceDate { get; set; }

        [DataMember]
        public virtual Nullable<int> SeasonBillTypeID { get; set; }

        [DataMember]
        public virtual bool IsBaseBilled { get; set; }

        [DataMember]
        public virtual int BillDateID { get; set; }

        [DataMember]
        public virtual decimal MaxUsage { get; set; }

        /// <summary>
        /// UsageOverride and AmountOverride are plain decimals, so an unset override reads as 0.
        /// These fields alone can't tell zero from no override.
        /// </summary>
        [DataMember]
        public virtual decimal UsageOverride { get; set; }

        [DataMember]
        public virtual decimal AmountOverride { get; set; }

        [DataMember]
        public virtual bool IsBudgetBill { get; set; }

        [DataMember]
        public virtual Nullable<int> UtilBillPlanID { get; set; }

        [DataMember]
        public virtual Nullable<int> BillPlanTypeID { get; set; }

        [DataMember]
        public virtual Nullable<decimal> TierMultiplierPercentage { get; set; }

        /// <summary>
        /// Nullable like TierMultiplierPercentage, so null differs from 0.
        /// </summary>
        [DataMember]
        public virtual Nullable<decimal> TierMultiplierUsage { get; set; }
    }
}
