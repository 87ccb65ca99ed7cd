/*
 * Final-bill true-up choice: TrueUp is 1 and Forfeit is 2. Value 0, the default, has no name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum TrueUpFinalBillType
    {
        [EnumMember]
        [Description("True Up")]
        TrueUp = 1,

        [EnumMember]
        [Description("Forfeit")]
        Forfeit = 2
    }
}
