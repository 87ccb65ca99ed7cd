using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Limit options for the audit history report: a date range, the audit areas and users to
    /// include, and a flag for web users.
    /// </summary>
    [Serializable]
    [DataContract]
    public class AuditHistoryReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Areas are sent as AuditHistoryAreaFilter entries, so each one carries both its ID and
        /// its text.
        /// </summary>
        [DataMember]
        public ModelCollection<AuditHistoryAreaFilter> AuditAreas { get; set; }

        [DataMember]
        public ModelCollection<User> Users { get; set; }

        [DataMember]
        public bool IncludeWebUsers { get; set; }
    }
}
