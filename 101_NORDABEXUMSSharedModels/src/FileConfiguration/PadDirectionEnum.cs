/*
 * Side that padding goes on: left or right. None is 0, the value an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum PadDirectionEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Left = 1,
        [EnumMember]
        Right = 2
    }
}
