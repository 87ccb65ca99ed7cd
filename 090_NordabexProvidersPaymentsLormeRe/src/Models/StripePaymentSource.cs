/*
 * Flat description of a payment source that holds card fields (brand, expiry, funding, address and
 * CVC check results) and bank fields (holder, bank name, routing number, nested BankDetails), plus
 * an object-kind string and a customer link.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class StripePaymentSource
	{
		public string id { get; set; }
		public string address_city { get; set; }
		public string address_country { get; set; }
		public string address_line1 { get; set; }
		public string address_state { get; set; }
		public string address_zip { get; set; }
		public string brand { get; set; }
		public string fingerprint { get; set; }
		public string country { get; set; }
		public int exp_month { get; set; }
		public int exp_year { get; set; }
		public string last4 { get; set; }
		public string name { get; set; }
		public string account_holder_name { get; set; }
		public string funding { get; set; }
		public string address_line1_check { get; set; }
		public string address_zip_check { get; set; }
		public string cvc_check { get; set; }
		public string bank_name { get; set; }
		public string routing_number { get; set; }
		/// <summary>
		/// The @ prefix lets the keyword object serve as the property name.
		/// </summary>
		public string @object { get; set; }
		public string customer { get; set; }
		public BankDetails bank_account { get; set; }
	}
}
