/*
 * Builds a hosted card payment form. CreateHostedPaymentForm turns a gateway settings string into
 * a VendorConfig and wraps it with the amount, relay and customer details into a
 * GatewayCardPayment. It then hands that to CCardProcessing.AuthorizePayment and returns the
 * payment together with the form it produced. Vendor configs come from a chain of
 * CreateVendorConfig overloads: the Gateway overload picks the settings string by settings type,
 * the GatewayVendor overload maps to the shared Vendor enum, and the Vendor overload parses the
 * settings with PaymentGatewayUtils while a Triple DES handler answers its decryption requests.
 * Billing details are copied onto the payment only when the company option to populate the hosted
 * form is on.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nordabex.Ums.Security;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.Shared.Models;
using NORDABEX.Shared.Payments.PaymentProcessing;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;

namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
    /// <summary>
    /// Stateless helpers; the one shared piece is the static decryption handler, which is attached
    /// to a PaymentGatewayUtils instance only for the length of a single vendor-config build.
    /// </summary>
    public static class CardPaymentController
    {
        public static AuthorizeCardResult CreateHostedPaymentForm(Vendor vendor, GatewaySettingsType settingsType, string gatewaySettings, Guid paymentIdentifier, Uri relayServerUri,
            decimal amount, bool testMode, bool authOnly, bool testWebPost, PayTran sourceTrans, decimal? NORDABEXServiceFee, bool useStoreFormID, CorePayMethod payMethod, RelayClientCredentials credential
            , decimal? invoiceId = null)
        {
            // Everything, including the settings-type switch, runs inside this try. An unsupported
            // settings type therefore reaches the general catch below, and the caller gets null
            // instead of an exception.
            try
            {
                bool cardPresent;

                // Only card-present and card-not-present settings can build a form here; CYLAVEL
                // settings are accepted by the public CreateVendorConfig overload but throw here.
                switch (settingsType)
                {
                    case GatewaySettingsType.CardNotPresent:
                        cardPresent = false;
                        break;
                    case GatewaySettingsType.CardPresent:
                        cardPresent = true;
                        break;
                    default:
                        throw new NotImplementedException(settingsType.ToString());
                }

                //the gateway card payment contains all the information needed to submit to the payment gateway provider
                //this includes vendor config, card information and billing information
                var parameter = CreateGatewayCardPayment(
                    CardPaymentController.CreateVendorConfig(vendor, gatewaySettings, useStoreFormID),
                    amount,
                    testMode,
                    paymentIdentifier,
                    relayServerUri,
                    sourceTrans,
                    useStoreFormID, invoiceId);

                // Only cardPresent is derived here; authOnly, testWebPost, the service fee, pay
                // method and relay credentials pass through unchanged.
                var formData = CCardProcessing.AuthorizePayment(parameter, cardPresent, authOnly, testWebPost, NORDABEXServiceFee, payMethod, credential);
                // The built payment is returned alongside the form, so the caller keeps the
                // identifiers and amounts that were sent.
                return new AuthorizeCardResult(parameter, formData);
            }
            catch (FipsSecurityException ex)
            {
                Publisher.Publish(ex);
                // The original FIPS exception is published on the line above and then replaced by
                // one carrying only a localized message. Its details survive only in the
                // publisher.
                throw new FipsSecurityException(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.FIPS_NotCompatible_TripleDES.ToString()));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                // Any other failure is published and swallowed, so callers must treat a null
                // result as failure.
                return null;
            }
        }

        /// <summary>
        /// Public entry for callers that hold a Gateway. It throws when the gateway or its Vendor
        /// is null and converts Vendor.VendorID to GatewayVendor before picking the settings string
        /// that matches the requested type.
        /// </summary>
        public static VendorConfig CreateVendorConfig(Gateway gateway, GatewaySettingsType gatewaySettingsType, bool useStoreFormID)
        {
            if (gateway == null) throw new ArgumentNullException("gateway");

            if (gateway.Vendor == null)
                throw new ArgumentException("No gateway vendor provided.", "gateway");

            var vendor = gateway.Vendor.VendorID.ToEnum<GatewayVendor>();

            switch (gatewaySettingsType)
            {
                case GatewaySettingsType.CardNotPresent:
                    return CreateVendorConfig(vendor, gateway.Settings, useStoreFormID);
                case GatewaySettingsType.CardPresent:
                    return CreateVendorConfig(vendor, gateway.CardPresentSettings, useStoreFormID);
                case GatewaySettingsType.CYLAVELSettings:
                    return CreateVendorConfig(vendor, gateway.CYLAVELSettings, useStoreFormID);
                default:
                    throw new NotImplementedException(gatewaySettingsType.ToString());
            }
        }

        /// <summary>
        /// Translates the SDK's GatewayVendor into the shared Vendor enum for the five vendors in
        /// the switch. Any other value throws NotSupportedException with a localized message that
        /// names the vendor.
        /// </summary>
        private static VendorConfig CreateVendorConfig(GatewayVendor gatewayVendor, string vendorSettings, bool useStoreFormID)
        {
            Vendor sharedVendor;

            switch (gatewayVendor)
            {
                case GatewayVendor.AuthorizeNetAim:
                    sharedVendor = Vendor.AuthorizeNetAIM;
                    break;
                case GatewayVendor.USAePay:
                    sharedVendor = Vendor.USAePay;
                    break;
                case GatewayVendor.Solterapay:
                    sharedVendor = Vendor.Soltera;
                    break;
                case GatewayVendor.PaymentServices:
                    sharedVendor = Vendor.PaymentServices;
                    break;
                case GatewayVendor.UsaepayHpf:
                    sharedVendor = Vendor.USAePayHPF;
                    break;
                default:
                    throw new NotSupportedException(CustomMessage.Get(NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.Invalid_CreditCard_Vendor), gatewayVendor.ToString()));
            }

            return CreateVendorConfig(sharedVendor, vendorSettings, useStoreFormID);
        }

        /// <summary>
        /// Parses the settings string into a VendorConfig. A null result from PaymentGatewayUtils
        /// is turned into InvalidOperationException, so this method never returns null.
        /// </summary>
        private static VendorConfig CreateVendorConfig(Vendor vendor, string vendorSettings, bool useStoreFormID)
        {
            VendorConfig vendorConfig;

            var gatewayUtils = new PaymentGatewayUtils();
            // Encrypted values inside the settings are decrypted through this event, so the
            // handler must be attached before CreateVendorConfig runs.
            gatewayUtils.DecryptRequested += Utils_DecryptRequested;

            try
            {
                vendorConfig = gatewayUtils.CreateVendorConfig(vendor, vendorSettings, useStoreFormID);
                if (vendorConfig == null)
                    throw new InvalidOperationException(NORDABEX.UMS.FWK.UI.ResourceHolder.GetMessage(NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName.ProcessOrAuth_CouldNotCreateVendorConfigurationObject));
            }
            finally
            {
                // Detaching in finally releases the static handler even when parsing throws.
                gatewayUtils.DecryptRequested -= Utils_DecryptRequested;
            }

            return vendorConfig;
        }

        /// <summary>
        /// Requires a vendor config and a relay URI, and the config's Action must yield a post URI.
        /// A missing value throws before any payment object is built.
        /// </summary>
        private static GatewayCardPayment CreateGatewayCardPayment(VendorConfig vendorConfig, decimal chargeAmount, bool testMode, Guid identifier, Uri relayServerUri, PayTran sourceTrans, bool useStoreFormID, decimal? invoiceId=null)
        {
            if (vendorConfig == null) throw new ArgumentNullException("vendorConfig");

            if (relayServerUri == null)
                throw new ArgumentNullException("relayServerUri");

             Uri postActionUri = vendorConfig.Action.TryToUri();

            if (postActionUri == null)
                throw new ArgumentNullException("No post action provided.", "vendorConfig");

            var result = new GatewayCardPayment()
            {
                VendorInfo = vendorConfig,
                ChargeAmount = chargeAmount.ToString("0.00"),
                TestMode = testMode,
                PaymentIdentifier = identifier,
                RelayServerUri = relayServerUri,
                PostActionUri = postActionUri,
                UseStoreForm = useStoreFormID,
                InvoiceId = invoiceId
            };

            // AccountNo is set only when the transaction, its account and that account's customer
            // all exist; otherwise it keeps its default.
            if (sourceTrans != null && sourceTrans.Account != null && sourceTrans.Account.Customer != null)
            {
                result.AccountNo = sourceTrans.Account.Customer.AccountNo;
            }

            if (!string.IsNullOrEmpty(NORDABEX.UMS.FWK.UI.AccessManager.UserID))
            {
                result.UserID = NORDABEX.UMS.FWK.UI.AccessManager.UserID;
            }

            // The prefill flag is set whenever the option is on and a source transaction exists,
            // even if the account or customer is missing. In that case the name and address fields
            // stay unset.
            if (NORDABEX.UMS.FWK.UI.CompanyOptions.Instance.WillPopulateHPF && sourceTrans != null)
            {
                result.WillPopulateHPF = true;

                if (sourceTrans.Account != null && sourceTrans.Account.Customer != null)
                {
                    var customerRow = sourceTrans.Account.Customer;
                    result.FirstName = customerRow.PersonFName;
                    result.LastName = customerRow.PersonLName;

                    if (sourceTrans.Account.Customer.CustomerAddresses != null && sourceTrans.Account.Customer.CustomerAddresses.Count > 0)
                    {
                        // Only the first customer address is used; further addresses are ignored.
                        var serviceAddressRow = sourceTrans.Account.Customer.CustomerAddresses[0];
                        result.CustomerAddress = serviceAddressRow.Address1;
                        result.City = serviceAddressRow.City;
                        // State and country are read only through a non-null State, so a missing
                        // state leaves both the abbreviation and the country name null.
                        result.StateAbv = serviceAddressRow.State != null ? serviceAddressRow.State.StateAbv : null;
                        result.ZIPCode = serviceAddressRow.ZIPCode;
                        result.Country = (serviceAddressRow.State != null && serviceAddressRow.State.Country != null) ? serviceAddressRow.State.Country.CountryName : null;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Answers a decryption request: a non-empty Base64 string takes precedence over the raw
        /// bytes. When both are empty, Decrypted is left as it was. A new Triple DES instance is
        /// created and disposed for each request.
        /// </summary>
        private static void Utils_DecryptRequested(object sender, DecryptRequestedEventArgs e)
        {
            using (var cryptography = new TripleDesCryptography())
            {
                if (!string.IsNullOrEmpty(e.Encrypted))
                {
                    e.Decrypted = cryptography.Decrypt(Convert.FromBase64String(e.Encrypted));
                }
                else if (e.EncryptedBytes != null && e.EncryptedBytes.Length > 0)
                {
                    e.Decrypted = cryptography.Decrypt(e.EncryptedBytes);
                }
            }
        }

    }

    /// <summary>
    /// Pairs the GatewayCardPayment that was submitted with the hosted form text returned for it.
    /// The payment is fixed at construction, while the form can still be replaced.
    /// </summary>
    public class AuthorizeCardResult
    {
        public GatewayCardPayment GatewayCardPayment { get; private set; }
        public string HostedPaymentForm { get; set; }

        public AuthorizeCardResult(GatewayCardPayment gateway, string form)
        {
            this.GatewayCardPayment = gateway;
            this.HostedPaymentForm = form;
        }
    }
}
