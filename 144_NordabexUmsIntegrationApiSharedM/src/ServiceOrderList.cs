/*
 * Picks the field ListServiceOrderInfo applies its filter text to, from assignee code and name to
 * location, customer, route, dates and order number. All is zero and is therefore the default.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum ServiceOrderList : byte
    {
        [EnumMember]
        [XmlEnum]
        All = 0,
        [EnumMember]
        [XmlEnum]
        AssignedToCode = 1,
        [EnumMember]
        [XmlEnum]
        LocationNo = 2,
        [EnumMember]
        [XmlEnum]
        CustomerNo = 3,
        [EnumMember]
        [XmlEnum]
        RouteNo = 4,
        /// <summary>
        /// IssuedDate and ScheduledDate are still paired with a string filterText, because that is
        /// the only filter value ListServiceOrderInfo accepts.
        /// </summary>
        [EnumMember]
        [XmlEnum]
        IssuedDate = 5,
        [EnumMember]
        [XmlEnum]
        ScheduledDate = 6,
        [EnumMember]
        [XmlEnum]
        AssignedToName = 7,
        [EnumMember]
        [XmlEnum]
        ServiceOrderNumber = 8
    }
}
