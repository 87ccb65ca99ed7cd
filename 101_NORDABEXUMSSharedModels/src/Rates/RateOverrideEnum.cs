/*
 * Which part of a rate is overridden: fixed or usage. None is 0, the value an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum RateOverrideEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Fixed = 1,
        [EnumMember]
        Usage = 2
    }
}
