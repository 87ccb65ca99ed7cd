/*
 * Calls a REST payment service through extension methods on StripeSetting. Each public method
 * fills a relative resource template with URL segments or query parameters and hands it to
 * SendRequest. SendRequest adds the account id header, sends any JSON body and deserializes the
 * reply. The id comes from GetHeaderAccountId, so TestMode decides whether live or test
 * credentials are used. Reading account details or receipts and updating metadata return null or
 * nothing on an HTTP error. The charge, token, refund, customer, charge-list and reader calls
 * instead throw the exception built by Utils.GetGoodException.
 */
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Deserializers;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.ExceptionManager;
using NLog;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Common.Helpers
{
    public static class PaymentServicesHelper
    {
        #region URL Segments

        /// <summary>
        /// Each string names a {placeholder} in the templates below. AddUrlSegment replaces
        /// "{name}" with the value stored under the same key, so a template and its dictionary key
        /// both come from one property.
        /// </summary>
        private static string AccountId { get { return "account_id"; } }

        private static string Identifier { get { return "identifier"; } }
        private static string ReceiptType { get { return "receiptType"; } }

        private static string StripeAccountId { get { return "stripe_account_id"; } }
        private static string StripeChargeId { get { return "stripe_charge_id"; } }
        /// <summary>
        /// The placeholder is plain "id", so CustomerResource expands to "Customers/{id}".
        /// </summary>
        private static string StripeCustomerId { get { return "id"; } }
        private static string DateFrom { get { return "date_from"; } }
        private static string DateTo { get { return "date_to"; } }
        private static string ReaderId { get { return "reader_id"; } }

        #endregion

        #region Resource Endpoints

        /// <summary>
        /// Templates are relative paths. For example, with account_id "A1" this becomes
        /// "Accounts/A1/detail" once the segment is substituted.
        /// </summary>
        private static string AccountDetailResource { get { return "Accounts/{" + AccountId + "}/detail"; } }
        private static string ReceiptResource { get { return "Accounts/payworks/receipts/{" + Identifier + "}/{" + ReceiptType + "}"; } }
        private static string MetadataResource { get { return "Charges/stripe/{" + StripeAccountId + "}/{" + StripeChargeId + "}/metadata"; } }
        private static string ChargeProcessResource { get { return "charges/process"; } }
        private static string TokenResource { get { return "tokens"; } }
        private static string RefundResource { get { return "refunds"; } }
        private static string CustomerResource { get { return "Customers/{" + StripeCustomerId + "}"; } }
        private static string BalanceReportingResource { get { return "balances/history"; } }
        private static string ChargeReportingResource = "charges/?account_id={" + AccountId + "}&date_from={" + DateFrom + "}&date_to={" + DateTo + "}";
        private static string ListReadersResource { get { return "accounts/{" + AccountId + "}/terminal/readers"; } }
        /// <summary>
        /// Builds on the list path, giving "accounts/{account_id}/terminal/readers/{reader_id}", so
        /// callers must supply both segments.
        /// </summary>
        private static string GetReaderResource { get { return ListReadersResource + "/{" + ReaderId + "}"; } }

        #endregion

        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        #region Private methods

        /// <summary>
        /// Sends one request and returns the deserialized body on any 2xx status. On other statuses
        /// it logs and either throws or returns default(T), depending on throwOnBadRequest. An
        /// empty or null baseUrl throws ArgumentException before anything is sent. The new()
        /// constraint limits T to types with a parameterless constructor.
        /// </summary>
        private static T SendRequest<T>(
            string baseUrl, 
            string resource, 
            string account_id, 
            Method m = Method.GET, 
            object payload = null, 
            IDictionary<string, string> segments = null, 
            IDictionary<string, string> queryParams = null,
            bool throwOnBadRequest = false
        ) where T : new()
        {
            // Stays default(T) when the call fails and throwOnBadRequest is false. That is null
            // for the reference types every caller here uses.
            T result = default(T);
            
            if (String.IsNullOrEmpty(baseUrl))
                throw new ArgumentException("baseUrl");

            var client = new RestClient(WcfUtilities.EnsureTrailingSlash(baseUrl));
            var request = new RestRequest(WcfUtilities.RemoveLeadingSlash(resource), m);
            
            // The account id, live or test as chosen by GetHeaderAccountId, is sent as the
            // x-nordabex-api-token header on every request.
            request.AddHeader("x-nordabex-api-token", account_id);

            Exception exception = null;
            if (payload != null)
            {
                // GET callers pass null here, so they send no body. POST and PATCH payloads are
                // serialized as JSON.
                request.AddJsonBody(payload);
            }            
            if(segments != null && segments.Any())
            {
                foreach (var keyValue in segments)
                {
                    request.AddUrlSegment(keyValue.Key, keyValue.Value);
                }
            }
            if (queryParams != null && queryParams.Any())
            {
                foreach (var keyValue in queryParams)
                {
                    request.AddQueryParameter(keyValue.Key, keyValue.Value);
                }
            }
            
            // Execute does not throw on HTTP error statuses, and success is judged from the status
            // code below. A transport failure leaves the status at 0, which goes to the error
            // branch.
            var response = client.Execute<T>(request);
            
            if (Utils.StatusCodeIndicatesSuccess(response.StatusCode))
            {
                result = response.Data;
                // If RestSharp's deserializer yields null, the raw body is parsed again with
                // Newtonsoft.Json, whose property mapping differs.
                if(result == null)
                {
                    result = JsonConvert.DeserializeObject<T>(response.Content);
                }
            }
            else
            {
                // The fallback text is used for every status except 401 and 404. Any error message
                // found in the JSON body is appended to it.
                exception = Utils.GetGoodException(response, "Unable to connect to the remote server. Make sure your host address is valid.");
                logger.Error(response.ErrorException, exception.Message);
                // Without this flag the failure is only logged, and the caller receives
                // default(T).
                if (throwOnBadRequest)
                {
                    throw exception;
                }
            }

            return result;

        }

        /// <summary>
        /// Returns TestAccountId in test mode and AccountId otherwise. It is used for the header
        /// and, in some calls, also as a URL segment or query value.
        /// </summary>
        private static string GetHeaderAccountId(this StripeSetting s)
        {
            if (s.TestMode)
            {
                return s.TestAccountId;
            }
            else
            {
                return s.AccountId;
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// The URL segment and the header carry the same id. A non-success status returns null
        /// instead of throwing.
        /// </summary>
        public static ManagedAccountDto GetAccountDetails(this StripeSetting s)
        {
            var accountIdSegment = new Dictionary<string, string>();
            accountIdSegment.Add(AccountId, s.TestMode ? s.TestAccountId : s.AccountId);
            var response = SendRequest<ManagedAccountDto>(s.BaseUrl, AccountDetailResource, s.GetHeaderAccountId(), Method.GET, null, accountIdSegment);
            return response;
        }
        /// <summary>
        /// The receipt arrives wrapped in PayworksResponse and only data is returned, so status and
        /// error are dropped. The result is null when the request fails or the reply has no data.
        /// </summary>
        public static PayworksReceipt GetReceipt(this StripeSetting s, string identifier, string receiptType)
        {
            var baseUrl = s.BaseUrl;
            var resource = ReceiptResource;
            var account_id = s.GetHeaderAccountId();
            var m = Method.GET;
            var segments = new Dictionary<string, string>();
            segments.Add(PaymentServicesHelper.Identifier, identifier);
            segments.Add(PaymentServicesHelper.ReceiptType, receiptType);

            var response = SendRequest<PayworksResponse<PayworksReceipt>>(baseUrl, resource, account_id, m, null, segments);
            var receipt = response?.data;

            return receipt;
        }
        /// <summary>
        /// Sends the metadata as a PATCH body and discards the reply. Non-success statuses are
        /// logged, not thrown.
        /// </summary>
        public static void UpdateChargeMetadata(this StripeSetting s, string identifier, StripeChargeMetadata metadata)
        {
            var uriSegments = new Dictionary<string, string>()
            {
                {StripeAccountId, s.TestMode? s.TestAccountId : s.AccountId},
                { StripeChargeId, identifier }
            };
            SendRequest<object>(s.BaseUrl, MetadataResource, s.GetHeaderAccountId(), Method.PATCH, metadata, uriSegments);
        }
        /// <summary>
        /// Returns false only when UpdateChargeMetadata throws, for example ArgumentException for
        /// an empty BaseUrl. The exception goes to Publisher.Publish instead of propagating to the
        /// caller.
        /// </summary>
        public static bool TryUpdateChargeMetadata(this StripeSetting s, string identifier, StripeChargeMetadata metadata)
        {
            var success = false;
            try
            {
                s.UpdateChargeMetadata(identifier, metadata);
                success = true;
            }
            catch (Exception e)
            {
                Publisher.Publish(e);
            }

            return success;
        }

        /// <summary>
        /// POSTs to charges/process with throwOnBadRequest set, so an HTTP error reaches the caller
        /// as an exception rather than a null charge.
        /// </summary>
        public static StripeCharge CreateCharge(this StripeSetting s, StripeChargeRequest requestData)
        {
            var response = SendRequest<StripeCharge>(s.BaseUrl, ChargeProcessResource, s.GetHeaderAccountId(), Method.POST, requestData, null, null, true);
            return response;
        }

        /// <summary>
        /// Same POST-and-throw pattern as CreateCharge, against the tokens resource.
        /// </summary>
        public static StripeToken CreateToken(this StripeSetting s, StripeTokenRequest requestData)
        {
            var response = SendRequest<StripeToken>(s.BaseUrl, TokenResource, s.GetHeaderAccountId(), Method.POST, requestData, null, null, true);
            return response;
        }

        /// <summary>
        /// Same POST-and-throw pattern, against the refunds resource.
        /// </summary>
        public static StripeRefund CreateRefund(this StripeSetting s, StripeRefundRequest requestData)
        {
            var response = SendRequest<StripeRefund>(s.BaseUrl, RefundResource, s.GetHeaderAccountId(), Method.POST, requestData,null, null, true);
            return response;
        }
        
        /// <summary>
        /// The customer id fills the "id" segment, and a non-success status throws.
        /// </summary>
        public static StripeCustomer GetCustomer(this StripeSetting s, string id)
        {
            var segments = new Dictionary<string, string>();
            segments.Add(StripeCustomerId, id);
            var response = SendRequest<StripeCustomer>(s.BaseUrl, CustomerResource, s.GetHeaderAccountId(), Method.GET, null, segments, null, true);
            return response;
        }

        public static List<PaymentServicesResponse.StripeCharge> GetCharges(this StripeSetting s, DateTime fromDate, DateTime toDate)
        {
            // Unix epoch in UTC. Each date is converted to UTC and measured from here, and the
            // Int32 cast drops fractional seconds. For example, 90.7 seconds after the epoch is
            // sent as "90". ToUniversalTime treats a DateTime of Unspecified kind as local time.
            DateTime utcOrigin = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            var queryParams = new Dictionary<string, string>
            {
                { AccountId, s.GetHeaderAccountId() },
                { DateFrom, ((Int32)(fromDate.ToUniversalTime().Subtract(utcOrigin)).TotalSeconds).ToString() },
                { DateTo, ((Int32)(toDate.ToUniversalTime().Subtract(utcOrigin)).TotalSeconds).ToString() }
            };
            // The account id is sent both as a query value and as the header. The reply is read as
            // a list of the nested PaymentServicesResponse.StripeCharge, not the top-level
            // StripeCharge type.
            var response = SendRequest<List<PaymentServicesResponse.StripeCharge>>(s.BaseUrl, BalanceReportingResource, s.GetHeaderAccountId(), Method.GET, null, null, queryParams, true);
            return response;
        }
     

        /// <summary>
        /// The same id fills the account_id segment and the header, and a non-success status
        /// throws.
        /// </summary>
        public static StripeListResponse<TerminalReader> ListTerminalReaders(this StripeSetting s)
        {
            var segments = new Dictionary<string, string>
            {
                { AccountId, s.GetHeaderAccountId() },
            };
            var response = SendRequest<StripeListResponse<TerminalReader>>(s.BaseUrl, ListReadersResource, s.GetHeaderAccountId(), Method.GET, null, segments, null, true);
            return response;
        }

        /// <summary>
        /// Fetches one reader by id under the current account, and a non-success status throws.
        /// </summary>
        public static TerminalReader GetTerminalReaders(this StripeSetting s, string readerId)
        {
            var segments = new Dictionary<string, string>
            {
                { AccountId, s.GetHeaderAccountId() },
                { ReaderId, readerId }
            };
            var response = SendRequest<TerminalReader>(s.BaseUrl, GetReaderResource, s.GetHeaderAccountId(), Method.GET, null, segments, null, true);
            return response;
        }
        #endregion

    }
    /// <summary>
    /// Charge shapes returned by the service. GetCharges deserializes lists of the nested
    /// StripeCharge.
    /// </summary>
    public class PaymentServicesResponse
    {
        public StripeCharge platform_charge { get; set; }

        public StripeCharge connected_charge { get; set; }

        public class StripeCharge
        {
            public string id { get; set; }
            public int created { get; set; }
            public int amount { get; set; }
            public bool refunded { get; set; }
            public Metadata metadata { get; set; }

            public Dispute dispute { get; set; }
            
            public string object_type { get; set; }
            
            public string status { get; set; }
            public string description { get; set; }
            public Source source { get; set; }
            public List<Refund> refunds { get; set; }

            public string result { get; set; }
            public string payout_id { get; set; }
            /// <summary>
            /// Nullable, so a JSON null here deserializes without error.
            /// </summary>
            public int? payout_arrival_date { get; set; }

            public class Metadata
            {
                public String companyId { get; set; }
                public String accountNumber { get; set; }
                public String customerId { get; set; }
                public String locationNumber { get; set; }
                public String locationId { get; set; }
                public String description { get; set; }
                public String invoice { get; set; }
                public String gatewayId { get; set; }
                public String emailAddress { get; set; }
                public String accountType { get; set; }
                public String utilityName { get; set; }
                public String fee { get; set; }
                public int destination_amount { get; set; }
            }


            public class Source
            {
                /// <summary>
                /// RestSharp maps the JSON "object" field to object_type through this attribute.
                /// Newtonsoft.Json ignores the attribute, so the fallback parse in SendRequest
                /// leaves this property unset.
                /// </summary>
                [DeserializeAs(Name = "object")]
                public string object_type { get; set; }
                public string last4 { get; set; }
                public string brand { get; set; }
            }

            public class Dispute
            {
                public string status { get; set; }
                public string reason { get; set; }
                public string amount { get; set; }
            }

            public class Refund
            {
                public string id { get; set; }
                public int amount { get; set; }
                public int created { get; set; }
                public string reason { get; set; }
                public string status { get; set; }
            }

        }
    }
}
