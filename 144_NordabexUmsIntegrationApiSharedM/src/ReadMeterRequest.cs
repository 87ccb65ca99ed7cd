/*
 * Request that adds a set of register readings to the members inherited from ChangeRequest. The
 * Readings collection is null after deserialization when the sender leaves it out.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public class ReadMeterRequest : ChangeRequest
    {
        [DataMember]
        public IEnumerable<RegisterReadInfo> Readings { get; set; }
    }
}
