/*
 * Holds the serializable settings for OSG third-party printing: a username and password, an SDI
 * value, and flags for duplex, color and test-mode output.
 */
using NORDABEX.Shared.Models;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Billing.ExternalBillExport.OSG
{
    [Serializable()]
    [DataContract]
    public partial class OSGThirdPartyPrintConfig
    {
        /// <summary>
        /// The DataMember attribute still applies to Username even with the blank line between
        /// them.
        /// </summary>
        [DataMember]

        public string Username { get; set; }
       
        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string SDI { get; set; }

        [DataMember]

        public bool IsDuplex { get; set; }


        [DataMember]
        public bool IsColor { get; set; }

        [DataMember]
        public bool IsTestMode { get; set; }
    }
}
