using NORDABEX.UMS.Shared.Models.Admin;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    /// <summary>
    /// Base for report filters, adding report identity, view and sort order to the common filter.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ReportLimitOption : LimitOption
    {
        /// <summary>
        /// Reads and writes through Company; while Company is null this reads as zero and
        /// assignments are ignored, including during deserialization.
        /// </summary>
        [DataMember]
        public int CompanyID { get { return Company == null ? 0 : Company.CompanyID; } set { if (Company != null) Company.CompanyID = value; } }

        [DataMember]
        public int ReportTypeID { get; set; }

        [DataMember]
        public int ReportQueryID { get; set; }

        [DataMember]
        public ReportViewEnum ReportView { get; set; }

        [DataMember]
        public string SortOrder { get; set; }
    }
}
