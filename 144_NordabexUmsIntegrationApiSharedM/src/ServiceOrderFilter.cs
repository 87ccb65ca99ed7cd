/*
 * Narrows ListExternalServiceOrders by route number or cycle code, matched against its filter
 * text. All is zero and is therefore the default value.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum ServiceOrderFilter : byte
    {
        [EnumMember]
        [XmlEnum]
        All = 0,
        [EnumMember]
        [XmlEnum]
        RouteNo = 1,
        [EnumMember]
        [XmlEnum]
        CycleCode = 2
    }
}
