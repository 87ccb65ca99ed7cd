using System.ComponentModel;

namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    /// <summary>
    /// Balance-history transaction types; the Description text is what the back end filters on.
    /// </summary>
    public enum TranType
    {
        [Description("payment_refund")]
        payment_refund
    }
}
