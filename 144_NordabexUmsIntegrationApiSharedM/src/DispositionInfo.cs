/*
 * Pairs an int disposition key with its description text for serialization under the shared
 * integration namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [DataContract(Namespace = "http://schemas.umsnet.example/integration/api")]
    [XmlType(Namespace = "http://schemas.umsnet.example/integration/api")]
    [Serializable]
    public class DispositionInfo
    {
        [DataMember]
        public int DispositionID { get; set; }

        [DataMember]
        public string Description { get; set; }
    }
}
