/*
 * Holds one Soltera gateway result as a serializable data contract.
 * SolteraClientProvider.ParseGatewayResponse receives it as an object and converts it into a
 * RelayGatewayResponse.
 */
using System;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client
{
    [Serializable]
    [DataContract]
    public class SolteraGatewayResponse
    {
        [DataMember]
        public Guid SolteraGatewayResponseID { get; set; }

        [DataMember]
        public DateTime DateCreated { get; set; }

        [DataMember]
        public DateTime UtcDateCreated { get; set; }

        /// <summary>
        /// Nullable, but the parser throws ArgumentException when it is empty. Its value becomes
        /// the response id and the authorization's CUSIUID.
        /// </summary>
        [DataMember]
        public Guid? PaymentRegistrationID { get; set; }

        [DataMember]
        public string transaction_id { get; set; }

        [DataMember]
        public string original_transaction_id { get; set; }

        [DataMember]
        public string tender_type { get; set; }

        [DataMember]
        public string card_brand { get; set; }

        [DataMember]
        public string transaction_type { get; set; }

        /// <summary>
        /// Held as a number, so the parser's ToString drops any leading zeros and yields an empty
        /// string when the value is null.
        /// </summary>
        [DataMember]
        public int? last4 { get; set; }

        [DataMember]
        public short? card_expiration { get; set; }

        [DataMember]
        public string authorization_code { get; set; }

        [DataMember]
        public string authorization_message { get; set; }

        [DataMember]
        public Nullable<decimal> transaction_amount { get; set; }

        [DataMember]
        public string avs_response { get; set; }

        [DataMember]
        public string cvv_response { get; set; }

        [DataMember]
        public string custom_id { get; set; }

        [DataMember]
        public string Error { get; set; }

        [DataMember]
        public int? error_code { get; set; }

        [DataMember]
        public string error_message { get; set; }

        [DataMember]
        public string Keyed { get; set; }

        /// <summary>
        /// Text read with bool.TryParse to set CardPresent; only true or false parse, and anything
        /// else counts as not swiped.
        /// </summary>
        [DataMember]
        public string Swiped { get; set; }

        /// <summary>
        /// Compared as text: "1" is approved, "0" is declined, and anything else is an error.
        /// </summary>
        [DataMember]
        public string transaction_approved { get; set; }

        [DataMember]
        public string custom_data { get; set; }

        [DataMember]
        public string transaction_description { get; set; }

        [DataMember]
        public string ip_address { get; set; }

        [DataMember]
        public string first_name { get; set; }

        [DataMember]
        public string last_name { get; set; }

        /// <summary>
        /// Copied unchanged into Authorization.FullResponse.
        /// </summary>
        [DataMember]
        public string fullResponse { get; set; }

        [DataMember]
        public string Identifier { get; set; }
    }
}
