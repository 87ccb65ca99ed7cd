/*
 * Record layout: fixed-width or delimited. None is 0, the value an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum FileConfigTypeEnum
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        Fixed = 1,

        [EnumMember]
        Delimited = 2
    }
}
