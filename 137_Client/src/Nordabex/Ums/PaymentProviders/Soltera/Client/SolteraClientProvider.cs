/*
 * Builds the hidden fields of an auto-posting hosted payment page for the Soltera gateway, and
 * turns the gateway's reply into a RelayGatewayResponse. CreateHostedFormParameter picks the
 * e-check or credit-card variant by parameter.Type. Both variants call Create, which builds the
 * shared field dictionary through CreateCommonEntries, and each then adds its own tender_type
 * field. ParseGatewayResponse maps a SolteraGatewayResponse's approval flag, card data and swipe
 * flag into an Authorization. The capability checks all read one static flag set, and card-present
 * authorization is handed to SolteraPaxController.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.PaymentProviders.Soltera.Client.Controllers;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Security.Utils;

namespace Nordabex.Ums.PaymentProviders.Soltera.Client
{
    /// <summary>
    /// Exported under the "Soltera" key so the provider host can find this class as an
    /// IPaymentGatewayClientProvider.
    /// </summary>
    [ExternalInterfaceProviderExport(typeof(IPaymentGatewayClientProvider), new string[] { "Soltera" })]
    public class SolteraClientProvider : ICreditCardGatewayClientProvider, IPaymentGatewayClientProvider, IEcheckGatewayClientProvider
    {
        private const string EndPoint = "paymentpage/enhanced/index.php";
        private const string PATH_SOLTERA_RSAPI = "/api/rsapi/3.8/";

        // Shared by every instance and never reassigned in this class. GetProviderCapabilities
        // returns it whatever vendor is passed, and HasCapabilities and CanDoHostedPaymentForm
        // test against it.
        private static GatewayProviderCapabilities SolteraCapabilities = GatewayProviderCapabilities.All;

        public string ProviderName
        {
            get { return "Soltera"; }
        }

        // Reports success without reading the parameter. Nothing here sets state that the other
        // methods read.
        public bool Initialize(PaymentGatewayParameter parameter)
        {
            return true;
        }

        public GatewayProviderCapabilities GetProviderCapabilities(GatewayVendor vendor)
        {
            return SolteraCapabilities;
        }

        public bool HasCapabilities(GatewayProviderCapabilities requested)
        {
            return PaymentGatewayHelper.HasCapabilities(SolteraCapabilities, requested);
        }

        // Action joins the host address and EndPoint with no separator between them.
        // SecondaryHostAddress is used only when HostAddress is null, not when it is empty.
        // HiddenFields is the dictionary returned by CreateCommonEntries, so the callers add their
        // own fields to it afterwards.
        private HostedPaymentFormParameter Create(PaymentGatewayParameter parameter)
        {
            return new HostedPaymentFormParameter
            {
                HiddenFields = CreateCommonEntries(parameter),
                AutoPost = true,
                Action = (parameter.Settings.HostAddress ?? parameter.Settings.SecondaryHostAddress) + EndPoint
            };
        }

        private IDictionary<string, string> CreateCommonEntries(PaymentGatewayParameter parameter)
        {
            // Whole seconds since the Unix epoch in UTC; the "0" format rounds away the fraction,
            // so 100.6 seconds becomes "101". The same string goes into both the hash and the
            // timestamp field, so the two must come from this one value.
            string timestamp = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds.ToString("0");
            // Decimal rounding goes to the even digit on a midpoint, so 12.345 becomes "12.34".
            // The invariant culture keeps a dot as the decimal separator on any machine locale.
            string amount = Math.Round(parameter.Amount, 2).ToString(CultureInfo.InvariantCulture);

            // Only a nonzero fee is appended, in the form amount:fee. For example, amount 12.345
            // with fee 2.50 gives "12.34:2.50". A fee that is null or zero leaves the plain
            // amount.
            if (parameter.HasThirdPartyFee && parameter.ThirdPartyFee.HasValue && parameter.ThirdPartyFee.Value != decimal.Zero)
            {
                amount = string.Format("{0}:{1}", amount, Math.Round(parameter.ThirdPartyFee.Value, 2).ToString(CultureInfo.InvariantCulture));
            }

            // Lowercase hex SHA-256 of the user name, the deciphered password, the timestamp and
            // RelayPostback, joined by commas in that order. Changing the order, the separator or
            // the case changes the hash that is sent.
            string hash = HashHelper.Sha256HexEncodedString(string.Format("{0},{1},{2},{3}",
                parameter.Settings.UserName,
                TripleDesCryptography.Decipher(parameter.Settings.Password),
                timestamp,
                parameter.RelayPostback)).ToLower();

            // The invoice id is used when present, otherwise the payment identifier. The same
            // value fills both identifier and custom_id.
            string identifier = parameter.InvoiceId.HasValue ? parameter.InvoiceId.ToString() : parameter.PaymentIdentifier.ToString();

            // id uses StoreFormID for profile-only requests and FormID otherwise. custom_data is
            // filled from Description and transaction_description from CustomData, with nulls
            // turned into empty strings. aid and success_url are passed as they are.
            var entries = new Dictionary<string, string>
            {
                { "action", "view" },
                { "aid", parameter.Settings.UserName },
                { "id", (parameter.ProfileOnly ? parameter.Settings.StoreFormID : parameter.Settings.FormID).ToString() },
                { "identifier", identifier },
                { "hash", hash },
                { "timestamp", timestamp },
                { "custom_data", string.IsNullOrEmpty(parameter.Description) ? string.Empty : parameter.Description },
                { "custom_id", identifier },
                { "transaction_description", string.IsNullOrEmpty(parameter.CustomData) ? string.Empty : parameter.CustomData },
                { "success_url", parameter.RelayPostback },
                { "callback_method", "POST" },
                { "response_format", "JSON" }
            };

            // Profile-only requests carry no amount and no group field.
            if (!parameter.ProfileOnly)
            {
                entries.Add("amount", amount);
                entries.Add("group", parameter.RelayUsername);
            }

            // Billing fields are added only on request, with their values passed as given, nulls
            // included.
            if (parameter.PopulateBillingInfo)
            {
                entries.Add("first_name", parameter.FirstName);
                entries.Add("last_name", parameter.LastName);
                entries.Add("street_address1", parameter.AddressLine1);
                entries.Add("city", parameter.City);
                entries.Add("state", parameter.State);
                entries.Add("country", parameter.Country);
                entries.Add("zip", parameter.ZipCode);
            }

            return entries;
        }

        public HostedPaymentFormParameter CreateECheckFormParameter(PaymentGatewayParameter parameter)
        {
            HostedPaymentFormParameter formParameter = Create(parameter);
            // tender_type is not among the common entries, so this Add cannot clash;
            // Dictionary.Add would throw if the key were already present.
            formParameter.HiddenFields.Add("tender_type", "K");
            return formParameter;
        }

        public HostedPaymentFormParameter CreateCreditCardFormParameter(PaymentGatewayParameter parameter)
        {
            HostedPaymentFormParameter formParameter = Create(parameter);
            formParameter.HiddenFields.Add("tender_type", "C");
            // card_present is "1" or "0", taken from parameter.CardPresent.
            formParameter.HiddenFields.Add("card_present", parameter.CardPresent ? "1" : "0");
            return formParameter;
        }

        public HostedPaymentFormParameter CreateHostedFormParameter(PaymentGatewayParameter parameter)
        {
            // Any type other than ECheck falls through to the credit-card form.
            if (parameter.Type == GatewayType.ECheck)
            {
                return CreateECheckFormParameter(parameter);
            }
            return CreateCreditCardFormParameter(parameter);
        }

        public RelayGatewayResponse ParseGatewayResponse(object response, bool testMode)
        {
            // The as cast turns an object of any other type into null, which the parser then
            // rejects with ArgumentNullException rather than an InvalidCastException.
            return ParseSolteraGatewayResponse(response as SolteraGatewayResponse, testMode);
        }

        private static RelayGatewayResponse ParseSolteraGatewayResponse(SolteraGatewayResponse SolteraGatewayResponse, bool testMode)
        {
            if (SolteraGatewayResponse == null)
            {
                throw new ArgumentNullException("SolteraGatewayResponse");
            }
            // The registration id is needed for the RelayGatewayResponse constructor and for
            // CUSIUID below, so a response without it throws.
            if (!SolteraGatewayResponse.PaymentRegistrationID.HasValue)
            {
                throw new ArgumentException(NORDABEX.UMS.FWK.UI.Properties.Resources.NoPayIdentifier, "SolteraGatewayResponse");
            }

            PaymentGatewayResultType resultType;
            // Only the exact strings "1" and "0" count; null, "true" or any other text maps to
            // Error.
            switch (SolteraGatewayResponse.transaction_approved)
            {
                case "1":
                    resultType = PaymentGatewayResultType.Approved;
                    break;
                case "0":
                    resultType = PaymentGatewayResultType.Declined;
                    break;
                default:
                    resultType = PaymentGatewayResultType.Error;
                    break;
            }

            // Last4 becomes an empty string when last4 is null, because ToString on an empty
            // nullable returns an empty string.
            var response = new RelayGatewayResponse(SolteraGatewayResponse.PaymentRegistrationID.Value, resultType, new Authorization
            {
                TransactionID = SolteraGatewayResponse.transaction_id,
                CardType = SolteraGatewayResponse.card_brand,
                Last4 = SolteraGatewayResponse.last4.ToString(),
                AuthCode = SolteraGatewayResponse.authorization_code,
                Reference = SolteraGatewayResponse.authorization_message,
                AVSResponse = SolteraGatewayResponse.avs_response,
                CVVResponse = SolteraGatewayResponse.cvv_response,
                FullResponse = SolteraGatewayResponse.fullResponse,
                CUSIUID = SolteraGatewayResponse.PaymentRegistrationID.ToString(),
                TestModePayment = testMode
            });

            bool swiped;
            // TryParse accepts only true or false, in any letter case. "1", null or an empty
            // string leave swiped false, and the return value is not checked.
            bool.TryParse(SolteraGatewayResponse.Swiped, out swiped);
            response.TransactionResult.CardPresent = swiped;
            return response;
        }

        public GatewayAuthorization AuthorizeCardPresent(PaymentGatewayParameter parameter, IWin32Window owner)
        {
            // Card-present authorization goes to SolteraPaxController through
            // ThreadingHelper.SyncInvoke, whose result is returned unchanged.
            return ThreadingHelper.SyncInvoke<GatewayAuthorization>(() => SolteraPaxController.Authorize(parameter, owner));
        }

        public PaymentRegistrationDto RegisterRelayPayment(PaymentInfoDto payment)
        {
            // Every call throws, so this provider cannot be used for relay payment registration.
            throw new NotSupportedException();
        }

        public bool CanDoHostedPaymentForm(PaymentGatewayParameter parameter)
        {
            // A card-not-present request needs the credit-card and hosted-form flags. A
            // card-present request first needs the per-user setting SolteraUseCardPresentHPF,
            // which defaults to true, and only then the card-present flags, since && stops at a
            // false setting.
            if (!parameter.CardPresent)
            {
                return HasCapabilities(GatewayProviderCapabilities.CreditCard | GatewayProviderCapabilities.HostedPaymentForm);
            }
            return ClientSettingsManager.Instance.GetBoolean(AccessManager.UserIDNo, "SolteraUseCardPresentHPF", true)
                && HasCapabilities(GatewayProviderCapabilities.CardPresent | GatewayProviderCapabilities.CardPresentHostedPaymentForm);
        }
    }
}
