/*
 * Deposit transaction kinds numbered 1 to 7, each with display text in its Description attribute.
 * No member is 0, so default(DepositMasterTranType) is an unnamed value.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [DataContract]
    public enum DepositMasterTranType
    {
        [EnumMember]
        [Description("Depoist Charge")]
        Charge = 1,

        [EnumMember]
        [Description("Deposit Interest")]
        Interest = 2,

        [EnumMember]
        [Description("Deposit Adjustment")]
        Adjustment = 3,

        [EnumMember]
        [Description("Deposit Payment")]
        Payment = 4,

        [EnumMember]
        [Description("Deposit Payment Reversal")]
        Reversal = 5,

        /// <summary>
        /// One value covers both consumed and refunded deposits, so this field alone cannot tell
        /// the two outcomes apart.
        /// </summary>
        [EnumMember]
        [Description("Deposit Consumed/Refunded")]
        ConsumedOrRefunded = 6,

        [EnumMember]
        [Description("Deposit Void")]
        Void = 7
    }
}
