using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the adjustments report: a date range, a flag for adjustments with no code,
    /// and the adjustment reasons to include.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AdjustmentsReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public bool IncludeNoCodeAdjustments { get; set; }

        [DataMember]
        public ModelCollection<AdjustmentReason> AdjustmentReasons { get; set; }
    }
}
