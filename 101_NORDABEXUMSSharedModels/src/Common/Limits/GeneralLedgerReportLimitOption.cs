/*
 * Limits a general ledger report by report option, date range, session ID and include options;
 * inherited CompanyID reads through Company and stays zero while Company is null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class GeneralLedgerReportLimitOption : ReportLimitOption
    {
        [DataMember]
        public GeneralLedgerReportOption ReportOption { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public int SessionID { get; set; }

        [DataMember]
        public GeneralLedgerIncludeOptions IncludeOptions { get; set; }
    }
}
