/*
 * Read-only properties that return the receipt type codes MERCHANT and CUSTOMER.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    public static class ReceiptType
    {
        public static string Merchant { get { return "MERCHANT"; } }
        public static string Customer { get { return "CUSTOMER"; } }
    }
}
