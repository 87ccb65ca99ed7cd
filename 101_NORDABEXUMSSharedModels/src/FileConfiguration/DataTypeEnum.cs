/*
 * Data types a configured field can take, serialized by member name. None is 0, so an unset field
 * has no type, and Currency is a separate value from Decimal.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum DataTypeEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        String = 1,
        [EnumMember]
        Integer = 2,
        [EnumMember]
        Decimal = 3,
        [EnumMember]
        DateTime = 4,
        [EnumMember]
        Currency = 5,
        [EnumMember]
        Boolean = 6
    }
}
