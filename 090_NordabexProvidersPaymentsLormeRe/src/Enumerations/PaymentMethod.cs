/*
 * Lists payment method strings; bankAccount is camelCase, unlike most value sets here.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class PaymentMethod
    {
        public static string bankAccount => "bankAccount";
        public static string card => "card";
    }
}
