/*
 * Maps one Soltera transaction reply, which is also the row type of SolteraReportingResponse, from
 * snake_case JSON keys to PascalCase properties. Flag fields arrive as text and are normalised in
 * their setters to "1", "0" or "". Each date travels through a hidden string proxy property
 * (TransactionTimestampString, AuthorizationDateString). The proxy parses into a DateTime?
 * property that the serializer itself ignores.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Nordabex.Ums.PaymentProviders.Soltera.Shared
{
	[Serializable]
	[DataContract]
	public class SolteraResponse
	{
		[DataMember(Name = "original_transaction_id")]
		public string OriginalTransactionId { get; set; }

		[DataMember(Name = "transaction_id")]
		public string TransactionId { get; set; }

		[DataMember(Name = "tender_type")]
		public string TenderType { get; set; }

		/// <summary>
		/// Filled only through TransactionTimestampString, which the serializer binds instead of
		/// this property.
		/// </summary>
		[IgnoreDataMember]
		public DateTime? TransactionTimestamp { get; set; }

		[DataMember(Name = "card_brand")]
		public string CardBrand { get; set; }

		[DataMember(Name = "transaction_type")]
		public string TransactionType { get; set; }

		[DataMember(Name = "last4")]
		public string Last4 { get; set; }

		[DataMember(Name = "authorization_code")]
		public string AuthorizationCode { get; set; }

		[DataMember(Name = "authorization_msg")]
		public string AuthorizationMessage { get; set; }

		[DataMember(Name = "request_amount")]
		public decimal? RequestAmount { get; set; }

		[DataMember(Name = "transaction_amount")]
		public decimal? TransactionAmount { get; set; }

		[DataMember(Name = "first_name")]
		public string FirstName { get; set; }

		[DataMember(Name = "last_name")]
		public string LastName { get; set; }

		/// <summary>
		/// Keyed and Swiped store only text that Boolean.TryParse accepts, such as "true" or "
		/// False ", written as "1" or "0". Any other input stores "", so "1", "yes" and null all
		/// end as "".
		/// </summary>
		private string _keyed;
		[DataMember(Name = "keyed")]
		public string Keyed
		{
			get { return _keyed; }
			set
			{
				Boolean keyed;
				if (Boolean.TryParse(value, out keyed))
				{
					_keyed = keyed ? "1" : "0";
				}
				else
				{
					_keyed = "";
				}
			}
		}

		private string _swiped;
		[DataMember(Name = "swiped")]
		public string Swiped
		{
			get { return _swiped; }
			set
			{
				Boolean swiped;
				if (Boolean.TryParse(value, out swiped))
				{
					_swiped = swiped ? "1" : "0";
				}
				else
				{
					_swiped = "";
				}
			}
		}

		/// <summary>
		/// Same normalisation as Keyed, except "1" and "0" pass through unchanged. For example,
		/// "True" becomes "1", "0" stays "0" and "Y" becomes "".
		/// </summary>
		private string _transactionApproved;
		[DataMember(Name = "transaction_approved")]
		public string TransactionApproved
		{
			get { return _transactionApproved; }
			set
			{
				Boolean approved;
				// This exact-match check comes first because Boolean.TryParse rejects "1" and "0"
				// and would turn them into "".
				if (value == "1" || value == "0")
				{
					_transactionApproved = value;
				}
				else if (Boolean.TryParse(value, out approved))
				{
					_transactionApproved = approved ? "1" : "0";
				}
				else
				{
					_transactionApproved = "";
				}
			}
		}

		[DataMember(Name = "group")]
		public string Group { get; set; }

		[DataMember(Name = "currency")]
		public string Currency { get; set; }

		[DataMember(Name = "card_expiration")]
		public string CardExpiration { get; set; }

		/// <summary>
		/// Like Keyed, "true" becomes "1"; "1" and "0" are kept as they are, and anything else
		/// TryParse rejects becomes "".
		/// </summary>
		private string _error;
		[DataMember(Name = "error")]
		public string Error
		{
			get { return _error; }
			set
			{
				Boolean error;
				if (value == "1" || value == "0")
				{
					_error = value;
				}
				else if (Boolean.TryParse(value, out error))
				{
					_error = error ? "1" : "0";
				}
				else
				{
					_error = "";
				}
			}
		}

		[DataMember(Name = "error_code")]
		public int? ErrorCode { get; set; }

		[DataMember(Name = "error_message")]
		public string ErrorMessage { get; set; }

		[DataMember(Name = "error_msg")]
		public string ErrorMsg { get; set; }

		/// <summary>
		/// String proxy for TransactionTimestamp. It is hidden from designers and IntelliSense but
		/// is still what the serializer reads and writes.
		/// </summary>
		[DataMember(Name = "transaction_timestamp")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string TransactionTimestampString
		{
			get
			{
				if (TransactionTimestamp == null) return null;
				// DateTime.ToString and DateTime.Parse both use the current culture, so the text
				// round-trips only when both sides run under the same culture.
				return TransactionTimestamp.Value.ToString();
			}
			set
			{
				// Null or "" clears the date instead of throwing. Any other text that
				// DateTime.Parse cannot read throws FormatException out of deserialization.
				if (String.IsNullOrEmpty(value))
				{
					TransactionTimestamp = null;
					return;
				}
				TransactionTimestamp = DateTime.Parse(value);
			}
		}

		[DataMember(Name = "identifier")]
		public string Identifier { get; set; }

		[DataMember(Name = "avs_response")]
		public string AvsResponse { get; set; }

		[DataMember(Name = "cvv2_response")]
		public string Cvv2Response { get; set; }

		/// <summary>
		/// Set only through AuthorizationDateString, which follows the same null, empty and culture
		/// rules as TransactionTimestampString.
		/// </summary>
		[IgnoreDataMember]
		public DateTime? AuthorizationDate { get; set; }

		[DataMember(Name = "description")]
		public string Description { get; set; }

		[DataMember(Name = "user_data")]
		public string UserData { get; set; }

		[DataMember(Name = "custom_id")]
		public string CustomId { get; set; }

		[DataMember(Name = "name")]
		public string Name { get; set; }

		[DataMember(Name = "authorization_date")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public string AuthorizationDateString
		{
			get
			{
				if (AuthorizationDate == null) return null;
				return AuthorizationDate.Value.ToString();
			}
			set
			{
				if (String.IsNullOrEmpty(value))
				{
					AuthorizationDate = null;
					return;
				}
				AuthorizationDate = DateTime.Parse(value);
			}
		}

        [DataMember(Name = "batch_id")]
        public string BatchID { get; set; }

        /// <summary>
        /// Unlike the other two dates, this one has no string proxy, so its text format is left to
        /// the JSON deserializer in use.
        /// </summary>
        [DataMember(Name = "batch_date")]
        public DateTime? BatchDate { get; set; }

    }
}
