/*
 * Base for the change requests that holds only the requesting user's int key. Each subclass
 * inherits this key and, under data-contract rules, serializes it before its own members.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class ChangeRequest
    {
        [DataMember]
        public int RequestUser { get; set; }
    }
}
