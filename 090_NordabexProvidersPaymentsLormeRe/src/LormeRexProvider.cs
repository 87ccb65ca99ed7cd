/*
 * Connects the host's payment, dashboard and dispute contracts to a REST payment API. It covers
 * card and bank charges, saved tokens, terminal readers, payment intents, disputes, gateway
 * history, account details and payouts. Most public methods first build a StripeSetting from the
 * ProviderConfiguration, which itself fetches the account detail to learn the publishable key.
 * They then get the shared client from CreateHttpClient and send the request with the account id
 * in the token header. URL templates carry {name} placeholders whose values come from a dictionary
 * passed alongside. Failures inside try blocks go through HandleException, which rethrows, while
 * ProcessCharge turns a failure into an unsuccessful PaymentAuthorizationResult.
 */
using Nordabex.Extensions;
using Nordabex.Extensions.Http;
using Nordabex.Provider.Abstractions;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.Core.Dtos;
using Nordabex.Providers.Payments.LormeRex.Dtos;
using Nordabex.Providers.Payments.LormeRex.Enumerations;
using Nordabex.Providers.Payments.LormeRex.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Nordabex.Providers.Payments.LormeRex
{
    /// <summary>
    /// Exported through MEF under the contract IProvider with the name "LormeRex". The host builds
    /// it with the importing constructor below.
    /// </summary>
    [ProviderExport(typeof(IProvider), "LormeRex")]
    public class LormeRexProvider : IDashboardProvider, IPaymentProvider, IProvider, ICreditCardPaymentProvider, IElectronicCheckProvider
    {
        #region Private Members
        private readonly DateTime _epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        /// <summary>
        /// Name of the request header that AddApiKeyHeader sets on each call; its value is the
        /// account id, not a separate key.
        /// </summary>
        private const string ApiTokenHeaderKey = "x-nordabex-api-token";
        /// <summary>
        /// Placeholder names: each serves both as a key in the value dictionaries and, wrapped in
        /// braces, inside the endpoint templates, so a template and its dictionary must use the
        /// same string.
        /// </summary>
        private static string AccountId => "account_id";
        private static string ReaderId => "reader_id";
        private static string PaymentIntentId => "paymentintent_id";
        private static string CustomerId => "customer_id";
        private static string DateFrom => "date_from";
        private static string DateTo => "date_to";
        private static string PayoutId => "payout_id";
        private static string Action => "action";
        private static string HolidayType => "holidayType";
        private static string Year => "year";
        private static string Country => "country";
        /// <summary>
        /// Endpoint templates are relative paths; the concatenated ones expand as, for example,
        /// GetReaderEndpoint = "accounts/{account_id}/terminal/readers/{reader_id}".
        /// </summary>
        private static string AccountDetailEndpoint => "accounts/{" + AccountId + "}/detail";
        /// <summary>
        /// Uses the literal placeholders account_id, publishable_key and token, which
        /// GetTokenDetail supplies under the same names.
        /// </summary>
        private static string TokenDataEndpoint => "customers/stripe/{account_id}/pk/{publishable_key}/token/{token}";
        private static string ProcessChargeEndpoint => "charges/process";
        private static string TokenEndpoint => "tokens";
        private static string ConnectTokenEndpoint => "Accounts/{" + AccountId + "}/terminal/connectiontokens";
        private static string ListReadersEndpoint => "accounts/{" + AccountId + "}/terminal/readers";
        private static string GetReaderEndpoint => ListReadersEndpoint + "/{" + ReaderId + "}";
        private static string PaymentIntentEndpoint => "Accounts/paymentIntents";
        /// <summary>
        /// CapturePaymentEndpoint and UpdatePaymentIntentEndpoint expand to the same path,
        /// "Accounts/paymentIntents/{paymentintent_id}"; the HTTP verb tells the calls apart: PUT
        /// in CapturePayment, POST in UpdatePaymentIntent and GET in RetrievePayment.
        /// </summary>
        private static string CapturePaymentEndpoint => PaymentIntentEndpoint + "/{" + PaymentIntentId + "}";
        private static string UpdatePaymentIntentEndpoint => PaymentIntentEndpoint + "/{" + PaymentIntentId + "}";
        private static string CancelPaymentIntentEndpoint => PaymentIntentEndpoint + "/{" + PaymentIntentId + "}/cancel";
        private static string RefundEndpoint => "refunds";
        private static string CustomerEndpoint => "Customers";
        /// <summary>
        /// Expands to "Customers/{customer_id}/setupIntents".
        /// </summary>
        private static string SetupIntentEndpoint => CustomerEndpoint + "/{" + CustomerId + "}/setupIntents";
        private static string PaymentDetailsEndpoint => "charges/stripe/{account_id}/{charge_id}";
        private static string StripeAccountEndpoint => "accounts/stripe/{account_id}";
        private static string DisputeId => "dispute_id";
        /// <summary>
        /// Static, so one client and its BaseUri are shared by every provider instance;
        /// CreateHttpClient builds it once and repoints BaseUri on each call.
        /// </summary>
        private static RestApiHttpClient Client { get; set; }
        /// <summary>
        /// Set by the importing constructor and read only by RetrieveMessageHandler.
        /// </summary>
        private IServiceProvider ServiceProvider { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The host passes its service provider here; when it is null, RetrieveMessageHandler
        /// yields null and the client is built with its default handler.
        /// </summary>
        [ImportingConstructor]
        public LormeRexProvider(IServiceProvider serviceProvider) => ServiceProvider = serviceProvider;

        #endregion

        /// <summary>
        /// Returns the shared client after normalizing baseUrl and pointing the client at it. The
        /// URL is lowercased, has its trailing slash removed, gets an "/api" suffix unless it
        /// already ends with one, and then goes through EnsureTrailingSlash. For example,
        /// "Host/Pay" becomes "host/pay/api" before that last step. A null or empty baseUrl skips
        /// normalization and reaches new Uri, which rejects it.
        /// </summary>
        private RestApiHttpClient CreateHttpClient(string baseUrl)
        {
            // Passed to the client constructor empty; per-request headers come from
            // AddApiKeyHeader instead.
            var defaultHeaders = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(baseUrl))
            {
                baseUrl = baseUrl.ToLowerInvariant().RemoveTrailingSlash();
                // The check runs after lowercasing, so a URL ending in "/API" already counts as
                // having the suffix and does not get it twice.
                if (!baseUrl.EndsWith("/api")) baseUrl = $"{baseUrl}/api";
                baseUrl = baseUrl.EnsureTrailingSlash();
            }
            // Only the first call builds the client, so the handler lookup and the baseUrl given
            // to the constructor matter only then.
            if (Client == null)
            {
                var messageHandler = RetrieveMessageHandler();
                if (messageHandler != null) Client = new RestApiHttpClient(baseUrl, defaultHeaders, messageHandler);
                else Client = new RestApiHttpClient(baseUrl, defaultHeaders);
            }
            // Runs on every call, so the shared client targets whichever base URL was passed last.
            Client.BaseUri = new Uri(baseUrl);
            return Client;
        }

        /// <summary>
        /// Adds the token header with the given value, which every caller passes as the account id;
        /// a null or empty value sends the request without the header.
        /// </summary>
        private void AddApiKeyHeader(HttpRequestMessage message, string apiKey)
        {
            if (!string.IsNullOrEmpty(apiKey)) message.Headers.Add(ApiTokenHeaderKey, apiKey);
        }

        /// <summary>
        /// Looks up an HttpMessageHandler from the host's service provider; returns null when there
        /// is no service provider, nothing is registered, or the registered service is of another
        /// type.
        /// </summary>
        private HttpMessageHandler RetrieveMessageHandler()
        {
            if (ServiceProvider != null) return ServiceProvider.GetService(typeof(HttpMessageHandler)) as HttpMessageHandler;
            return null;
        }

        public string Name => "LormeRex";

        /// <summary>
        /// Response handler for TestConnectionAsync: maps a success status to true and any other
        /// status to false, without reading the body.
        /// </summary>
        private async Task<bool> HandleSuccessStatusCode(HttpResponseMessage response)
        {
            return await Task.FromResult(response.IsSuccessStatusCode);
        }

        public PaymentProviderCapabilities Capabilities => LormeRexUtils.LormeRexCapabilities;

        /// <summary>
        /// Builds the parameters for a client-side payment form; nothing is posted, but
        /// GetStripeSetting still requests the account detail to get the publishable key, which is
        /// copied into both publishable_key and PublicClientKey. The amount gets two decimals in
        /// the current culture, so 12.5 becomes "12.50" where the separator is a period. A null
        /// UserId becomes 0 and a null ThirdPartyFee becomes 0.00. Any AccountType other than
        /// Traditional is sent as "Turnkey".
        /// </summary>
        public async Task<PaymentFormParameter> CreatePaymentForm(PaymentProviderParameter parameter)
        {
            StripeSetting setting = await GetStripeSetting(parameter.Configuration);
            var formParams = new StripeFormParameter()
            {
                save_to_wallet = parameter.IsWalletPayment,
                publishable_key = setting.PublicClientKey,
                PublicClientKey = setting.PublicClientKey,
                gatewayId = parameter.Configuration.GatewayID.ToString(),
                invoice = parameter.InvoiceId.ToString(),
                description = parameter.Description,
                companyId = parameter.CompanyId,
                userId = parameter.UserId ?? 0,
                amount = parameter.Amount.ToString("0.00"),
                application_fee = parameter.ThirdPartyFee ?? 0.00m,
                accountType = parameter.AccountType == AccountType.Traditional ? "Traditional" : "Turnkey",
                accountTypeID = (int)parameter.AccountType,
                account_id = setting.AccountId,
                WalletAction = parameter.WalletAction,
                relayUrl = parameter.RelayPostback,
                receiptUrl = parameter.ReceiptData,
                utilityName = parameter.UtilityName,
                PaymentType = parameter.PaymentType
            };
            // Wallet payments also carry the wallet action and reuse the invoice id as
            // payment_token.
            if (parameter.IsWalletPayment)
            {
                formParams.Action = parameter.WalletAction;
                formParams.payment_token = parameter.InvoiceId.ToString();
            }
            return await Task.FromResult(formParams);
        }

        /// <summary>
        /// Registers a wallet customer when the tokenization step reported success: the parameter
        /// is mapped to a StripeWalletItem and posted to "customers", the returned id becomes
        /// CustomerToken, and ProviderReference passes through as PaymentToken. When Success is
        /// false, no request is made and the default null is returned.
        /// </summary>
        public async Task<ProviderToken> CreateToken(ProviderTokenPaymentParameter parameter)
        {
            var tokenResult = default(ProviderToken);
            try
            {
                if (parameter.Success)
                {
                    var stripeData = LormeRexUtils.ToStripeWalletItem(parameter);
                    var setting = await GetStripeSetting(parameter.Configuration);
                    var stripeTokenInfo = await CreateHttpClient(setting.BaseUrl).PostAsync<StripeWalletItem, StripeTokenInfo>("customers", stripeData,
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                    tokenResult = new ProviderToken() { CustomerToken = stripeTokenInfo.id, PaymentToken = parameter.ProviderReference };
                }
                return tokenResult;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Only the publishable key is filled in for the wallet form; getting it still costs an
        /// account detail request through GetStripeSetting.
        /// </summary>
        public async Task<PaymentFormParameter> CreateWalletForm(PaymentProviderParameter parameter)
        {
            StripeSetting setting = await GetStripeSetting(parameter.Configuration);
            var formParams = new StripeFormParameter()
            {
                PublicClientKey = setting.PublicClientKey
            };
            return await Task.FromResult(formParams);
        }

        /// <summary>
        /// Reads a saved customer token back from the API, filling the template with the account
        /// id, the publishable key from GetStripeSetting and the caller's CustomerToken, then maps
        /// the response's Result with ToProviderTokenDetail.
        /// </summary>
        public async Task<ProviderTokenDetail> GetTokenDetail(ProviderTokenParameter parameter)
        {
            try
            {
                var setting = await GetStripeSetting(parameter.Configuration);
                var mapToken = await CreateHttpClient(setting.BaseUrl).GetAsync<StripeCustomerTokenResult>(TokenDataEndpoint, new Dictionary<string, string>
                {
                    {"account_id", setting.AccountId },
                    {"publishable_key", setting.PublicClientKey },
                    {"token", parameter.CustomerToken }
                }, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                return LormeRexUtils.ToProviderTokenDetail(mapToken.Result);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Charges a saved customer token. The merchant services fee is first added to
        /// parameter.Amount, which changes the caller's object, and both values are then sent in
        /// cents. Amount 50.00 with fee 2.50 gives amount 5250 and application_fee 250, with
        /// feeMetadata holding 2.50 formatted as currency in the current culture. Without a fee,
        /// application_fee is 0 and feeMetadata is empty. Any AccountType other than Turnkey is
        /// sent as "Traditional".
        /// </summary>
        public async Task<PaymentAuthorizationResult> ProcessTokenTransaction(ProviderProcessTokenParameter parameter)
        {
            var setting = await GetStripeSetting(parameter.Configuration);
            if (parameter.MerchantServicesFee != null)
                parameter.Amount += parameter.MerchantServicesFee.Value;
            var paymentData = new StripePayment
            {
                customerId = parameter.CustomerId,
                accountNumber = parameter.CustomerAccountNo,
                locationId = parameter.LocationId,
                locationNumber = parameter.LocationNumber,
                amount = parameter.Amount * 100,
                account_id = setting.AccountId,
                customer = parameter.CustomerToken,
                gatewayId = parameter.Configuration.GatewayID,
                vendor = "LormeRex",
                application_fee = (parameter.MerchantServicesFee ?? 0.00m) * 100,
                feeMetadata = parameter.MerchantServicesFee == null ? string.Empty : parameter.MerchantServicesFee.Value.ToString("C"),
                invoice = parameter.Invoice,
                companyId = parameter.CompanyId,
                description = parameter.Description,
                emailAddress = parameter.EmailAddress,
                currency = parameter.Currency,
                accountType = parameter.AccountType == AccountType.Turnkey ? "Turnkey" : "Traditional",
                accountTypeID = (int)parameter.AccountType,
                publishable = setting.PublicClientKey,
                utilityName = parameter.UtilityName,
                relayUrl = parameter.RelayUrl,
                receiptUrl = parameter.ReceiptLinkUrl,
                card_present = false
            };
            return await ProcessCharge(paymentData, setting);
        }

        /// <summary>
        /// Checks that the account detail endpoint answers for the configured account.
        /// GetStripeSetting runs outside the try, so a failure there propagates. Inside the try, a
        /// non-success status gives false through HandleSuccessStatusCode, and any exception also
        /// gives false.
        /// </summary>
        public async Task<bool> TestConnectionAsync(ProviderConfiguration config)
        {
            var setting = await GetStripeSetting(config);
            var client = CreateHttpClient(setting.BaseUrl);
            // Supplies the value for the {account_id} placeholder in AccountDetailEndpoint.
            var defaultHeaders = new Dictionary<string, string>
                {
                    {AccountId, setting.AccountId},
                };

            try
            {
                var result = await client.GetAsync<bool>(AccountDetailEndpoint, defaultHeaders, false,
                    configureRequest: m => AddApiKeyHeader(m, setting.AccountId), handleResponse: HandleSuccessStatusCode);
                return result;
            }
            catch { return false; }
        }

        /// <summary>
        /// Charges a bank account through requests made in order: GetStripeSetting, which already
        /// fetches the account detail, then GetStripeAccount again for the default currency and
        /// bank-token data, then CreateBankToken with the token that ToBankToken builds from that
        /// account and the parameter. The new token id is written back into parameter.CustomerToken
        /// and sent in the token field rather than customer. Amounts go in cents as in
        /// ProcessTokenTransaction, but the fee is not added to Amount here, and the currency comes
        /// from the account instead of the parameter.
        /// </summary>
        public async Task<PaymentAuthorizationResult> ProcessElectronicCheck(ElectronicCheckParameter parameter)
        {
            // Get Stripe Settings
            var setting = await GetStripeSetting(parameter.Configuration);
            // Get Stripe account
            var stripeAccount = await GetStripeAccount(setting);
            // Create Bank Token 
            var token = await CreateBankToken(setting, LormeRexUtils.ToBankToken(stripeAccount, parameter));

            parameter.CustomerToken = token.id;

            var paymentData = new StripePayment
            {
                customerId = parameter.CustomerId,
                accountNumber = parameter.CustomerAccountNo,
                locationId = parameter.LocationId,
                locationNumber = parameter.LocationNumber,
                amount = parameter.Amount * 100,
                account_id = setting.AccountId,
                token = parameter.CustomerToken,
                gatewayId = parameter.Configuration.GatewayID,
                vendor = "LormeRex",
                application_fee = (parameter.MerchantServicesFee ?? 0m) * 100,
                feeMetadata = parameter.MerchantServicesFee == null ? string.Empty : parameter.MerchantServicesFee.Value.ToString("C"),
                invoice = parameter.Invoice,
                companyId = parameter.CompanyId,
                description = parameter.Description,
                emailAddress = parameter.EmailAddress,
                currency = stripeAccount.default_currency,
                accountType = parameter.AccountType == AccountType.Turnkey ? "Turnkey" : "Traditional",
                accountTypeID = (int)parameter.AccountType,
                publishable = setting.PublicClientKey,
                utilityName = parameter.UtilityName,
                relayUrl = parameter.RelayUrl,
                receiptUrl = parameter.ReceiptLinkUrl
            };
            // Process Check
            var result = await ProcessCharge(paymentData, setting);
            return result;
        }

        /// <summary>
        /// Fetches the account detail for setting.AccountId and uses only BaseUrl and AccountId,
        /// since GetStripeSetting calls this before PublicClientKey is set. It also leaves the
        /// shared client pointed at setting.BaseUrl. CreatePaymentIntent, UpdatePaymentIntent and
        /// CancelPaymentIntent rely on that when they use Client directly.
        /// </summary>
        public async Task<StripeAccount> GetStripeAccount(StripeSetting setting)
        {
            try
            {
                var mapAccount = await CreateHttpClient(setting.BaseUrl).GetAsync<StripeAccount>(AccountDetailEndpoint, new Dictionary<string, string>
                {
                    {AccountId, setting.AccountId },
                }, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                return mapAccount;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Lists disputes and adds the optional date bounds to the query only when they are set. A
        /// null filter sends include_closed=False and no dates, since bool.ToString gives "True" or
        /// "False". Dates go through ToUnixTimestamp.
        /// </summary>
        public async Task<List<DisputedTransactionDto>> GetDisputedTransactions(ProviderConfiguration config, DisputeFilterDto filter)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                var restClient = CreateHttpClient(setting.BaseUrl);
                var segments = new Dictionary<string, string>
                {
                    {AccountId, setting.AccountId},
                    {"include_closed", (filter?.IncludeClosed ?? false).ToString()}
                };
                // The query string is built into the template itself, and each {name} added here
                // is paired with an entry in segments, so the two must be extended together.
                var url = "/disputes/{" + AccountId + "}?include_closed={include_closed}";
                if (filter?.FromDate != null)
                {
                    url += "&from_date={from_date}";
                    segments.Add("from_date", filter.FromDate.Value.ToUnixTimestamp().ToString());
                }
                if (filter?.ToDate != null)
                {
                    url += "&to_date={to_date}";
                    segments.Add("to_date", filter.ToDate.Value.ToUnixTimestamp().ToString());
                }
                var disputes = await restClient
                    .GetAsync<List<Dispute>>(
                        url,
                        segments,
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                // Each dispute is mapped with ToDispute, and a null body becomes an empty list.
                return disputes?.Select(d => LormeRexUtils.ToDispute(d)).ToList() ?? new List<DisputedTransactionDto>();
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Fetches one dispute by account and dispute id. The interpolated template uses tripled
        /// braces so that the braces survive as literal placeholders, giving
        /// "/disputes/stripe/{account_id}/{dispute_id}". A null response, or a null from ToDispute,
        /// gives an empty DisputedTransactionDto.
        /// </summary>
        public async Task<DisputedTransactionDto> GetDisputeDetails(ProviderConfiguration config, string disputeId)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                var disputes = await CreateHttpClient(setting.BaseUrl)
                    .GetAsync<Dispute>(
                        $"/disputes/stripe/{{{AccountId}}}/{{{DisputeId}}}",
                        new Dictionary<string, string>
                        {
                            {
                                AccountId, setting.AccountId
                            },
                            {
                                DisputeId, disputeId
                            },
                        },
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                return (disputes == null ? null : LormeRexUtils.ToDispute(disputes)) ??
                       new DisputedTransactionDto();
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Downloads one dispute evidence file by account and file id and maps it with
        /// ToDisputeDocument; a null response gives an empty DisputeDocumentDto.
        /// </summary>
        public async Task<DisputeDocumentDto> GetDisputeDocument(ProviderConfiguration config, string fileId)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                var document = await CreateHttpClient(setting.BaseUrl)
                    .GetAsync<DocumentDto>(
                        "/accounts/stripe/{stripe_account_id}/documents/{stripe_file_id}",
                        new Dictionary<string, string>
                        {
                            {
                                "stripe_account_id", setting.AccountId
                            },
                            {
                                "stripe_file_id", fileId
                            },
                        },
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));

                return (document == null ? null : LormeRexUtils.ToDisputeDocument(document)) ??
                       new DisputeDocumentDto();
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Uploads dispute evidence in two phases, and their order matters. Each attached document
        /// with a positive Size is posted first. The file id the server returns is written into
        /// evidence.Evidence, as CustomerCommunication or UncategorizedFile, so the evidence object
        /// built afterwards refers to it. A document that is null or has Size 0 is skipped, and its
        /// field keeps whatever the caller set. The evidence then goes out by PUT, with submit sent
        /// as "True" or "False".
        /// </summary>
        public async Task UploadDisputeEvidence(ProviderConfiguration config, UploadDisputeEvidenceDto evidence, bool submit = false)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                var restClient = CreateHttpClient(setting.BaseUrl);
                var uploadDocumentUrl = "/accounts/stripe/{stripe_account_id}/documents?side={side}";
                var uploadDocumentSegments = new Dictionary<string, string>
                {
                    { "stripe_account_id", setting.AccountId },
                    { "side", string.Empty },
                };

                if (evidence.CommunicationDocument != null)
                {
                    if (evidence.CommunicationDocument?.Size > 0)
                    {
                        var document = new DocumentDto
                        {
                            contents = evidence.CommunicationDocument.Contents,
                            stripe_account_id = setting.AccountId,
                            purpose = Purpose.dispute_evidence,
                            name = evidence.CommunicationDocument.Name,
                            type = evidence.CommunicationDocument.Type,
                    };
                        // Reassigns document to the server's reply, whose stripe_file_id
                        // identifies the uploaded file; the caller's evidence object is changed in
                        // place with that id.
                        document = await restClient
                            .PostAsync<DocumentDto, DocumentDto>(
                                uploadDocumentUrl,
                                document,
                                uploadDocumentSegments,
                                configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                        evidence.Evidence.CustomerCommunication = document.stripe_file_id;
                    }
                }
                if (evidence.AdditionalDocument != null)
                {
                    if (evidence.AdditionalDocument?.Size > 0)
                    {
                        var document = new DocumentDto
                        {
                            contents = evidence.AdditionalDocument.Contents,
                            stripe_account_id = setting.AccountId,
                            purpose = Purpose.dispute_evidence,
                            name = evidence.AdditionalDocument.Name,
                            type = evidence.AdditionalDocument.Type,
                    };
                        document = await restClient
                            .PostAsync<DocumentDto, DocumentDto>(
                                uploadDocumentUrl,
                                document,
                                uploadDocumentSegments,
                                configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                        evidence.Evidence.UncategorizedFile = document.stripe_file_id;
                    }
                }

                var evidenceObject = new DisputeEvidence
                {
                    access_activity_log = evidence.Evidence.AccessActivityLog,
                    billing_address = evidence.Evidence.BillingAddress,
                    customer_email_address = evidence.Evidence.CustomerEmailAddress,
                    customer_name = evidence.Evidence.CustomerName,
                    customer_purchase_ip = evidence.Evidence.CustomerPurchaseIP,
                    uncategorized_text = evidence.Evidence.UncategorizeText,
                    customer_communication = evidence.Evidence.CustomerCommunication,
                    uncategorized_file = evidence.Evidence.UncategorizedFile,
                };

                // This template has no account placeholder, so only the dispute id and the submit
                // flag are supplied.
                const string url = "/disputes/stripe/{dispute_id}/update?submit={submit}";
                var segments = new Dictionary<string, string>
                {
                    {DisputeId, evidence.DisputeID},
                    {"submit", submit.ToString()}
                };
                // The response is read as object and discarded; a completed call is the only sign
                // of success.
                await restClient
                    .PutAsync<object, DisputeEvidence>(
                        url,
                        evidenceObject,
                        segments,
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
            }
            catch (Exception e)
            {
                HandleException(e);
                return;
            }
        }

        /// <summary>
        /// Accepts a dispute by posting an empty body to the dispute's path, then maps the reply
        /// with ToDispute; a null reply gives an empty DisputedTransactionDto.
        /// </summary>
        public async Task<DisputedTransactionDto> AcceptDispute(ProviderConfiguration config, string disputeId)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                var restClient = CreateHttpClient(setting.BaseUrl);
                const string url = "/disputes/stripe/{account_id}/{dispute_id}";
                var segments = new Dictionary<string, string>
                {
                    {AccountId, setting.AccountId},
                    {DisputeId, disputeId},
                };
                var accepted = await restClient
                    .PostAsync<object, StripeDisputeResponseDto>(
                        url,
                        null,
                        segments,
                        configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                return (accepted == null ? null : LormeRexUtils.ToDispute(accepted)) ??
                       new DisputedTransactionDto();
            }
            catch (Exception e)
            {
                HandleException(e);
                return null;
            }
        }

        /// <summary>
        /// Searches the account's balance history and maps each entry to a GatewayTransactionDto.
        /// The query is assembled clause by clause, with each placeholder value added to the same
        /// dictionary. The account, both dates and tran_types=charge,payment are always present,
        /// while the other clauses appear only when the filter sets them.
        /// </summary>
        public async Task<List<GatewayTransactionDto>> GetGatewayTransactions(ProviderConfiguration config, GatewayFilterDto filter)
        {
            try
            {
                var setting = await GetStripeSetting(config);
                string url;
                var restClient = CreateHttpClient(setting.BaseUrl);

                var headers = new Dictionary<string, string>
                {
                    {AccountId, setting.AccountId}
                };

                url = $"/balances/history?account_id={{account_id}}";
                if (filter.Amount.HasValue)
                {
                    // A zero amount is treated like no amount; a set amount is multiplied by 100
                    // before sending, so 12.34 is sent as 1234.
                    if (filter.Amount.Value != 0)
                    {
                        url += "&amount={amount}";
                        headers.Add("amount", (filter.Amount.Value * 100).ToString());
                    }
                }
                url += "&date_from={date_from}";
                // FromDate is converted to UTC and then to seconds since the Unix epoch; the int
                // cast drops any fractional second.
                var fromDate = (int)filter.FromDate.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                headers.Add("date_from", fromDate.ToString());
                url += "&date_to={date_to}";
                // 59 seconds are added to ToDate before conversion, so a ToDate at 17:30:00 is
                // sent as 17:30:59 and entries from that last minute are included.
                var toDate = (int)filter.ToDate.AddSeconds(59).ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
                headers.Add("date_to", toDate.ToString());
                // Comparison.None leaves the clause out; other values are sent by their
                // Description() text.
                if (filter.Comparison != Core.Dtos.Comparison.None)
                {
                    url += "&comparison={comparison}";
                    headers.Add("comparison", filter.Comparison.Description());
                }
                if (filter.Statuses != null && filter.Statuses.Count > 0)
                {
                    url += "&tran_statuses={tran_statuses}";
                    headers.Add("tran_statuses", string.Join(",", filter.Statuses));
                }
                // A "check" entry is swapped for "bankAccount" before joining, so ["card","check"]
                // is sent as "card,bankAccount". The swap changes the caller's list in place.
                if (filter.PayMethods != null && filter.PayMethods.Count > 0)
                {
                    if( filter.PayMethods.Contains("check") )
                    {
                        filter.PayMethods.Add("bankAccount");
                        filter.PayMethods.Remove("check");
                    }
                    url += "&pay_methods={pay_methods}";
                    headers.Add("pay_methods", string.Join(",", filter.PayMethods));
                }
                if (filter.CustomerName != null)
                {
                    url += "&customer_name={customer_name}";
                    headers.Add("customer_name", filter.CustomerName);
                }
                if (filter.AccountNumber != null)
                {
                    url += "&account_number={account_number}";
                    headers.Add("account_number", filter.AccountNumber);
                }
                url += "&tran_types={tran_types}";
                headers.Add("tran_types", "charge,payment");

                // The dictionary supplies the value for every placeholder added to url above.
                var messages = await restClient.GetAsync<List<StripeAccountHistory>>(url, headers, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
                // Amounts come back in cents, so 1999 maps to 19.99, and timestamps are Unix
                // seconds converted to local time. Result and Reference are derived the same way:
                // a dispute comes first, then any refunded amount gives "returned" for a
                // bank_account source or "refunded" otherwise, and only then is the server's
                // result used.
                return messages.Select(sp =>
                {
                    var toReturn = new GatewayTransactionDto
                    {
                        AuthCode = sp.id,
                        AuthorizedAmount = (decimal)(sp.amount) / (decimal)(100.00),
                        CardType = sp.source.brand,
                        Result = sp.dispute != null ? "disputed" : sp.amount_refunded > 0 ? sp.source.@object == "bank_account" ? "returned" : "refunded" : sp.result,
                        DateCreated = DateTimeOffset.FromUnixTimeSeconds(sp.created).ToLocalTime().DateTime,
                        TransactionId = sp.id,
                        TenderType = sp.tender_type,
                        TransactionType = sp.tran_type.ToUpper(),
                        Last4 = sp.last4,
                        UmsAccountNo = sp.metadata.FirstOrDefault(kvp => kvp.Key == "accountNumber").Value,
                        Name = sp.name,
                        Info = sp.metadata.FirstOrDefault(kvp => kvp.Key == "description").Value,
                        InvoiceId = sp.metadata.FirstOrDefault(kvp => kvp.Key == "invoice").Value,
                        UmsLocationNo = sp.metadata.FirstOrDefault(kvp => kvp.Key == "locationNumber").Value,
                        Reference = sp.dispute != null ? "disputed" : sp.amount_refunded > 0 ? sp.source.@object == "bank_account" ? "returned" : "refunded" : sp.result,
                        GatewayBatchId = sp.payout_id,
                        GatewayBatchDate = sp.payout_arrival_date == null ? default(DateTime?) : DateTimeOffset.FromUnixTimeSeconds(sp.payout_arrival_date.Value).ToLocalTime().DateTime,
                    };
                    // A missing metadata key yields a null value, so TryParse fails and
                    // UmsCustomerId or UmsLocationId keeps its default; non-numeric text has the
                    // same effect.
                    if (int.TryParse(
                            sp.metadata.FirstOrDefault(kvp => kvp.Key == "customerId").Value,
                            out var customerId))
                        toReturn.UmsCustomerId = customerId;
                    if (int.TryParse(
                            sp.metadata.FirstOrDefault(kvp => kvp.Key == "locationId").Value,
                            out var locationId))
                        toReturn.UmsLocationId = locationId;
                    return toReturn;
                }).ToList();
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Builds the per-call settings from the configuration. In live mode AccountId is
        /// AccountID; in test mode it is TestAccountID, or AccountID when no test id is set. The
        /// publishable key is then read from the account detail, so every caller makes one extra
        /// request, and a reply without keys leaves PublicClientKey null.
        /// </summary>
        public async Task<StripeSetting> GetStripeSetting(ProviderConfiguration config)
        {
            var setting = new StripeSetting
            {
                BaseUrl = config.Host,
                TestMode = config.IsTestMode,
                AccountId = !config.IsTestMode ? config.AccountID : config.TestAccountID ?? config.AccountID,
                TestAccountId = config.TestAccountID
            };
            var account = await GetStripeAccount(setting);
            setting.PublicClientKey = account?.keys?.publishable;
            return setting;
        }

        /// <summary>
        /// The terminal methods take a ready StripeSetting and make no account lookup of their own;
        /// this one lists the account's readers.
        /// </summary>
        public async Task<StripeListResponse<TerminalReader>> ListTerminalReaders(StripeSetting s)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var defaultHeaders = new Dictionary<string, string>
                {
                    {AccountId, s.AccountId}
                };
                return await restClient.GetAsync<StripeListResponse<TerminalReader>>(ListReadersEndpoint, defaultHeaders, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one reader, filling both the account and the reader placeholders of
        /// GetReaderEndpoint.
        /// </summary>
        public async Task<TerminalReader> GetTerminalReaders(StripeSetting s, string readerId)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var defaultHeaders = new Dictionary<string, string>
                {
                    {AccountId, s.AccountId},
                    {ReaderId, readerId}
                };
                return await restClient.GetAsync<TerminalReader>(GetReaderEndpoint, defaultHeaders, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Requests a terminal connection token by posting an empty body; only the account
        /// placeholder is filled.
        /// </summary>
        public async Task<ConnectionToken> GetConnectionToken(StripeSetting s)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var defaultHeaders = new Dictionary<string, string>
                {
                    {AccountId, s.AccountId}
                };
                return await restClient.PostAsync<object, ConnectionToken>(ConnectTokenEndpoint, null, defaultHeaders, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Creates a payment intent. ThirdPartyFee is added to the amount only when it is above
        /// zero, and a null fee never compares as above zero. Amount 100 with fee 3 sends amount
        /// 10300 and application_fee 300. CustomerIdentifier and LocationIdentifier must be integer
        /// text, since int.Parse throws otherwise. AccountType is sent by its enum name.
        /// </summary>
        public async Task<PaymentIntent> CreatePaymentIntent(StripeSetting s, PaymentProviderParameter parameter)
        {
            try
            {
                var stripeAccount = await GetStripeAccount(s);
                var amount = parameter.Amount;
                if (parameter.ThirdPartyFee > 0.00m)
                    amount += parameter.ThirdPartyFee ?? 0m;
                var paymentData = new StripePayment
                {
                    accountNumber = parameter.CustomerNumber,
                    accountType = parameter.AccountType.ToString(),
                    accountTypeID = (int)parameter.AccountType,
                    account_id = s.AccountId,
                    amount = amount * 100,
                    application_fee = (parameter.ThirdPartyFee ?? 0.00m) * 100,
                    card_present = parameter.CardPresent,
                    companyId = parameter.CompanyId,
                    currency = stripeAccount.default_currency,
                    customerId = int.Parse(parameter.CustomerIdentifier),
                    description = parameter.Description,
                    feeMetadata = parameter.ThirdPartyFee == null ? string.Empty : parameter.ThirdPartyFee.Value.ToString("C"),
                    invoice = parameter.InvoiceId.ToString(),
                    locationId = int.Parse(parameter.LocationIdentifier),
                    locationNumber = parameter.LocationNumber,
                    metadata = null,
                    publishable = s.PublicClientKey,
                    receiptUrl = parameter.ReceiptData,
                    relayUrl = parameter.RelayPostback,
                    userId = parameter.UserId ?? 0,
                    utilityName = parameter.UtilityName,
                    vendor = "LormeRex"
                };
                // Posts through the static Client without CreateHttpClient, relying on the
                // GetStripeAccount call above to have set BaseUri to s.BaseUrl; the null is the
                // placeholder dictionary, which this path does not need.
                return await Client.PostAsync<StripePayment, PaymentIntent>(PaymentIntentEndpoint, paymentData, null, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Rebuilds the full payload the same way as CreatePaymentIntent and posts it to the
        /// existing intent's path, identified by intent.id. The same fee, parsing and client rules
        /// apply.
        /// </summary>
        public async Task<PaymentIntent> UpdatePaymentIntent(StripeSetting s, PaymentProviderParameter parameter, PaymentIntent intent)
        {
            try
            {
                var stripeAccount = await GetStripeAccount(s);
                var amount = parameter.Amount;
                if (parameter.ThirdPartyFee > 0.00m)
                    amount += parameter.ThirdPartyFee ?? 0m;
                var paymentData = new StripePayment
                {
                    accountNumber = parameter.CustomerNumber,
                    accountType = parameter.AccountType.ToString(),
                    accountTypeID = (int)parameter.AccountType,
                    account_id = s.AccountId,
                    amount = amount * 100,
                    application_fee = (parameter.ThirdPartyFee ?? 0.00m) * 100,
                    card_present = parameter.CardPresent,
                    companyId = parameter.CompanyId,
                    currency = stripeAccount.default_currency,
                    customerId = int.Parse(parameter.CustomerIdentifier),
                    description = parameter.Description,
                    feeMetadata = parameter.ThirdPartyFee == null ? string.Empty : parameter.ThirdPartyFee.Value.ToString("C"),
                    invoice = parameter.InvoiceId.ToString(),
                    locationId = int.Parse(parameter.LocationIdentifier),
                    locationNumber = parameter.LocationNumber,
                    metadata = null,
                    publishable = s.PublicClientKey,
                    receiptUrl = parameter.ReceiptData,
                    relayUrl = parameter.RelayPostback,
                    userId = parameter.UserId ?? 0,
                    utilityName = parameter.UtilityName,
                    vendor = "LormeRex"
                };
                var segments = new Dictionary<string, string>
                {
                    {PaymentIntentId, intent.id}
                };
                return await Client.PostAsync<StripePayment, PaymentIntent>(UpdatePaymentIntentEndpoint, paymentData, segments, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Cancels an intent. The GetStripeAccount call also points the shared Client at s.BaseUrl,
        /// which the direct post below depends on.
        /// </summary>
        public async Task<PaymentIntent> CancelPaymentIntent(StripeSetting s, PaymentIntent intent, string reason)
        {
            try
            {
                var stripeAccount = await GetStripeAccount(s);
                var segments = new Dictionary<string, string>
                {
                    {PaymentIntentId, intent.id}
                };
                // Round-trips the intent through JSON, so each PaymentIntent property whose name
                // matches one in PaymentIntentCancellation is carried over; then the reason is set
                // on the copy.
                var intentJson = JsonConvert.SerializeObject(intent);
                var cancellation = JsonConvert.DeserializeObject<PaymentIntentCancellation>(intentJson);
                cancellation.cancellation_reason = reason;
                return await Client.PostAsync<PaymentIntentCancellation, PaymentIntent>(CancelPaymentIntentEndpoint, cancellation, segments, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Captures an authorized intent with an empty PUT and maps the first charge on the
        /// returned intent, passing s.TestMode through. An intent with no charges makes First
        /// throw, and that exception goes to HandleException.
        /// </summary>
        public async Task<PaymentAuthorizationResult> CapturePayment(StripeSetting s, string paymentIntentId)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var segments = new Dictionary<string, string>
                {
                    {PaymentIntentId, paymentIntentId}
                };
                var intent = await restClient.PutAsync<object, PaymentIntent>(CapturePaymentEndpoint, null, segments, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
                return LormeRexUtils.ToPaymentAuthorizationResult(intent.charges.data.First(), s.TestMode);
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Hands the transaction to a client-side provider and polls it. After InitializeAsync, it
        /// waits 2 seconds before each check and returns the first non-null result, so even a ready
        /// result takes at least 2 seconds.
        /// </summary>
        public async Task<PaymentAuthorizationResult> ProcessCreditCardTransactionAsync(PaymentProviderParameter parameter, IPaymentClientProvider provider)
        {
            await provider.InitializeAsync(this, parameter);
            PaymentAuthorizationResult result;
            do
            {
                await Task.Delay(2000);
                result = await provider.GetPaymentAuthorizationResultAsync();
            } while (result == null);
            return result;
        }

        /// <summary>
        /// Reads an intent by id with GET on the same path that CapturePayment uses with PUT.
        /// </summary>
        public async Task<PaymentIntent> RetrievePayment(StripeSetting s, string paymentIntentId)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var segments = new Dictionary<string, string>
                {
                    {PaymentIntentId, paymentIntentId}
                };
                return await restClient.GetAsync<PaymentIntent>(CapturePaymentEndpoint, segments, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Refunds a charge by its TransactionId. It skips GetStripeSetting, so no account lookup
        /// is made and the token header always carries configuration.AccountID, in test mode as
        /// well.
        /// </summary>
        public async Task RefundTransaction(ProviderConfiguration configuration, GatewayTransactionDto transaction)
        {
            try
            {
                var restClient = CreateHttpClient(configuration.Host);
                var refundObj = new RefundRequest
                {
                    charge = transaction.TransactionId
                };
                // The response is read as object and discarded.
                await restClient
                    .PostAsync<RefundRequest, object>(
                        RefundEndpoint,
                        refundObj,
                        configureRequest: m => AddApiKeyHeader(m, configuration.AccountID));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return;
            }
        }

        /// <summary>
        /// Creates a customer. The client's task is returned without await, so the catch covers
        /// only exceptions raised before the task is returned; a failed request reaches the caller
        /// through the task.
        /// </summary>
        public Task<StripeCustomer> CreateCustomerAsync(StripeSetting s, StripeCustomer customer)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                return restClient
                    .PostAsync<StripeCustomer, StripeCustomer>(
                            CustomerEndpoint,
                            customer,
                            configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Creates a setup intent for the given customer by posting an empty body, with the same
        /// non-awaited task as CreateCustomerAsync.
        /// </summary>
        public Task<StripeSetupIntent> CreateSetupIntentAsync(StripeSetting s, string customerId)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                var segments = new Dictionary<string, string>
                {
                    {CustomerId, customerId}
                };
                return restClient
                    .PostAsync<object, StripeSetupIntent>(
                        SetupIntentEndpoint,
                        null,
                        segments,
                        configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Fetches one charge and flattens it into a DashboardTransactionDto. The is_turn_key query
        /// is added only when isTurnKey is true. The amount in cents is turned into text, parsed as
        /// a double and divided by 100, so 2500 becomes 25. Created stays in UTC here. Each check
        /// flag is true only when its text is "pass".
        /// </summary>
        public async Task<DashboardTransactionDto> GetTransactionDetails(ProviderConfiguration config, string transactionId, bool isTurnKey)
        {
            try
            {
                var stripeSetting = await GetStripeSetting(config);
                var restClient = CreateHttpClient(stripeSetting.BaseUrl);
                var segments = new Dictionary<string, string>
                {
                    {"charge_id", transactionId},
                    {"account_id", stripeSetting.AccountId}
                };
                var url = PaymentDetailsEndpoint;
                if (isTurnKey)
                {
                    url += "?is_turn_key={is_turn_key}";
                    segments.Add("is_turn_key", isTurnKey.ToString());
                }
                var stripePaymentDetails = await restClient
                    .GetAsync<StripePaymentDetailsDto>(url,
                    segments,
                    configureRequest: m => AddApiKeyHeader(m, stripeSetting.AccountId));
                var toReturn = new DashboardTransactionDto
                {
                    Amount = double.Parse(stripePaymentDetails.amount.ToString()) / 100,
                    Created = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(stripePaymentDetails.created),
                    Currency = stripePaymentDetails.currency,
                    Description = stripePaymentDetails.description,
                    Id = stripePaymentDetails.id,
                    Metadata = stripePaymentDetails.metadata.ToList(),
                    Status = stripePaymentDetails.status,
                    Source = new Core.Dtos.TransactionSourceDto
                    {
                        Address = stripePaymentDetails.source.address_line1,
                        BankName = stripePaymentDetails.source.bank_name,
                        Brand = stripePaymentDetails.source.brand,
                        City = stripePaymentDetails.source.address_city,
                        Country = stripePaymentDetails.source.country,
                        CvcCheck = stripePaymentDetails.source.cvc_check == "pass",
                        ExpMonth = stripePaymentDetails.source.exp_month,
                        ExpYear = stripePaymentDetails.source.exp_year,
                        Fingerprint = stripePaymentDetails.source.fingerprint,
                        Funding = stripePaymentDetails.source.funding,
                        Id = stripePaymentDetails.source.id,
                        Last4 = stripePaymentDetails.source.last4,
                        Name = stripePaymentDetails.source.name,
                        ObjectType = stripePaymentDetails.source.@object,
                        PostalCode = stripePaymentDetails.source.address_zip,
                        RoutingNumber = stripePaymentDetails.source.routing_number,
                        State = stripePaymentDetails.source.address_state,
                        StreetCheck = stripePaymentDetails.source.address_line1_check == "pass",
                        ZipCheck = stripePaymentDetails.source.address_zip_check == "pass",
                        IsBankAccount = stripePaymentDetails.source.@object == "bank_account"
                    },
                    PayoutId = stripePaymentDetails.payout_id
                };
                // A refunded amount is checked before a dispute here, the reverse of
                // GetGatewayTransactions. A refunded charge with status failed and a bank_account
                // source becomes returned, and any other refunded charge becomes refunded. Failing
                // that, a dispute gives disputed, and otherwise the server's status stands.
                if (stripePaymentDetails.amount_refunded > 0)
                {
                    if (stripePaymentDetails.status == TranStatus.failed && stripePaymentDetails.source.@object == "bank_account")
                    {
                        toReturn.Status = TranStatus.returned;

                    }
                    else
                    {
                        toReturn.Status = TranStatus.refunded;
                    }
                }
                else if (stripePaymentDetails.dispute != null)
                {
                    toReturn.Status = TranStatus.disputed;
                }
                else
                {
                    toReturn.Status = stripePaymentDetails.status;
                }


                return toReturn;
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Maps the account's id, payout schedule and verification fields needed, and turns
        /// payouts_enabled into its inverse. There is no try block, so request errors propagate
        /// directly.
        /// </summary>
        public async Task<DashboardAccountDto> GetDashboardAccount(ProviderConfiguration config)
        {
            var stripeSetting = await GetStripeSetting(config);
            var restClient = CreateHttpClient(stripeSetting.BaseUrl);
            var segments = new Dictionary<string, string>
            {
                {"account_id", stripeSetting.AccountId}
            };
            var url = StripeAccountEndpoint;
            var stripeAccountDetails = await restClient
                .GetAsync<StripeAccountDto>(url, segments, configureRequest: m => AddApiKeyHeader(m, stripeSetting.AccountId));
            return new DashboardAccountDto
            {
                Id = stripeAccountDetails.id,
                PayoutsDisabled = !stripeAccountDetails.payouts_enabled,
                FieldsNeeded = stripeAccountDetails.verification.fields_needed,
                PayoutSchedule = stripeAccountDetails.payout_schedule,
            };
        }

        /// <summary>
        /// Lists payouts in a date range, with each bound sent as whole Unix seconds after
        /// conversion to UTC. Amounts arrive in cents and are divided by 100.0, so 12345 becomes
        /// 123.45, and arrival dates are converted to local time.
        /// </summary>
        public async Task<List<PayoutDto>> GetPayouts(ProviderConfiguration config, PayoutFilterDto filter)
        {
            var stripeSetting = await GetStripeSetting(config);
            var restClient = CreateHttpClient(stripeSetting.BaseUrl);
            var fromDate = (int)filter.FromDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;
            var toDate = (int)filter.ToDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;
            var segments = new Dictionary<string, string>
            {
                {AccountId, stripeSetting.AccountId},
                {DateFrom, fromDate.ToString()},
                {DateTo, toDate.ToString()},
            };
            const string url = "/payouts/{account_id}?date_from={date_from}&date_to={date_to}";
            var payouts = await restClient.GetAsync<List<StripePayout>>(
                url,
                segments,
                configureRequest: m => AddApiKeyHeader(m, stripeSetting.AccountId));

            // Each payout is mapped inline rather than through ToDto, so only these five fields
            // are filled.
            return payouts.Select(sp => new PayoutDto
            {
                Id = sp.id,
                PaymentAmount = sp.amount / 100.0,
                ArrivalDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(sp.arrival_date)
                    .ToLocalTime(),
                Status = sp.status,
                SourceType = sp.source_type,
            }).ToList();
        }

        /// <summary>
        /// Requests payout estimates for the same kind of date range, sorts each payout's
        /// transactions by created time, then maps each payout with ToDto.
        /// </summary>
        public async Task<List<PayoutDetailsDto>> GetPayoutEstimates(ProviderConfiguration config, PayoutFilterDto filter)
        {
            var setting = await GetStripeSetting(config);
            var restClient = CreateHttpClient(setting.BaseUrl);
            var fromDate = (int)filter.FromDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;
            var toDate = (int)filter.ToDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;
            var segments = new Dictionary<string, string>
            {
                {AccountId, setting.AccountId},
                {DateFrom, fromDate.ToString()},
                {DateTo, toDate.ToString()},
            };
            const string url = "/payouts/{account_id}/estimate?date_from={date_from}&date_to={date_to}";
            var payouts = await restClient.GetAsync<List<StripePayout>>(url, segments, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
            foreach (var sp in payouts)
            {
                // Replaces each list with a sorted copy, so the server's order is not kept.
                sp.transactions = sp.transactions.OrderBy(t => t.created).ToList();
            }
            return payouts.Select(sp => sp.ToDto(setting.AccountId, true)).ToList();
        }

        /// <summary>
        /// Asks the server to create manual payouts for the date range by posting an empty body;
        /// nothing is returned.
        /// </summary>
        public async Task CreateManualPayouts(ProviderConfiguration config, PayoutFilterDto filter)
        {
            var setting = await GetStripeSetting(config);
            var restClient = CreateHttpClient(setting.BaseUrl);
            var fromDate = (int)filter.FromDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;
            var toDate = (int)filter.ToDate
                .ToUniversalTime()
                .Subtract(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc))
                .TotalSeconds;

            var segments = new Dictionary<string, string>
            {
                {AccountId, setting.AccountId},
                {DateFrom, fromDate.ToString()},
                {DateTo, toDate.ToString()}
            };
            const string url = "/payouts/{account_id}/manual?date_from={date_from}&date_to={date_to}";
            await restClient.PostAsync<object, object>(url, null, segments, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
        }

        /// <summary>
        /// Fetches one payout. When it comes back with no transactions, MigratePayouts is run for
        /// that payout's arrival day and the payout is fetched again, so one call can cost three
        /// requests plus the account lookup. Transactions are then sorted by created time before
        /// ToDto.
        /// </summary>
        public async Task<PayoutDetailsDto> GetPayoutDetails(ProviderConfiguration config, string payoutId)
        {
            var setting = await GetStripeSetting(config);
            var restClient = CreateHttpClient(setting.BaseUrl);
            var segments = new Dictionary<string, string>
            {
                {PayoutId, payoutId},
                {AccountId, setting.AccountId }
            };
            const string url = "payouts/{account_id}/payout/{payout_id}";
            var payout = await restClient.GetAsync<StripePayout>(url, segments, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
            // A null list and an empty list are treated the same way.
            if (payout.transactions == null || payout.transactions?.Count == 0)
            {
                // arrival_date is Unix seconds, turned into a UTC DateTime and passed as both
                // bounds.
                var fromDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(payout.arrival_date);
                await MigratePayouts(setting, restClient, fromDate, fromDate);
                payout = await restClient.GetAsync<StripePayout>(url, segments, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
            }
            payout.transactions = payout.transactions.OrderBy(t => t.created).ToList();
            return payout.ToDto(setting.AccountId, false);
        }

        /// <summary>
        /// Reads the statement descriptor from the account detail, which is fetched twice: once
        /// inside GetStripeSetting and once here.
        /// </summary>
        public async Task<string> GetStatementDescriptor(ProviderConfiguration config)
        {
            var setting = await GetStripeSetting(config);
            var account = await GetStripeAccount(setting);
            return account.statement_descriptor;
        }

        /// <summary>
        /// Parses a raw response string into a StripePaymentResult and returns it as object, so
        /// callers must cast it back.
        /// </summary>
        public object GetAuthorizationResponse(string response)
        {
            var toReturn = JsonConvert.DeserializeObject<StripePaymentResult>(response);
            return toReturn;
        }

        /// <summary>
        /// Triggers the server's payout migration for a date range with a GET whose reply is
        /// ignored. Both bounds are cut to their date, so GetPayoutDetails, which passes the
        /// arrival time twice, sends the same midnight value as date_from and date_to.
        /// </summary>
        private async Task MigratePayouts(StripeSetting setting, RestApiHttpClient restClient, DateTime fromDate, DateTime toDate)
        {
            var segments = new Dictionary<string, string>
            {
                {AccountId, setting.AccountId},
                {DateFrom, fromDate.Date.ToUnixTimestamp().ToString() },
                {DateTo, toDate.Date.ToUnixTimestamp().ToString() },
            };
            const string url = "/Payouts/{account_id}/migrate?date_from={date_from}&date_to={date_to}";
            await restClient.GetAsync<object>(url, segments, configureRequest: m => AddApiKeyHeader(m, setting.AccountId));
        }

        /// <summary>
        /// Posts the bank details to the tokens endpoint and returns the server's BankToken, whose
        /// id ProcessElectronicCheck uses as the charge token.
        /// </summary>
        private async Task<BankToken> CreateBankToken(StripeSetting s, BankToken bankAccount)
        {
            try
            {
                var restClient = CreateHttpClient(s.BaseUrl);
                return await restClient.PostAsync<BankToken, BankToken>(TokenEndpoint, bankAccount, configureRequest: m => AddApiKeyHeader(m, s.AccountId));
            }
            catch (Exception ex)
            {
                HandleException(ex);
                return null;
            }
        }

        /// <summary>
        /// Posts a prepared payment to the process-charge endpoint and maps the reply with
        /// LormeRexUtils, passing TestMode through. The token and electronic-check charge paths
        /// both end here, and this catch does not call HandleException.
        /// </summary>
        private async Task<PaymentAuthorizationResult> ProcessCharge(StripePayment paymentData, StripeSetting config)
        {
            try
            {
                var client = CreateHttpClient(config.BaseUrl);
                var responseResult = await client.PostAsync<StripePayment, StripePaymentResult>(ProcessChargeEndpoint, paymentData, configureRequest: m => AddApiKeyHeader(m, config.AccountId));
                return LormeRexUtils.ToPaymentAuthorizationResult(responseResult, config.TestMode);
            }
            catch (Exception ex)
            {
                // Charge failures come back as a failed result instead of an exception. The error
                // text is taken from error.message when the message parses as JSON, a message that
                // is not JSON gets the generic text, and the raw message is kept in Response.
                dynamic parseException = null;
                try
                {
                    // The inner try keeps a non-JSON message from throwing again; parseException
                    // then stays null.
                    parseException = JsonConvert.DeserializeObject<ExpandoObject>(ex.Message);
                }
                catch (JsonException)
                {
                }
                // Response keeps the full exception message, so the raw reply remains available
                // when ErrorMessage holds only its error.message.
                return new PaymentAuthorizationResult
                {
                    ErrorMessage = parseException?.error?.message ?? "Error processing payment",
                    TestMode = config.TestMode,
                    Success = false,
                    Response = ex.Message
                };
            }
        }

        /// <summary>
        /// Every path ends in a throw. When ex.Message parses as a JSON object, a new Exception is
        /// thrown carrying its error.message, or a generic text when the parsed value or that
        /// message is null. That new exception is not a JsonException, so it leaves the method.
        /// When parsing fails with a JsonException, the original exception is rethrown, so the
        /// try/catch blocks that call this pass failures on as exceptions.
        /// </summary>
        private void HandleException(Exception ex)
        {
            try
            {
                dynamic genericException = JsonConvert.DeserializeObject<ExpandoObject>(ex.Message);
                throw new Exception(genericException?.error?.message ?? "There was an unknown error in the payment provider.");
            }
            catch (JsonException)
            {
                throw ex;
            }
        }

        private RegionInfo GetCountry()
        {
            var region = RegionInfo.CurrentRegion;
            var culture = CultureInfo.CurrentCulture;
            if (culture != null && !culture.IsNeutralCulture) region = new RegionInfo(culture.LCID);
            return region;
        }
    }
}
