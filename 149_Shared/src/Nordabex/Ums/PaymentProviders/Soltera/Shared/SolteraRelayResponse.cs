/*
 * Data shapes for a relay-server reply that wraps several Soltera transaction results, with
 * account, timestamp, count and hash at the top level. Property names are the snake_case JSON keys
 * themselves, so no DataMember Name mapping is needed. Compared with SolteraResponse, flags here
 * are real bools, amounts are non-nullable decimals and timestamp is an int. A missing JSON value
 * therefore reads as false or 0, not null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.Soltera.Shared
{
    [Serializable]
    [DataContract]
    public class RelayServerSolteraResponse
    {
        [DataMember]
        public string account_id { get; set; }
        [DataMember]
        public string timestamp { get; set; }
        [DataMember]
        public int count { get; set; }
        [DataMember]
        public string hash { get; set; }

        [DataMember]
        public List<SolteraRelayResponse> responses { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute, so a data contract serializer maps its public read/write
    /// properties by their exact names.
    /// </summary>
    public class SolteraRelayResponse
    {
        public string transaction_id { get; set; }
        #region Common

        public string tender_type { get; set; }
        public string transaction_timestamp { get; set; }
        public string card_brand { get; set; }
        public string transaction_type { get; set; }
        public string last4 { get; set; }

        public string card_expiration { get; set; }
        public string authorization_code { get; set; }
        public string authorization_message { get; set; }

        public decimal request_amount { get; set; }
        public decimal transaction_amount { get; set; }
        public string fid { get; set; }

        public string first_name { get; set; }

        public string last_name { get; set; }

        /// <summary>
        /// keyed, swiped and transaction_approved bind straight to bool here, where SolteraResponse
        /// takes them as strings and normalises them.
        /// </summary>
        public bool keyed { get; set; }
        public bool swiped { get; set; }
        public string entry_mode { get; set; }
        public bool transaction_approved { get; set; }

        public string avs_response { get; set; }
        public string cvv2_response { get; set; }

        public string transaction_description { get; set; }
        public string custom_id { get; set; }
        public string custom_data { get; set; }
        public string trace_number { get; set; }
        public string group { get; set; }

        public string currency { get; set; }
        public bool error { get; set; }
        public int error_code { get; set; }
        public string error_message { get; set; }
        /// <summary>
        /// Both error_message and error_msg are kept because either key may appear in a reply.
        /// </summary>
        public string error_msg { get; set; }
        /// <summary>
        /// This is an int, while transaction_timestamp above stays a string.
        /// </summary>
        public int timestamp { get; set; }
        public string hash_key { get; set; }
        public string hash { get; set; }
        public string identifier { get; set; }

        #endregion Common
    }
}
