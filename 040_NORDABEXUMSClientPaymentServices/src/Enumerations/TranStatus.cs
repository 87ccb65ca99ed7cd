using System.ComponentModel;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// Transaction statuses with lower-case member names, each described as TranStatus_ followed by
    /// the capitalized name, so pending is described as TranStatus_Pending.
    /// </summary>
    public enum TranStatus
    {
        [Description("TranStatus_Succeeded")]
        succeeded,

        [Description("TranStatus_Pending")]
        pending,

        [Description("TranStatus_Failed")]
        failed,

        [Description("TranStatus_Disputed")]
        disputed,

        [Description("TranStatus_Refunded")]
        refunded,

        [Description("TranStatus_Returned")]
        returned
    }
}
