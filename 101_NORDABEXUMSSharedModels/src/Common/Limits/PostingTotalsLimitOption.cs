/*
 * Limits a posting totals report by option, transaction options, one session or a list of
 * sessions, a date range, batch and user; inherited CompanyID reads through Company.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public class PostingTotalsLimitOption : ReportLimitOption
    {
        [DataMember]
        public PostingTotalsOption PostingTotalsOption { get; set; }

        [DataMember]
        public TransactionOptions TransactionOption { get; set; }

        [DataMember]
        public Int64 SessionID { get; set; }

        /// <summary>
        /// Separate from SessionID and null unless assigned.
        /// </summary>
        [DataMember]
        public List<Int64> SessionIDs { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public Batch Batch { get; set; }

        [DataMember]
        public User User { get; set; }
    }
}
