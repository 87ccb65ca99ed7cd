/*
 * True-up rate basis. None (0) has no Description, but the others do, and CurrentRateForfeitExcess
 * is described as Forfeit Excess Usage rather than by its name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum TrueUpRateType
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        [Description("Current Rate")]
        CurrentRate = 1,

        [EnumMember]
        [Description("Fair Market Value")]
        FairMarketValue = 2,

        [EnumMember]
        [Description("Forfeit Excess Usage")]
        CurrentRateForfeitExcess = 3
    }
}
