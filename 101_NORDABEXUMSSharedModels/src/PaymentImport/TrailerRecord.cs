/*
 * Holds a trailer line's batch total and batch count, taken from fields BATCH_TOT and BATCH_CNT,
 * with field errors kept in the inherited ImportRecord map.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.PaymentImport
{
    [Serializable]
    [DataContract]
    public class TrailerRecord : ImportRecord
    {
        public TrailerRecord() : base(string.Empty) { }
        public TrailerRecord(string RecordText) : base(RecordText) { }

        [FieldName("BATCH_TOT")]
        [DataMember]
        public decimal BatchTotal { get; set; }

        [FieldName("BATCH_CNT")]
        [DataMember]
        public int BatchCount { get; set; }
    }
}
