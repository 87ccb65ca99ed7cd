/*
 * Pairs a serializable request to delete an unposted payment, keyed by long payment and
 * transaction identifiers, with a plain result holding a transaction key, an optional payment key,
 * a success flag and error text.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using NORDABEX.UMS.Shared.Models;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class DeleteUnpostedPaymentRequest
    {
        [DataMember]
        public int RequestUser { get; set; }

        [DataMember]
        public long PayMasterID { get; set; }

        [DataMember]
        public long TranMasterID { get; set; }

        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        /// <summary>
        /// Nullable, so a sender can leave this date unset.
        /// </summary>
        [DataMember]
        public DateTime? DateAltered { get; set; }

        [DataMember]
        public bool VoidTransaction { get; set; }
    }

    /// <summary>
    /// Carries no serialization attributes, unlike the request, so it is not bound to the shared
    /// namespace. PayMasterID is nullable here while the request's is not.
    /// </summary>
    public class DeleteUnpostedPaymentResult
    {
        public long TranMasterID { get; set; }
        public long? PayMasterID { get; set; }
        public bool Success { get; set; }
        public string ErrorMessage { get; set; }
    }
}
