/*
 * How an average counts against current usage: the average only, the greater of the two, or the
 * lesser. None is 0.
 */
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum AverageCCMType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        AverageOnly = 1,
        [EnumMember]
        GreaterOfAverageAndCurrent = 2,
        [EnumMember]
        LesserOfAverageAndCurrent = 3
    }
}
