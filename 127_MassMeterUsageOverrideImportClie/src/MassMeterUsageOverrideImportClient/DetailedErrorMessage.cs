/*
 * Serializable data-contract row describing one rejected import line by its serial number, the
 * column holding bad data, and a message.
 */
using System;
using System.Runtime.Serialization;

namespace MassMeterUsageOverrideImportClient
{
    [Serializable]
    [DataContract]
    public class DetailedErrorMessage
    {
        [DataMember]
        public virtual string ErrorColumn { get; set; }

        [DataMember]
        public virtual string SerialNumber { get; set; }

        [DataMember]
        public virtual string ErrorMsg { get; set; }
    }
}
