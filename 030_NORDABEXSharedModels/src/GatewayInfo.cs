/*
 * Pairs a gateway Vendor with a test-mode flag and an optional Proxy, on top of the ModelBase
 * members.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class GatewayInfo : ModelBase
    {
        [DataMember]
        public Vendor Vendor { get; set; }

        [DataMember]
        public bool IsTestMode { get; set; }

        [DataMember]
        public Proxy Proxy { get; set; }
    }
}
