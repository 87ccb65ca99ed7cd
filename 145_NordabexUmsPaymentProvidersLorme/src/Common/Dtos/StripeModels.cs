/*
 * Plain data classes shaped like Stripe API payloads: charge and refund requests, bank-account
 * tokens, paged list responses, and Terminal readers and locations. They hold no logic and share
 * no state. Property names keep Stripe's lowercase and snake_case field names, so name-based JSON
 * binding matches the wire format without attributes.
 */
namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos
{
    /// <summary>
    /// Context carried with a charge; fee is nullable so an absent fee stays distinct from a fee of
    /// zero.
    /// </summary>
    public class StripeChargeMetadata
    {
        public int companyId { get; set; }
        public string accountNumber { get; set; }
        public int customerId { get; set; }
        public string locationNumber { get; set; }
        public int locationId { get; set; }
        public string description { get; set; }
        public string invoice { get; set; }
        public int gatewayId { get; set; }
        public string emailAddress { get; set; }
        public string accountType { get; set; }
        public int accountTypeId { get; set; }
        public string utilityName { get; set; }
        public decimal? fee { get; set; }
        public string name { get; set; }
        public string address_line1 { get; set; }
        public string address_city { get; set; }
        public string address_state { get; set; }
        public string address_zip { get; set; }
    }

    /// <summary>
    /// Charges a saved customer by its id, where the token variant charges a one-time token
    /// instead.
    /// </summary>
    public class StripeChargeCustomerRequest : StripeChargeRequest
    {
        public string customer { get; set; }
    }

    public class StripeChargeTokenRequest : StripeChargeRequest
    {
        public string token { get; set; }
    }

    /// <summary>
    /// When has_more is true, Stripe holds items beyond this page, so a caller wanting every item
    /// must request again.
    /// </summary>
    public class StripeListResponse<T>
    {
        public bool has_more { get; set; }

        public T[] data { get; set; }
    }

    public class StripeRefundRequest
    {
        public string charge { get; set; }
    }

    public class StripeToken
    {
        public string id { get; set; }

        public StripeBankAccount bank_account { get; set; }

        public string client_ip { get; set; }

        public int created { get; set; }

        public bool livemode { get; set; }

        public string type { get; set; }

        public bool used { get; set; }

        /// <summary>
        /// Response-side account, which returns only last4 of the account number. Being nested, it
        /// does not clash with the request-side class of the same name.
        /// </summary>
        public class StripeBankAccount
        {
            public string id { get; set; }

            public string account_holder_name { get; set; }

            public string account_holder_type { get; set; }

            public string bank_name { get; set; }

            public string country { get; set; }

            public string currency { get; set; }

            public string fingerprint { get; set; }

            public string last4 { get; set; }

            public string routing_number { get; set; }

            public string status { get; set; }
        }
    }

    public class StripeTokenRequest
    {
        public string account_id { get; set; }

        public StripeBankAccount bank_account { get; set; }

        /// <summary>
        /// Sent to create a bank-account token; account_number carries the full number, which the
        /// token response reduces to last4.
        /// </summary>
        public class StripeBankAccount
        {
            public string country { get; set; }

            public string currency { get; set; }

            public string account_holder_name { get; set; }

            public string routing_number { get; set; }

            public string account_number { get; set; }
        }
    }

    public class TerminalReader
    {
        public string id { get; set; }

        public string device_sw_version { get; set; }

        public string device_type { get; set; }

        public string ip_address { get; set; }

        public string label { get; set; }

        /// <summary>
        /// Holds a location id, the same value as a TerminalLocation's id.
        /// </summary>
        public string location { get; set; }

        public string serial_number { get; set; }

        public string status { get; set; }
    }

    public class TerminalLocation
    {
        public string id { get; set; }

        public string display_name { get; set; }
    }
}
