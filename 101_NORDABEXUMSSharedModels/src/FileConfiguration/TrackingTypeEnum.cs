/*
 * Tracking moment: on start, on change or before change. None is 0, the value an unset field
 * holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum TrackingTypeEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        OnStart = 1,
        [EnumMember]
        OnChange = 2,
        [EnumMember]
        BeforeChange = 3
    }
}
