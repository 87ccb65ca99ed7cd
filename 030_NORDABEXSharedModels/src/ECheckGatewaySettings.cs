/*
 * Holds the connection and account settings for an e-check gateway: credentials, a primary and a
 * secondary host, a port, a timeout and merchant, location and form identifiers. Deriving from
 * ModelBase adds the base IDs, row version and change events.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.Shared.Models
{
    [DataContract, Serializable]
    public class ECheckGatewaySettings : ModelBase
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string HostAddress { get; set; }

        [DataMember]
        public string SecondaryHostAddress { get; set; }

        /// <summary>
        /// The port and the timeout are plain ints, so both read as zero when never set.
        /// </summary>
        [DataMember]
        public int HostPort { get; set; }

        [DataMember]
        public int Timeout { get; set; }

        [DataMember]
        public string Partner { get; set; }

        [DataMember]
        public string MerchantID { get; set; }

        [DataMember]
        public string LocationID { get; set; }

        [DataMember]
        public string FormID { get; set; }
    }
}
