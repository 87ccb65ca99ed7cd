/*
 * Reports the outcome of a batch run as an error flag, an error message, and a DataTable of the
 * records that failed.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common
{
    [Serializable]
    [DataContract()]
    public partial class BatchProcessResult : ModelBase
    {
        public BatchProcessResult() { }

        [DataMember]
        public String ErrorMessage { get; set; }

        [DataMember]
        public bool HasError { get; set; }

        [DataMember]
        public System.Data.DataTable ErrorRecords { get; set; }
    }
}
