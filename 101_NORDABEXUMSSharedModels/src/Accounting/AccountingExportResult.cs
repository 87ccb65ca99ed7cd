/*
 * Reports an accounting export: whether it succeeded, a table of records that failed, the produced
 * file text and the total record count.
 */
using System;
using System.Runtime.Serialization;
using System.Data;

namespace NORDABEX.UMS.Shared.Models.Accounting
{
    [Serializable]
    [DataContract]
    public class AccountingExportResult
    {
        [DataMember]
        public Boolean Success { get; set; }

        [DataMember]
        public DataTable ErrorRecords { get; set; }

        [DataMember]
        public string FileContent { get; set; }

        [DataMember]
        public int TotalRecords { get; set; }
    }
}
