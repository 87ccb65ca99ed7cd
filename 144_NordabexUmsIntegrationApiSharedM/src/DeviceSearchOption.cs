/*
 * Selects which device field the FindAvailableDevices routes search by. Values run from 1 to 3
 * with no zero member, so default(DeviceSearchOption) matches no named value.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Nordabex.Ums.Integration.Api.Shared.Models
{
    [Serializable]
    [DataContract(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    [XmlType(Namespace = "http://schemas.nordabex.com/umsnet/integration/api")]
    public enum DeviceSearchOption : byte
    {
        [EnumMember]
        [XmlEnum]
        SerialNo = 1,
        [EnumMember]
        [XmlEnum]
        ManufacturerSerialNo = 2,
        [EnumMember]
        [XmlEnum]
        ModelNo = 3
    }
}
