/*
 * Lists the four cancellation reason strings; each property returns a constant literal equal to
 * its own name.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class PaymentIntentCancellationReason
    {
        public static string duplicate => "duplicate";
        public static string fraudulent => "fraudulent";
        public static string requested_by_customer => "requested_by_customer";
        public static string abandoned => "abandoned";
    }
}
