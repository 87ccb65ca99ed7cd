/*
 * ProviderToken holds the customer and payment token pair that CreateToken returns;
 * ProviderTokenDetail holds the card's last four digits, expiry and type from GetTokenDetail.
 */
using System;

namespace Nordabex.Providers.Payments.Core
{
    public class ProviderToken
    {
        public string CustomerToken { get; set; }
        public string PaymentToken { get; set; }
    }

    public class ProviderTokenDetail
    {
        public string Last4 { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string CardType { get; set; }
    }
}
