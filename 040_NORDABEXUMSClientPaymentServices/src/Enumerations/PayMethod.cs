using System.ComponentModel;

namespace NORDABEX.UMS.Client.PaymentServicesDashboard.Enumerations
{
    /// <summary>
    /// Payment method kinds with lower-case names; bankAccount is described as PayMethod_ECheck.
    /// </summary>
    public enum PayMethod
    {
        [Description("PayMethod_ECheck")]
        bankAccount,

        [Description("PayMethod_Card")]
        card
    }
}
