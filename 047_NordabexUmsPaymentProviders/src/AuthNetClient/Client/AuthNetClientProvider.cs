/*
 * Builds the hidden-field set for a hosted payment form that posts a card or e-check payment to
 * the gateway, then turns the gateway's relay reply back into a payment result.
 * CreateHostedFormParameter chooses the e-check or card path by GatewayType. Both paths go through
 * Create, which wraps CreateCommonEntries, and then add an x_method field. CreateCommonEntries
 * computes a keyed fingerprint over login, sequence, timestamp and amount, and it can rewrite the
 * caller's RelayPostback and ReceiptData. On the way back, ParseGatewayResponse expects an
 * AuthorizeNetGatewayResponse and maps its response code and fields into a RelayGatewayResponse
 * keyed by the payment registration ID.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using Nordabex.Ums.PaymentProviders.AuthorizeNet.Client;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Security.Utils;
using NORDABEX.UMS.FWK.UI.Properties;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.Shared.Models.Payments;

namespace Nordabex.Ums.PaymentProviders.AuthNetClient.Client
{
    /// <summary>
    /// Exported under the payment gateway client provider contract, keyed by the same vendor name
    /// constant that ProviderName returns.
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(IPaymentGatewayClientProvider), AuthNetClientUtils.VendorName)]
    public class AuthNetClientProvider : ICreditCardGatewayClientProvider, IEcheckGatewayClientProvider
    {
        public AuthNetClientProvider()
        {
        }

        public string ProviderName => AuthNetClientUtils.VendorName;

        /// <summary>
        /// Always succeeds and ignores the parameter. The class holds no instance state, so gateway
        /// settings arrive with each call instead.
        /// </summary>
        public bool Initialize(PaymentGatewayParameter parameter)
        {
            return true;
        }


        /// <summary>
        /// Fixed capability set shared by all instances. GetProviderCapabilities returns it
        /// whatever vendor is asked for, and HasCapabilities and CanDoHostedPaymentForm test
        /// against it.
        /// </summary>
        private static GatewayProviderCapabilities AuthNetCapabilities = GatewayProviderCapabilities.ECheck |
                                                                         GatewayProviderCapabilities.CreditCard |
                                                                         GatewayProviderCapabilities.CardPresent |
                                                                         GatewayProviderCapabilities.Register |
                                                                         GatewayProviderCapabilities.Query |
                                                                         GatewayProviderCapabilities.CaptureOnly |
                                                                         GatewayProviderCapabilities.Refund |
                                                                         GatewayProviderCapabilities.AutomaticRefund |
                                                                         GatewayProviderCapabilities.Void |
                                                                         GatewayProviderCapabilities.VoidCardPresent;

        public GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor)
        {
            return AuthNetCapabilities;
        }

        public bool HasCapabilities(GatewayProviderCapabilities requested)
        {
            return PaymentGatewayHelper.HasCapabilities(AuthNetCapabilities, requested);
        }

        /// <summary>
        /// Card-present forms are not auto-posted and carry the card-present flag; every other form
        /// posts itself. The primary host address is the form action unless it is null, in which
        /// case the secondary address is used.
        /// </summary>
        private HostedPaymentFormParameter Create(PaymentGatewayParameter parameter)
        {
            return new HostedPaymentFormParameter
            {
                HiddenFields = CreateCommonEntries(parameter),
                AutoPost = !parameter.CardPresent,
                Action = parameter.Settings.HostAddress ?? parameter.Settings.SecondaryHostAddress,
                CardPresentForm = parameter.CardPresent
            };
        }

        /// <summary>
        /// Produces the fields shared by card and e-check forms. It also changes the caller's
        /// parameter: RelayPostback and ReceiptData may be rewritten here, and anything that reads
        /// them afterwards sees the new values.
        /// </summary>
        private IDictionary<string, string> CreateCommonEntries(PaymentGatewayParameter parameter)
        {
            // Setting up the Billing information 
            var firstName = string.Empty;
            var lastName = string.Empty;
            var address = string.Empty;
            var city = string.Empty;
            var state = string.Empty;
            var zip = string.Empty;
            var country = string.Empty;

            // Billing fields stay empty strings, not null, unless the caller asks for them to be
            // filled.
            if (parameter.PopulateBillingInfo)
            {
                firstName = parameter.FirstName;
                lastName = parameter.LastName;
                address = parameter.AddressLine1;
                city = parameter.City;
                state = parameter.State;
                zip = parameter.ZipCode;
                country = parameter.Country;
            }

            var login = parameter.Settings.UserName;
            // The stored password is deciphered here and used only as the HMAC key. It is not
            // placed in the posted fields.
            var transactionKey = TripleDesCryptography.Decipher(parameter.Settings.Password);
            // A new Random on each call gives a sequence from 0 to 999. The login, sequence,
            // timestamp and amount strings are posted below exactly as they are hashed, so their
            // formatting must change in both places together.
            var sequence = new Random().Next(0, 1000).ToString();
            // Rounded to two places and written with the invariant culture, so the decimal
            // separator is always a period.
            var amount = Math.Round(parameter.Amount, 2).ToString(CultureInfo.InvariantCulture);
            // Whole seconds since the Unix epoch in UTC, truncated by the int cast.
            var timestamp = ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();

            // The hash input is the four values joined by carets, with a trailing caret. For
            // example, login abc, sequence 7, timestamp 1000 and amount 5.5 hash the text
            // abc^7^1000^5.5^.
            string fingerprint = HashHelper.ComputeHmacMd5(transactionKey, login + "^" + sequence + "^" + timestamp + "^" + amount + "^");

            // For example, LocationID 3 and InvoiceId 42 give 3|42, which URL-encodes to 3%7C42.
            var receiptDataEncoded = WebUtility.UrlEncode(string.Format("{0}|{1}", parameter.LocationID, parameter.InvoiceId));

            // If the relay URL already carries that encoded pair, the pair is cut out of the URL
            // and moved into ReceiptData as 3:42. The shortened URL may end up empty, and an empty
            // URL still counts as non-null for x_relay_response.
            if (!string.IsNullOrWhiteSpace(parameter.RelayPostback) && parameter.RelayPostback.Contains(receiptDataEncoded))
            {
                parameter.RelayPostback = parameter.RelayPostback.Replace(receiptDataEncoded, string.Empty);
                parameter.ReceiptData = string.Format("{0}:{1}", parameter.LocationID, parameter.InvoiceId);
            }

            // When there is no invoice ID, x_invoice_num falls back to the local current time in
            // the current culture. x_test_request is the lower-cased TestMode text, and relay is
            // requested whenever RelayPostback is non-null.
            var parameters = new Dictionary<string, string>
            {
                {"x_first_name", firstName},
                {"x_last_name", lastName},
                {"x_address", address},
                {"x_city", city},
                {"x_state", state},
                {"x_zip", zip},
                {"x_country", country},
                {"x_login", login},
                {"x_amount", amount},
                {"x_description", parameter.Description},
                {"x_invoice_num", parameter.InvoiceId.HasValue ? parameter.InvoiceId.ToString() : DateTime.Now.ToString()},
                {"x_fp_timestamp", timestamp},
                {"x_fp_sequence", sequence},
                {"x_fp_hash", fingerprint},
                {"x_test_request", parameter.Settings.TestMode.ToString(CultureInfo.InvariantCulture).ToLower()},
                {"x_relay_response", parameter.RelayPostback != null ? "true" : "false"},
                {"x_relay_url", parameter.RelayPostback},
                {"x_show_form", "PAYMENT_FORM"},
                {"x_cust_id", parameter.AccountNo},
                {"nordabex_receipt_data", parameter.ReceiptData},
                {"custom_data", parameter.CustomData},
                {"x_phone", parameter.PhoneNumber },
                { "x_email", parameter.Email }
            };

            // Only authorization-only requests get an x_type field; all other requests send none.
            if (parameter.AuthOnly)
            {
                parameters.Add("x_type", "AUTH_ONLY");
            }

            return parameters;
        }

        /// <summary>
        /// x_method is added after the common entries, which never contain that key, so the
        /// dictionary Add does not hit a duplicate.
        /// </summary>
        public HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter)
        {
            var parameters = Create(parameter);

            parameters.HiddenFields.Add("x_method", "ECHECK");

            return parameters;
        }

        /// <summary>
        /// Same pattern as the e-check path, differing only in the x_method value.
        /// </summary>
        public HostedPaymentFormParameter CreateCreditCardFormParameter(PaymentGatewayParameter parameter)
        {
            var parameters = Create(parameter);

            parameters.HiddenFields.Add("x_method", "CC");

            return parameters;
        }

        /// <summary>
        /// Any type other than ECheck, including values this code does not list, takes the credit
        /// card path.
        /// </summary>
        public HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter)
        {
            if (parameter.Type == GatewayType.ECheck)
                return CreateECheckFormParameter(parameter);

            return CreateCreditCardFormParameter(parameter);
        }

        /// <summary>
        /// A response of any other type becomes null through the as cast, and the parser then
        /// rejects it with ArgumentNullException.
        /// </summary>
        public RelayGatewayResponse ParseGatewayResponse(object response, bool testMode)
        {
            var authorizeNetGatewayResponse = response as AuthorizeNetGatewayResponse;

            return ParseAuthorizeNetGatewayResponse(authorizeNetGatewayResponse, testMode);
        }

        /// <summary>
        /// Requires a non-null response with PaymentRegistrationID2 set; otherwise it throws
        /// instead of returning a result.
        /// </summary>
        private RelayGatewayResponse ParseAuthorizeNetGatewayResponse(AuthorizeNetGatewayResponse authorizeNetGatewayResponse, bool testMode)
        {
            if (authorizeNetGatewayResponse == null)
                throw new ArgumentNullException(nameof(AuthorizeNetGatewayResponse));

            Guid paymentRegistrationId;

            if (!authorizeNetGatewayResponse.PaymentRegistrationID2.HasValue)
                // For now consider missing real payment registration ID as fatal...
                throw new ArgumentException(Resources.NoPayIdentifier, nameof(AuthorizeNetGatewayResponse));

            paymentRegistrationId = authorizeNetGatewayResponse.PaymentRegistrationID2.Value;

            PaymentGatewayResultType paymentGatewayResultType = PaymentGatewayResultType.Unknown;

            // A code of 1 means accepted and 2 means declined. Any other value, including a null
            // code, is treated as an error, so Unknown is never returned.
            switch (authorizeNetGatewayResponse.ResponseCode)
            {
                case 1:
                    paymentGatewayResultType = PaymentGatewayResultType.Accepted;
                    break;
                case 2:
                    paymentGatewayResultType = PaymentGatewayResultType.Declined;
                    break;
                default:
                    paymentGatewayResultType = PaymentGatewayResultType.Error;
                    break;
            }

            Guid paymentId = paymentRegistrationId;

            PaymentGatewayResultType state = paymentGatewayResultType;

            // Gateway fields are copied as received. The registration ID serves both as the
            // result's payment ID and as the CUSIUID string, and the test flag comes from the
            // caller, not from the response.
            var authorization = new NORDABEX.UMS.Shared.Models.Payments.Authorization
            {
                AuthCode = authorizeNetGatewayResponse.AuthCode,
                Reference = authorizeNetGatewayResponse.ResponseReasonText,
                AVSResponse = authorizeNetGatewayResponse.AVSCode,
                CVVResponse = authorizeNetGatewayResponse.Cvv2RespCode,
                TransactionID = authorizeNetGatewayResponse.TransID,
                Last4 = authorizeNetGatewayResponse.AccountNumber,
                CardType = authorizeNetGatewayResponse.CardType,
                CUSIUID = authorizeNetGatewayResponse.PaymentRegistrationID2.Value.ToString(),
                FullResponse = authorizeNetGatewayResponse.fullResponse,
                TestModePayment = testMode
            };

            return new RelayGatewayResponse(paymentId, state, authorization);
        }

        /// <summary>
        /// Card-present authorization is not offered by this provider and always throws
        /// NotSupportedException.
        /// </summary>
        public GatewayAuthorization AuthorizeCardPresent(PaymentGatewayParameter parameter, IWin32Window owner)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Relay payment registration is likewise unsupported and always throws.
        /// </summary>
        public PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Card-present requests are checked against the card-present and credit card flags
        /// combined. All other requests are checked against credit card and e-check combined.
        /// </summary>
        public bool CanDoHostedPaymentForm(PaymentGatewayParameter parameter)
        {
            return parameter.CardPresent
                       ? HasCapabilities(GatewayProviderCapabilities.CardPresent |
                                         GatewayProviderCapabilities.CreditCard)
                       : HasCapabilities(GatewayProviderCapabilities.CreditCard |
                                         GatewayProviderCapabilities.ECheck);
        }
    }
}
