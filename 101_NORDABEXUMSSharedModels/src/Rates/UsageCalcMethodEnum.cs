/*
 * Usage calculation method: current or average. None is 0, the value an unset field holds.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum UsageCalcMethodEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Current = 1,
        [EnumMember]
        Average = 2
    }
}
