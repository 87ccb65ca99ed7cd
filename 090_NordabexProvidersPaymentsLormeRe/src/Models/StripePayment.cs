/*
 * Payment data for one charge: customer, user, company, location and account ids, amount and
 * currency, a token or BankToken source, the application fee, relay and receipt URLs, wallet
 * options, account-type details and string metadata.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripePayment
	{
		public int customerId { get; set; }
		public string accountNumber { get; set; }
		public string locationNumber { get; set; }
		public int locationId { get; set; }
		public string account_id { get; set; }
		/// <summary>
		/// Decimal here, while StripeFormParameter holds amount as a string and the history models
		/// hold integer amounts.
		/// </summary>
		public decimal amount { get; set; }
		public string publishable { get; set; }
		public string token { get; set; }
		public string currency { get; set; }
		public string description { get; set; }
		public string invoice { get; set; }
		public string relayUrl { get; set; }
		public string receiptUrl { get; set; }
		public bool save_to_wallet { get; set; }
		public int companyId { get; set; }
		public int gatewayId { get; set; }
		public string vendor { get; set; }
		public int userId { get; set; }
		public string emailAddress { get; set; }
		public decimal application_fee { get; set; }
		public int walletItemId { get; set; }
		public string customer { get; set; }
		public int accountTypeID { get; set; }
		public string accountType { get; set; }
		public string utilityName { get; set; }
		public string feeMetadata { get; set; }
		public bool isMiscPayment { get; set; }
		public Dictionary<string, string> metadata { get; set; }
		/// <summary>
		/// Bank source as a BankToken, beside the plain token string.
		/// </summary>
		public BankToken source { get; set; }
		public bool card_present { get; set; }
	}
}
