/*
 * Filters ListExternalServiceOrders through its genProcess argument, with All as zero. Unlike the
 * sibling enums it keeps the default int backing rather than byte.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum ServiceOrderProcess
    {
        [EnumMember]
        [XmlEnum]
        All = 0,
        [EnumMember]
        [XmlEnum]
        Manual = 1,
        [EnumMember]
        [XmlEnum]
        Shutoff = 2,
        [EnumMember]
        [XmlEnum]
        SituationCode = 3
    }
}
