/*
 * Carries one unbilled usage row for a register installation as a data contract. It holds the rate
 * and meter keys, the raw and adjusted usage, optional actual, average and budgeted figures, an
 * optional usage override and the flags that describe the row. Its usage and ID values line up
 * with the members of the same name in ConsumptionRateCalculationResult, though several of them
 * are nullable here.
 */
using System;
using System.Runtime.Serialization;

using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Billing
{
    [Serializable]
    [DataContract]
    public class UnbilledUsageZendeRiaing: ModelBase
    {
        [DataMember]
        public virtual int UtilityID { get; set; }
        [DataMember]
        public virtual int RateID { get; set; }
        /// <summary>
        /// Kept apart from RegisterInstallationID, so a row can record both the installation it
        /// started from and the register installation it now belongs to.
        /// </summary>
        [DataMember]
        public virtual int OriginalInstallationID { get; set; }
        [DataMember]
        public virtual int InventoryItemMeterRegisterID { get; set; }
        [DataMember]
        public virtual int RegisterInstallationID { get; set; }
        [DataMember]
        public virtual int ReadMeasurementTypeID { get; set; }
        [DataMember]
        public virtual bool UseMin { get; set; }
        [DataMember]
        public virtual bool UseAllowance { get; set; }
        [DataMember]
        public virtual int MeterSizeID { get; set; }
        [DataMember]
        public virtual DateTime DateInstalled { get; set; }
        [DataMember]
        public virtual long UnbilledUsageID { get; set; }
        [DataMember]
        public virtual int MeterOpID { get; set; }
        /// <summary>
        /// The raw and adjusted usage travel together, so both the original and the final figures
        /// are available.
        /// </summary>
        [DataMember]
        public virtual decimal RawUsage { get; set; }
        [DataMember]
        public virtual decimal Usage { get; set; }
        /// <summary>
        /// These three are nullable, so null is kept apart from a real reading of zero.
        /// </summary>
        [DataMember]
        public virtual decimal? ActualUsage { get; set; }
        [DataMember]
        public virtual decimal? AverageUsage { get; set; }
        [DataMember]
        public virtual decimal? BudgetedUsage { get; set; }
        [DataMember]
        public virtual long? PropertyBillHistoryID { get; set; }
        /// <summary>
        /// The override ID and the override amount are both optional and are set independently of
        /// each other.
        /// </summary>
        [DataMember]
        public virtual int? RegisterInstallationUsageOverrideID { get; set; }
        [DataMember]
        public virtual decimal? RegisterInstallationUsageOverride { get; set; }
        [DataMember]
        public virtual int UsageDetailNo { get; set; }
        [DataMember]
        public virtual bool IsActive { get; set; }
        [DataMember]
        public virtual bool IsPrimary { get; set; }
        [DataMember]
        public virtual bool IsChangeout { get; set; }
        [DataMember]
        public virtual bool IsInWindowPeriod { get; set; }
        /// <summary>
        /// Non-nullable, so a row that is never given a date holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public virtual DateTime UnbilledUsageDate { get; set; }
    }
}
