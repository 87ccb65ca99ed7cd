/*
 * Plain data object for one payment request. It holds the payment type and amount, gateway,
 * company, location and customer identifiers, relay and receipt URLs, and invoice and account
 * references. It also carries description and custom-data text, an optional merchant services fee
 * with its key, and an optional wallet item.
 */
namespace NORDABEX.UMS.Shared.Models.Payments.Wallet
{
    public class PaymentInfo
    {
        public PaymentType PaymentType { get; set; }
        public decimal Amount { get; set; }
        public int GatewayId { get; set; }
        public int CompanyId { get; set; }
        public int LocationID { get; set; }
        public string RelayUrl { get; set; }
        public string ReceiptLinkUrl { get; set; }
        public string Invoice { get; set; }
        public string LocationNumber { get; set; }
        public string AccountNumber { get; set; }
        public int CustomerID { get; set; }
        public string Username { get; set; }
        public string Description { get; set; }
        public string CustomData { get; set; }
        /// <summary>
        /// Nullable, so a fee that was never set stays distinct from a zero fee.
        /// </summary>
        public decimal? MerchantServicesFee { get; set; }
        public string MerchantServicesKey { get; set; }
        public int UserId { get; set; }
        public int? WalletItemId { get; set; }
    }
}
