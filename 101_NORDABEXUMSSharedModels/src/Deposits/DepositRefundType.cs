/*
 * Refund choices numbered 1 to 4, each with display text in Description. No member is 0, so the
 * default value has no name.
 */
using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Deposits
{
    [DataContract]
    public enum DepositRefundType
    {
        [EnumMember]
        [Description("No Refund")]
        NoRefund = 1,

        [EnumMember]
        [Description("Refund All")]
        RefundAll = 2,

        [EnumMember]
        [Description("Refund Fixed")]
        RefundFixed = 3,

        [EnumMember]
        [Description("Refund Percent")]
        RefundPercent = 4,

        // The entries above under the names the deposit code view model uses.
        FixedRefundAmount = RefundFixed,
        /// <summary>
        /// Equal to RefundPercent (4), so a switch can have a case for only one of the two names.
        /// </summary>
        PercentofOriginalAmount = RefundPercent
    }
}
