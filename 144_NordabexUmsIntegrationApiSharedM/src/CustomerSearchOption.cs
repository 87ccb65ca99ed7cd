/*
 * Selects which customer field the FindCustomers routes filter on, sent as the filterType path
 * segment. Values are explicit and skip 3, so casting an unlisted byte yields an unnamed value.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum CustomerSearchOption : byte
    {
        [EnumMember]
        [XmlEnum]
        AccountNo = 1,
        [EnumMember]
        [XmlEnum]
        Name = 2,
        [EnumMember]
        [XmlEnum]
        PhoneNo = 4,
        [EnumMember]
        [XmlEnum]
        EmailAddress = 5
    }
}
