/*
 * Describes one transaction row of the list held in SolteraRSAPIResponse.transactions. Every field
 * is a string, including amounts, dates, last4 and error_code, so any reader must parse them
 * itself. Unlike SolteraGatewayResponse, nothing here is nullable or numeric.
 */
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client
{
    public class SolteraReportResponse
    {
        [DataMember]
        public string account_id { get; set; }

        [DataMember]
        public string transaction_id { get; set; }

        [DataMember]
        public string refund_id { get; set; }

        [DataMember]
        public string tender_type { get; set; }

        [DataMember]
        public string card_brand { get; set; }

        [DataMember]
        public string transaction_type { get; set; }

        [DataMember]
        public string authorization_date { get; set; }

        [DataMember]
        public string last4 { get; set; }

        [DataMember]
        public string card_expiration { get; set; }

        [DataMember]
        public string authorization_code { get; set; }

        /// <summary>
        /// Named authorization_msg, while SolteraGatewayResponse uses authorization_message, so
        /// mapping code must use the right name for each class.
        /// </summary>
        [DataMember]
        public string authorization_msg { get; set; }

        [DataMember]
        public string transaction_amount { get; set; }

        [DataMember]
        public string avs_response { get; set; }

        [DataMember]
        public string cvv_response { get; set; }

        [DataMember]
        public string custom_id { get; set; }

        [DataMember]
        public string Error { get; set; }

        /// <summary>
        /// Text here, whereas SolteraGatewayResponse holds error_code as int?.
        /// </summary>
        [DataMember]
        public string error_code { get; set; }

        [DataMember]
        public string error_message { get; set; }

        [DataMember]
        public string cashier { get; set; }

        [DataMember]
        public string keyed { get; set; }

        /// <summary>
        /// Lowercase name, unlike Swiped in SolteraGatewayResponse; the two are separate shapes.
        /// </summary>
        [DataMember]
        public string swiped { get; set; }

        /// <summary>
        /// Plain text. The "1"/"0" mapping in ParseSolteraGatewayResponse reads
        /// SolteraGatewayResponse only, not this class.
        /// </summary>
        [DataMember]
        public string transaction_approved { get; set; }

        [DataMember]
        public string custom_data { get; set; }

        /// <summary>
        /// A single description field, where SolteraGatewayResponse has transaction_description.
        /// </summary>
        [DataMember]
        public string description { get; set; }

        [DataMember]
        public string ip_address { get; set; }

        /// <summary>
        /// One name field rather than the first_name and last_name pair of SolteraGatewayResponse.
        /// </summary>
        [DataMember]
        public string name { get; set; }

        [DataMember]
        public string street_address1 { get; set; }

        [DataMember]
        public string city { get; set; }

        [DataMember]
        public string state { get; set; }

        [DataMember]
        public string zip { get; set; }

        [DataMember]
        public string country { get; set; }

        [DataMember]
        public string phone { get; set; }

        [DataMember]
        public string email { get; set; }

        [DataMember]
        public string group { get; set; }

        [DataMember]
        public string action_date { get; set; }

        [DataMember]
        public string noc_data { get; set; }

        [DataMember]
        public string recurring_id { get; set; }

        [DataMember]
        public string user_data { get; set; }
    }
}
