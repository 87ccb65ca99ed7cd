/*
 * Holds the form-field names and fixed values used when posting to the Soltera API: resource
 * paths, request keys, and the allowed codes for response format, tender type, transaction type,
 * ACH account type and ACH SEC code. SolteraUtils.CreateDefaultPostData reads the AccountId,
 * ApiAccessKey, TransactionType and ResponseFormat keys along with ResponseFormat.Json. The other
 * constants give keys and values that callers add to the same NameValueCollection. Keys are the
 * lower snake_case names the API expects, while the nested structs hold the upper-case values sent
 * under those keys.
 */
namespace Nordabex.Ums.PaymentProviders.Soltera.Shared
{
	public static class SolteraConstants
	{
		/// <summary>
		/// Relative resource paths, resolved against the configured HostAddress by
		/// SolteraUtils.Execute.
		/// </summary>
		public const string QsApiResource = "/api/qsapi/3.8";
		public const string RsApiResource = "/api/rsapi/3.8";
		public const string AccountId = "account_id";
		public const string ApiAccessKey = "api_accesskey";
		public const string TransactionType = "transaction_type";
		public const string TokenId = "token_id";
        public const string TransactionId = "transaction_id";
		public const string ResponseFormat = "response_format";
		/// <summary>
		/// Unlike the keys around it, this value is not in snake_case, so it is not written in the
		/// style of a posted field name.
		/// </summary>
		public const string SolteraWalletPayment = "SolteraWalletPayment";
		public const string TransactionAmount = "transaction_amount";
		public const string TenderType = "tender_type";
		public const string Reissue = "reissue";
		public const string CustomID = "custom_id";
		public const string Identifier = "identifier";
		public const string Group = "group";

		// ACH
		public const string BankAccountNumber = "bank_account_number";
		public const string BankRoutingNumber = "bank_routing_number";
		public const string AchAccountType = "ach_account_type";
		public const string AchSecCode = "ach_sec_code";
		public const string FirstName = "first_name";
		public const string LastName = "last_name";

        // Batch Report
        public const string StartDate = "start_date";
        /// <summary>
        /// StartDate and EndDate bound the batch report query; their text format is set by the
        /// caller.
        /// </summary>
        public const string EndDate = "end_date";
        public const string BatchDetail = "batch_detail";
        /// <summary>
        /// The value posted under BatchDetail; it is a string because every NameValueCollection
        /// entry is text.
        /// </summary>
        public const string BatchDetailValue = "1";
	}

	/// <summary>
	/// These structs are never instantiated and serve only as scopes for string constants.
	/// ResponseFormat.Json here is a value, while SolteraConstants.ResponseFormat is the key it is
	/// posted under.
	/// </summary>
	public struct ResponseFormat
	{
		public const string Json = "JSON";
	}

	public struct TenderType
	{
		public const string Card = "CARD";
		public const string Ach = "ACH";
	}

	public struct TransactionType
	{
		public const string Refund = "REFUND";
		public const string Sale = "SALE";
	}

	public struct AchAccountType
	{
		public const string Checking = "CHECKING";
		public const string Savings = "SAVINGS";
	}

	/// <summary>
	/// SEC codes sent under the ach_sec_code key when TenderType.Ach is used.
	/// </summary>
	public struct AchSecCode
	{
		public const string CashConcentrationOrDisbursement = "CCD";
		public const string PrearrangedPaymentOrDepositpd = "PPD";
		public const string WebOriginatedEcommerce = "WEB";
		public const string TelephoneInitiated = "TEL";
		public const string PointOfPurchase = "POP";
		public const string AccountsReceivable = "ARC";
		public const string RepresentedCheck = "RCK";
		public const string Default = "DEF";
	}
}
