/*
 * Bundles a CwRequest and a UmsCwExternalSOExport under an int process id, together with detail
 * text, an IsProcessed flag that the constructor clears, and a LastAccessed time that starts null.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Common.Cityworks.Models
{
    [DataContract]
    public class UmsCwBatchRequest
    {
        public UmsCwBatchRequest()
        {
            IsProcessed = false;
            LastAccessed = null;
        }

        [DataMember]
        public int ProcessID { get; set; }


        [DataMember]
        public CwRequest Request { get; set; }


        [DataMember]
        public UmsCwExternalSOExport UmsServiceOrder { get; set; }


        [DataMember]
        public string Detail { get; set; }


        [DataMember]
        public bool IsProcessed { get; set; }


        [DataMember]
        public Nullable<DateTime> LastAccessed { get; set; }


    }
}
