/*
 * Extends the shared report limit options with the Operations Summary report criteria. These add a
 * date range, the services and commodities to cover, and a flag for including all financial data.
 * Each service row carries its ID, name, unit of measure ID, usage group and a selection flag.
 */
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace NORDABEX.UMS.Shared.Models.Reports
{
    /// <summary>
    /// Model for the Operations Summary Report Criteria
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class OperationsSummaryReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public ModelCollection<OperationSummaryService> Services { get; set; }

        [DataMember]
        public ModelCollection<CommodityItem> Commodities { get; set; }

        [DataMember]
        public bool IsIncludeAllFinancial { get; set; }
    }


    [System.Serializable]
    [DataContract]
    public class OperationSummaryService
    {
        [DataMember]
        public int ServiceID { get; set; }

        [DataMember]
        public string ServiceName { get; set; }

        [DataMember]
        public int MeasureUnitID { get; set; }

        [DataMember]
        public decimal UsageGroup { get; set; }

        /// <summary>
        /// Marks whether this service is chosen, so the list can also hold services that were
        /// offered but not picked.
        /// </summary>
        [DataMember]
        public bool IsSelected { get; set; }
    }
}
