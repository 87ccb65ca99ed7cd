/*
 * Serializable filter entry pairing an audit area's integer ID with its text.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.CodeFilters
{
    [Serializable]
    [DataContract]
    public class AuditHistoryAreaFilter
    {
        [DataMember]
        public int AuditAreaID { get; set; }

        [DataMember]
        public string AuditArea { get; set; }
    }
}
