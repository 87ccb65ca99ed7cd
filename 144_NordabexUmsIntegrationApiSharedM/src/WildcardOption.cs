/*
 * Selects the match mode sent as the wildcardOption segment of the wider search routes. Matches is
 * zero, so a default value asks for Matches.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum WildcardOption : byte
    {
        [EnumMember]
        [XmlEnum]
        Matches = 0,
        [EnumMember]
        [XmlEnum]
        StartsWith = 1,
        [EnumMember]
        [XmlEnum]
        EndsWith = 2,
        [EnumMember]
        [XmlEnum]
        Contains = 3
    }
}
