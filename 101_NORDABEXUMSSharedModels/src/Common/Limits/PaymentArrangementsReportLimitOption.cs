using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the payment arrangements report: which date the range applies to, the
    /// range itself, and the arrangement statuses to include.
    /// </summary>
    [Serializable]
    [DataContract]
    public class PaymentArrangementsReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public PaymentArrangementsReportDateFilter DateFilter { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Statuses are full ArrangementStatus models. They can be compared against
        /// ArrangementStatusType values with that class's operators.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<ArrangementStatus> ArrangementStatuses { get; set; }
    }
}
