/*
 * Defines a byte-backed status scale (Success at zero, then Information, Warning and Error) that
 * WCF data-contract and XML serialization write by member name in the API namespace.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum ActionStatus : byte
    {
        [EnumMember]
        [XmlEnum]
        Success = 0,
        [EnumMember]
        [XmlEnum]
        Information,
        [EnumMember]
        [XmlEnum]
        Warning,
        [EnumMember]
        [XmlEnum]
        Error
    }
}
