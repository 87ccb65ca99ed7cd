/*
 * Holds a payment source in snake_case names: brand, funding, last4 and expiry, bank_name and
 * routing_number, the address parts, and the check results.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripePaymentSourceDto
    {
        public string id { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword object be the property name, which stays object for
        /// name-based binding.
        /// </summary>
        public string @object { get; set; }
        public string name { get; set; }
        public string brand { get; set; }
        public string funding { get; set; }
        public string last4 { get; set; }
        public int exp_month { get; set; }
        public int exp_year { get; set; }
        public string fingerprint { get; set; }
        public string bank_name { get; set; }
        public string routing_number { get; set; }
        public string address_line1 { get; set; }
        public string address_city { get; set; }
        public string address_state { get; set; }
        public string address_zip { get; set; }
        public string country { get; set; }
        public string cvc_check { get; set; }
        public string address_line1_check { get; set; }
        public string address_zip_check { get; set; }
    }
}
