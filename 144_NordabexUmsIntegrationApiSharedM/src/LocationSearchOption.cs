/*
 * Selects the location field the FindLocations routes filter on. Values are explicit, begin at 6
 * and jump from 10 to 17, so the default of zero or any unlisted number maps to no named member.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum LocationSearchOption : byte
    {
        [EnumMember]
        [XmlEnum]
        LocationNo = 6,
        [EnumMember]
        [XmlEnum]
        LocationDescription = 7,
        [EnumMember]
        [XmlEnum]
        StreetNoNameSuffix = 8,
        [EnumMember]
        [XmlEnum]
        StreetNameNoSuffix = 9,
        [EnumMember]
        [XmlEnum]
        ParcelNo = 10,
        [EnumMember]
        [XmlEnum]
        UnitNoStreetNameNoSuffix = 17
    }
}
