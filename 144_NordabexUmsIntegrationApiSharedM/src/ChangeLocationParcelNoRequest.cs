/*
 * Pairs a location key with a parcel number and inherits the requesting user from ChangeRequest,
 * whose member serializes ahead of these two.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class ChangeLocationParcelNoRequest: ChangeRequest
    {
        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string ParcelNo { get; set; }
    }
}
