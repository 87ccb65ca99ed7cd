/*
 * True-up billing schedules numbered 1 to 4, each with Description display text. No member is 0,
 * so default(TrueUpBillType) has no name. Both 2 and 4 include rollover.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    [Serializable]
    [DataContract]
    public enum TrueUpBillType
    {
        [EnumMember]
        [Description("Every bill")]
        EveryBill = 1,

        [EnumMember]
        [Description("Every bill with rollover")]
        EveryBillWithRollOver = 2,

        [EnumMember]
        [Description("Specific month")]
        SpecificMonth = 3,

        [EnumMember]
        [Description("Every bill with rollover and true up")]
        EveryBillWithRollOverTrueUp = 4
    }
}
