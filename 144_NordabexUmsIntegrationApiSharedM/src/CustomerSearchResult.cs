/*
 * Extends SearchResult with a bill-group flag and a primary phone number, so one search hit can
 * carry both alongside the base data.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class CustomerSearchResult : SearchResult
    {
        [DataMember]
        public bool IsBillGroup { get; set; }
        [DataMember]
        public string PrimaryPhoneNo { get; set; }
    }
}
