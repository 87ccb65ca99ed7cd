/*
 * Wraps the HTTP API of a relay server that sits between this system and payment gateways. Most
 * calls are extension methods on RelayServer: GetApiClient roots a RestSharp client at the server
 * URL plus its web API path, forced to HTTPS, and ConstructRestRequest adds a relative endpoint,
 * URL segments, query parameters and a JSON body. Credential calls create, update or delete
 * company and client credentials with passwords sent encrypted or base64-encoded. A payment runs
 * InitializePaymentInfo, then RegisterPayment, then builds gateway and receipt links;
 * RetrieveResponseFromRelay later reads the receipt, and PostToRelayServer forwards gateway
 * postbacks as form data.
 */
using RestSharp;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.ExceptionManager;
using Logger = NLog.Logger;
using LogManager = NLog.LogManager;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.SDK.Common.Exceptions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// Input to GetNordabexServiceFeeInfo: RelayPostback is the absolute base URL and
    /// RelayWebApiPath is resolved against it. RelayPassword is expected in percent-escaped form
    /// because it is unescaped before sending.
    /// </summary>
    public class RelayFeeRequest
    {
        public string RelayPostback { get; set; }
        public string RelayWebApiPath { get; set; }
        public string RelayUsername { get; set; }
        public string RelayPassword { get; set; }
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Deserialized from the service-fee endpoint response; callers check Success and read
    /// ErrorMessage when it is false.
    /// </summary>
    public class ServiceFeeResultDto
    {
        public string AccountType { get; set; }
        public int AccountTypeID { get; set; }
        public string ErrorMessage { get; set; }
        public decimal ServiceFee { get; set; }
        public bool Success { get; set; }
    }

    public static class RelayServerWebApiUtility
    {
        /// <summary>
        /// Used only by RegisterPayment to log retries.
        /// </summary>
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Endpoint paths are relative, so they resolve against the base URI built by GetApiClient,
        /// which includes the web API path.
        /// </summary>
        public const string SecurityCompanyCredentialEndpoint = "security/company-credential";
        public const string MerchantServiceEndpoint = "merchant/setting";
        public const string PaymentRegistrationEndpoint = "payments/register-payment";
        public const string ReceiptEndpoint = "payments/receipt";
        public const string ReceivePaymentEndpoint = "payments/receive-payment";
        /// <summary>
        /// Sent with value "true" on every forwarded receive-payment post so the relay can tell
        /// those posts apart from gateway calls.
        /// </summary>
        public const string NordabexPostedHeader = "x-nordabex-posted";
        public const string SecurityValidateCredentialEndpoint = "security/validate-credential";
        public const string ServiceFeeEndpoint = "payments/service-fee";
        public const string TestEndpoint = "security/test";


        #region Base Client methods
        /// <summary>
        /// RestSharp's Execute does not throw on HTTP or deserialization failure; Data stays null
        /// when nothing could be read, so callers such as RegisterPayment must treat a null result
        /// as failure.
        /// </summary>
        private static TResult PostJsonToRelay<TResult, TBody>(this RelayServer server, string resource, TBody body) where TResult : new() where TBody : new()
        {
            var client = server.GetApiClient();
            var request = ConstructRestRequest(resource, Method.POST, body: body);
            var response = client.Execute<TResult>(request);
            return response.Data;
        }

        /// <summary>
        /// Returns true only for HTTP 200; any other status, including other 2xx codes, yields
        /// false without throwing.
        /// </summary>
        public static bool PostToReceivePayment<T>(this RelayServer server, string vendor, string receiptData, T body) where T : new()
        {
            var client = server.GetApiClient();
            var request = ConstructRestRequest(GetReceivePaymentUri(vendor, receiptData), Method.POST, body: body);
            request.AddHeader(NordabexPostedHeader, "true");
            var response = client.Execute(request);
            return response.StatusCode == HttpStatusCode.OK;
        }

        /// <summary>
        /// The dictionary is passed as query parameters, so the request reads
        /// resource?id=..&amp;clientName=..&amp;clientPassword=.., with the password run through
        /// Uri.EscapeUriString first.
        /// </summary>
        public static PaymentReceiptDto GetRelayReceipt(string relayUrl, string resource, string id, string clientName, string clientPassword)
        {
            var segments = new Dictionary<string, string>()
            {
                { "id", id},
                { "clientName", clientName},
                { "clientPassword", Uri.EscapeUriString(clientPassword)},

            };
            return GetFromRelay<PaymentReceiptDto>(relayUrl, resource, segments);
        }

        /// <summary>
        /// Builds a plain client from the given URL without the HTTPS forcing of GetApiClient, so
        /// relayUrl is used as supplied.
        /// </summary>
        private static TResult GetFromRelay<TResult>(string relayUrl, string resource,
            Dictionary<string, string> query = null) where TResult : new()
        {
            var client = new RestClient(relayUrl);

            var request = ConstructRestRequest(resource, Method.GET, null, query);
            var response = client.Execute<TResult>(request);
            return response.Data;
        }

        /// <summary>
        /// Segments fill {name} placeholders in the resource, query entries are appended to the
        /// URL, and the body is serialized as JSON only when not null.
        /// </summary>
        private static RestRequest ConstructRestRequest(string resource, Method currentMethod = Method.GET, Dictionary<string, string> segments = null, Dictionary<string, string> queryString = null, object body = null)
        {
            var request = new RestRequest();
            request.Resource = resource;
            request.Method = currentMethod;
            if (segments != null)
            {
                foreach (var seg in segments)
                {
                    request.AddUrlSegment(seg.Key, seg.Value);
                }
            }
            if (queryString != null)
            {
                foreach (var qs in queryString)
                {
                    request.AddQueryParameter(qs.Key, qs.Value);
                }
            }
            if (body != null)
            {
                request.AddJsonBody(body);
            }
            return request;
        }
        #endregion

        /// <summary>
        /// The base URI combines RelayPostback with RelayWebApiPath, so a path without a trailing
        /// slash replaces the last segment of the base. For a GET, RestSharp sends these parameters
        /// as query-string values. The password is unescaped so the client sends its literal form.
        /// </summary>
        public static ServiceFeeResultDto GetNordabexServiceFeeInfo(RelayFeeRequest parameter, string paymentType = "OnlineCreditCard")
        {
            var client = new RestClient(new Uri(new Uri(parameter.RelayPostback), parameter.RelayWebApiPath));
            var request = new RestRequest(ServiceFeeEndpoint, Method.GET);
            request.AddParameter("clientName", parameter.RelayUsername);
            request.AddParameter("clientPassword", Uri.UnescapeDataString(parameter.RelayPassword));
            request.AddParameter("paymentType", paymentType);
            request.AddParameter("paymentAmount", parameter.Amount);
            var response = client.Execute<ServiceFeeResultDto>(request);
            return response.Data;
        }

        /// <summary>
        /// Succeeds only on HTTP 200 within the 10-second timeout; timeouts and errors return
        /// false.
        /// </summary>
        public static bool TestConnection(RelayServer server)
        {
            var client = server.GetApiClient();
            var request = ConstructRestRequest(TestEndpoint, Method.GET);
            request.Timeout = 10000;
            var response = client.Execute(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Throws ArgumentException when the server URL is null or the web API path is blank;
        /// otherwise a validate-credential POST with a 20-second timeout reports success only on
        /// HTTP 200. The password bytes are sent as plain base64, not encrypted.
        /// </summary>
        public static bool TestClientCredentials(RelayClientCredentials credentials)
        {
            var uri = credentials?.RelayCompanyCredentials?.RelayServer?.RelayServerURL;
            var apiPath = credentials?.RelayCompanyCredentials?.RelayServer?.WebApiPath;

            if (uri == null)
            {
                throw new ArgumentException("credentials-RelayServerUri");
            }
            if (string.IsNullOrWhiteSpace(apiPath))
            {
                throw new ArgumentException("credentials-webApiPath");
            }
            var client = credentials?.RelayCompanyCredentials?.RelayServer.GetApiClient();
            var request = ConstructRestRequest(SecurityValidateCredentialEndpoint, Method.POST,
                body: new RelayCredentialDto
                {
                    Username = credentials.UserName,
                    Password = Convert.ToBase64String(credentials.Password)
                });
            request.Timeout = 20000;
            var response = client.Execute(request);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                return true;
            }
            return false;

        }


        /// <summary>
        /// Both passwords are encrypted with CryptoUtils before sending. Any non-200 reply throws
        /// with the response body as the message.
        /// </summary>
        public static void
            CreateClientCredential(this RelayServer server, RelayCredentials companyCredential, RelayCredentials clientCredential)
        {
            var client = server.GetApiClient();
            var body = new CredentialsContainerDto()
            {
                Company = new RelayCredentialDto { Username = companyCredential.UserName, Password = CryptoUtils.EncryptToBase64String(companyCredential.Password) },
                Client = new RelayCredentialDto { Username = clientCredential.UserName, Password = CryptoUtils.EncryptToBase64String(clientCredential.Password) }
            };
            var request = ConstructRestRequest("security/client-credential", Method.POST, body: body);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.Content);
            }
        }

        /// <summary>
        /// ToDto encrypts the password with TripleDesCryptography, unlike the CryptoUtils
        /// encryption used by the client-credential calls.
        /// </summary>
        public static void CreateCompanyCredential(this RelayServer server, RelayCredentials companyCredential)
        {
            var client = server.GetApiClient();

            var body = companyCredential.ToDto();
            
            var request = ConstructRestRequest(SecurityCompanyCredentialEndpoint, Method.POST, body: body);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.Content);
            }
        }

        /// <summary>
        /// Sends DELETE to the company-credential endpoint with both credentials. It throws only
        /// when the status is not 200 and RestSharp recorded a transport exception, so an error
        /// status with a readable body returns silently.
        /// </summary>
        public static void RemoveClientCredentials(this RelayServer server, RelayCredentials companyCredentials, RelayCredentials clientCredentials)
        {
            var client = server.GetApiClient();
            var body = new CredentialsContainerDto()
            {
                Company = companyCredentials.ToDto(),
                Client = clientCredentials.ToDto()
            };
            var request = ConstructRestRequest(SecurityCompanyCredentialEndpoint, Method.DELETE, body: body);
            var response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK && response.ErrorException != null)
            {
                throw response.ErrorException;
            }
        }

        /// <summary>
        /// OldCompany identifies the record to change and Company carries the new values, both with
        /// CryptoUtils-encrypted passwords and the email address.
        /// </summary>
        public static void UpdateCompanyCredentials(this RelayServer server, RelayCredentials oldCompanyCredential, RelayCredentials newCompanyCredentials)
        {
            var client = server.GetApiClient();

            var body = new CredentialsContainerDto
            {
                Company = new RelayCredentialDto { Username = newCompanyCredentials.UserName, Password = CryptoUtils.EncryptToBase64String(newCompanyCredentials.Password), EmailAddress = newCompanyCredentials.EmailAddress },
                OldCompany = new RelayCredentialDto { Username = oldCompanyCredential.UserName, Password = CryptoUtils.EncryptToBase64String(oldCompanyCredential.Password), EmailAddress = oldCompanyCredential.EmailAddress }
            };
            
            var request = ConstructRestRequest(SecurityCompanyCredentialEndpoint, Method.PUT, body: body);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.Content);
            }
        }

        /// <summary>
        /// Company authenticates the change, OldClient identifies the client credential being
        /// replaced and Client holds its new values.
        /// </summary>
        public static void UpdateClientCredentials(this RelayServer server, RelayCredentials companyCredentials, RelayCredentials oldClientCredential, RelayCredentials clientCredential)
        {
            var client = server.GetApiClient();
            var body = new CredentialsContainerDto
            {
                Company = new RelayCredentialDto { Username = companyCredentials.UserName, Password = CryptoUtils.EncryptToBase64String(companyCredentials.Password) },
                OldClient = new RelayCredentialDto { Username = oldClientCredential.UserName, Password = CryptoUtils.EncryptToBase64String(oldClientCredential.Password) },
                Client = new RelayCredentialDto { Username = clientCredential.UserName, Password = CryptoUtils.EncryptToBase64String(clientCredential.Password) }
            };
            var request = ConstructRestRequest("security/client-credential", Method.PUT, body: body);
            var response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new Exception(response.Content);
            }
        }

        public static RestClient GetApiClient(this RelayServer server)
        {
            var uri = new Uri(server.RelayServerURL, server.WebApiPath);
            if (uri.Scheme != Uri.UriSchemeHttps)
            {
                var builder = new UriBuilder(uri) { Scheme = Uri.UriSchemeHttps, Port = 443 };
                uri = builder.Uri;
            }
            return new RestClient(uri);
        }

        /// <summary>
        /// A new TripleDesCryptography is created and disposed on each call.
        /// </summary>
        public static string EncryptToBase64(string s)
        {
            using (var td = new TripleDesCryptography())
            {
                return td.EncryptToBase64String(s);
            }
        }

        /// <summary>
        /// Throws ArgumentException for null; the password is TripleDes-encrypted to base64, and
        /// the email address is included.
        /// </summary>
        public static RelayCredentialDto ToDto(this RelayCredentials credential)
        {
            if (credential == null)
            {
                throw new ArgumentException(nameof(credential));
            }
            
            return new RelayCredentialDto
            {
                Username = credential.UserName,
                Password = EncryptToBase64(credential.Password),
                EmailAddress = credential.EmailAddress
            };
        }

        /// <summary>
        /// The password bytes are base64-encoded without encryption and no email address is sent.
        /// </summary>
        public static RelayCredentialDto ToDto(this RelayClientCredentials credential)
        {
            if (credential == null)
            {
                throw new ArgumentException(nameof(credential));
            }
            return new RelayCredentialDto
            {
                Username = credential.UserName,
                Password = Convert.ToBase64String(credential.Password)
            };
        }



        /// <summary>
        /// The credentials travel in a POST body. For non-200 replies the error is chosen in order:
        /// the transport exception, then RestSharp's error message, then the raw response body. A
        /// 200 reply with no readable data returns null.
        /// </summary>
        public static MerchantServiceSettingsResult GetMerchantServiceSettings(this RelayServer server, RelayClientCredentials clientCredentials)
        {
            if (server == null)
            {
                throw new ArgumentException(nameof(server));
            }
            var client = server.GetApiClient();
            var body = clientCredentials.ToDto();
            var request = ConstructRestRequest(MerchantServiceEndpoint, Method.POST, body: body);
            var response = client.Execute<MerchantServiceSettingsDto>(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                if (response.ErrorException != null)
                {
                    throw response.ErrorException;
                }
                else if (!string.IsNullOrWhiteSpace(response.ErrorMessage))
                {
                    throw new NORDABEX.UMS.ExceptionManager.FacadeException(response.ErrorMessage);
                }
                else
                {
                    throw new FacadeException(response.Content);
                }
            }

            var data = response?.Data;
            return data?.FromDto();
        }

        /// <summary>
        /// Returns null for null input and copies only the merchant key into the result.
        /// </summary>
        public static MerchantServiceSettingsResult FromDto(this MerchantServiceSettingsDto setting)
        {
            if (setting == null)
            {
                return null;
            }
            return new MerchantServiceSettingsResult()
            {
                NordabexUsaEpayKey = setting.NordabexUsaEpayKey
            };
        }


        /// <summary>
        /// RelayUrl points at the receive-payment endpoint under the base relay URL, and
        /// GetReceiptLink and GetGatewayRelayUrl later derive other links from it. The password is
        /// base64-encoded bytes, and the billing system name is fixed to "UMS".
        /// </summary>
        public static PaymentInfoDto InitializePaymentInfo(this RelayServer server, RelayClientCredentials credential)
        {
            return new PaymentInfoDto
            {
                ClientUserName = credential.UserName,
                ClientPassword = Convert.ToBase64String(credential.Password),
                BillingSystem = new BillSystemDto
                {
                    Name = "UMS",
                    PostbackEndpoint = server.PostbackEndpoint
                },
                RelayUrl = WcfUtilities.CombineUrl(GetBaseRelayUrl(server),
                    ReceivePaymentEndpoint),
                RemotePaymentDate = DateTimeOffset.Now.LocalDateTime
                
            };
        }


        /// <summary>
        /// The loop runs i = 0 to 3, so up to four attempts with a warning before each of the three
        /// retries. An attempt counts as successful only when the result has a non-empty
        /// Identifier; after four failures an SDKException is thrown.
        /// </summary>
        public static PaymentRegistrationDto RegisterPayment(this RelayServer server, PaymentInfoDto register)
        {
            PaymentRegistrationDto registered = null;
            for (var i = 0; i <= 3; i++)
            {
                if (i > 0)
                {
                    logger.Warn("Failed to register payment with Relay Server, retrying...");
                }

                registered = server.PostJsonToRelay<PaymentRegistrationDto, PaymentInfoDto>(PaymentRegistrationEndpoint, register);
                if (!string.IsNullOrEmpty(registered?.Identifier))
                {
                    break;
                }
            }

            if (string.IsNullOrEmpty(registered?.Identifier))
            {
                throw new SDKException("Failed to register payment with Relay Server");
            }
            return registered;
        }

        /// <summary>
        /// Trailing slashes are ensured on both parts so the web API path is appended to the server
        /// URL rather than replacing its last segment.
        /// </summary>
        private static string GetBaseRelayUrl(this RelayServer server)
        {
            if (server == null)
            {
                throw new ArgumentException(nameof(server));
            }
            var serverRelayUrl = WcfUtilities.EnsureTrailingSlash(server.RelayServerURL.ToString());
            var relayServerWebApiPath = WcfUtilities.EnsureTrailingSlash(server.WebApiPath);
            return WcfUtilities.CombineUrl(serverRelayUrl, relayServerWebApiPath);
        }

        /// <summary>
        /// Strips the receive-payment endpoint from RelayUrl, appends the receipt endpoint, adds
        /// "|locationId|invoice" from the first account, then turns every "/" into "|". For
        /// instance, a combined ".../api/payments/receipt" with location 12 and invoice 5001 yields
        /// "...|api|payments|receipt|12|5001". First() throws if Accounts is empty.
        /// </summary>
        public static string GetReceiptLink(PaymentInfoDto pi, PaymentRegistrationDto registration)
        {
            string receiptLink =
                WcfUtilities.CombineUrl(pi.RelayUrl.Replace(ReceivePaymentEndpoint, string.Empty),
                    ReceiptEndpoint) +
                $"|{pi.Accounts.First().LocationId}|{registration.InvoiceNumber}";
            
            receiptLink = receiptLink.Replace("/", "|");
            return receiptLink;
        }

        /// <summary>
        /// The pipe-encoded receipt link is URL-encoded again as a single path segment after the
        /// vendor, ending with "/".
        /// </summary>
        public static string GetGatewayRelayUrl(PaymentInfoDto pi, PaymentRegistrationDto registration)
        {
            var receiptLink = GetReceiptLink(pi, registration);

            string url = WcfUtilities.CombineUrl(pi.RelayUrl, pi.Vendor) + $"/{WebUtility.UrlEncode(receiptLink)}/";

            return url;
        }

        /// <summary>
        /// A blank web API path falls back to RelayServer.DefaultWebApiPath. A successful receipt
        /// yields Success with the auth code and transaction reference; an unsuccessful receipt
        /// with a registration id yields AuthorizationFailure with the status message as Reference.
        /// A null receipt, or a failed one with an empty id, returns null.
        /// </summary>
        public static RelayGatewayResponse RetrieveResponseFromRelay(decimal? invoiceId, string relayUsername, string relayPassword, string relayServerUrl, string relayServerWebApiPath)
        {
            RelayGatewayResponse response = null;
            if (string.IsNullOrWhiteSpace(relayServerWebApiPath))
            {
                relayServerWebApiPath = RelayServer.DefaultWebApiPath;
            }

            var paymentReceipt = GetRelayReceipt(relayServerUrl, WcfUtilities.CombineUrl(relayServerWebApiPath, ReceiptEndpoint),
                invoiceId.ToString(), relayUsername, relayPassword);

            if (paymentReceipt != null)
            {
                if (paymentReceipt.Success)
                {
                    var authorization = new NORDABEX.UMS.Shared.Models.Payments.Authorization
                    {
                        AuthCode = paymentReceipt.Authorization.Authorization,
                        TransactionID = paymentReceipt.Authorization.TranReference
                    };
                    response = new RelayGatewayResponse(paymentReceipt.PaymentRegistrationId, Enums.PaymentGatewayResultType.Success, authorization);
                }
                else if (paymentReceipt.PaymentRegistrationId != Guid.Empty)
                {
                    response = new RelayGatewayResponse(paymentReceipt.PaymentRegistrationId, Enums.PaymentGatewayResultType.AuthorizationFailure,
                        new NORDABEX.UMS.Shared.Models.Payments.Authorization { Reference = paymentReceipt.StatusMessage });
                }
            }

            return response;
        }

        /// <summary>
        /// The location number comes from the first account after RemoveLeadingZeros; the invoice
        /// must be non-empty or the private overload throws.
        /// </summary>
        public static string GetDescription(PaymentInfoDto paymentInfo, PaymentRegistrationDto registration)
        {
            var locationNumber = paymentInfo?.Accounts.FirstOrDefault().LocationNumber?.RemoveLeadingZeros();
            var invoice = registration.InvoiceNumber;
            return GetDescription(invoice, locationNumber);
        }

        /// <summary>
        /// Empty accounts or a missing user simply leave that part out of the text.
        /// </summary>
        public static string GetCustomData(PaymentInfoDto paymentInfo)
        {
            var accountNumber = paymentInfo?.Accounts.FirstOrDefault()?.AccountNumber?.RemoveLeadingZeros();
            var username = paymentInfo?.User?.UserName;
            return GetCustomData(accountNumber, username);
        }

        /// <summary>
        /// Example: invoice "5001" with location "12" gives "Invoice:5001-Loc:12"; without a
        /// location, "Invoice:5001".
        /// </summary>
        private static string GetDescription(string invoice, string locationNumber)
        {
            if (string.IsNullOrEmpty(invoice))
            {
                throw new ArgumentException("payment invoice is null or empty");
            }
            if (string.IsNullOrEmpty(locationNumber))
            {
                return "Invoice:" + invoice;
            }
            return string.Format("Invoice:{0}-Loc:{1}", invoice, locationNumber);
        }

        /// <summary>
        /// Example: user "u1" and account "345" give "User:u1 Acct:345"; with only a user the
        /// trailing space stays, and with neither the result is empty.
        /// </summary>
        private static string GetCustomData(string accountNumber, string username)
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(username))
            {
                sb.AppendFormat("User:{0} ", username);
            }
            if (!string.IsNullOrEmpty(accountNumber))
            {
                sb.AppendFormat("Acct:{0}", accountNumber);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Posts the raw payload as form-urlencoded text to the receive-payment path under the base
        /// relay URL and returns the reply body. WebClient throws WebException on error statuses.
        /// </summary>
        public static string PostToRelayServer(this RelayServer server, string vendor, string receiptData, string payLoad)
        {
            using (var wc = CreateWebClient())
            {
                wc.BaseAddress = GetBaseRelayUrl(server);
                wc.Headers.Add(NordabexPostedHeader, "true");
                return wc.UploadString(GetReceivePaymentUri(vendor, receiptData), payLoad);
            }
        }

        /// <summary>
        /// receiptData is URL-encoded so slashes or spaces in it stay within one segment; vendor
        /// "v" and data "a b" give "payments/receive-payment/v/a+b/".
        /// </summary>
        private static string GetReceivePaymentUri(string vendor, string receiptData)
        {
            return $"{ReceivePaymentEndpoint}/{vendor}/{WebUtility.UrlEncode(receiptData)}/";
        }

        /// <summary>
        /// Every WebClient starts with a form-urlencoded content type, which both PostToRelayServer
        /// overloads rely on.
        /// </summary>
        private static WebClient CreateWebClient()
        {
            var wc = new WebClient();
            wc.Headers["Content-Type"] = "application/x-www-form-urlencoded";
            return wc;
        }

        /// <summary>
        /// Sends the name/value pairs as form fields and decodes the reply bytes as UTF-8.
        /// </summary>
        public static string PostToRelayServer(this RelayServer server, string vendor, string receiptData, NameValueCollection postData)
        {
            using (var wc = CreateWebClient())
            {
                wc.BaseAddress = GetBaseRelayUrl(server);
                wc.Headers.Add(NordabexPostedHeader, "true");
                var reply = wc.UploadValues(GetReceivePaymentUri(vendor, receiptData), postData);
                return Encoding.UTF8.GetString(reply);
            }
        }

    }

    /// <summary>
    /// Password is kept as plain text here; it is encrypted only when turned into a DTO for a
    /// request.
    /// </summary>
    [Serializable()]
    [DataContract()]
    public class RelayCredentials
    {
        [DataMember()]
        public string UserName { get; set; }

        [DataMember()]
        public string Password { get; set; }

        [DataMember()]
        public string EmailAddress { get; set; }
    }

    /// <summary>
    /// Each call fills a different subset: creating a client sets Company and Client, updating a
    /// company sets Company and OldCompany, and updating a client sets Company, OldClient and
    /// Client.
    /// </summary>
    public class CredentialsContainerDto
    {
        public RelayCredentialDto Company { get; set; }
        public RelayCredentialDto Client { get; set; }
        public RelayCredentialDto OldClient { get; set; }
        public RelayCredentialDto OldCompany { get; set; }
    }
}
