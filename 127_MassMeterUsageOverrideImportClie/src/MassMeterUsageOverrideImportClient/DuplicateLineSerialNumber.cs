/*
 * Serializable data-contract row naming one duplicated import line by its line number and serial
 * number, with an error message.
 */
using System;
using System.Runtime.Serialization;

namespace MassMeterUsageOverrideImportClient
{
    [Serializable]
    [DataContract]
    public class DuplicateLineSerialNumber
    {
        [DataMember]
        public virtual string LineNumber { get; set; }

        [DataMember]
        public virtual string SerialNumber { get; set; }

        [DataMember]
        public virtual string ErrorMsg { get; set; }
    }
}
