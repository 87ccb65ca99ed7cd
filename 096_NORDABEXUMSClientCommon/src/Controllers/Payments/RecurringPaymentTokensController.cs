/*
 * Creates recurring-payment tokens (a customer token and a payment token) for a merchant customer
 * at the gateway named in a VendorConfig. CreatePaymentToken dispatches on the vendor to one
 * method per vendor, and each of those runs CreateTokenUsingRelayServer. That method fetches the
 * customer's credit-card gateway and relay credentials, registers a zero-amount profile-only
 * payment with the relay and then drives the hosted form. Afterwards the vendor methods read
 * tokens back through CRecurringPayments, and some delete a customer token that never received a
 * payment token. TransactionID is instance state written by the CreateSolteraPaymentToken path, so
 * concurrent calls on one instance overwrite each other's value.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Linq;
using System.Threading.Tasks;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.Shared.Models;
using NORDABEX.Shared.Payments.PaymentProcessing;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.PaymentGateWay;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Enums;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using GatewayVendor = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayVendor;

namespace NORDABEX.UMS.Client.Common.Controllers.Payments
{
    /// <summary>
    /// Every token path needs a Customer with an ID, because CreateTokenUsingRelayServer reads
    /// customerRow.CustomerID without a null check.
    /// </summary>
    public class RecurringPaymentTokensController
    {
        #region Members

        /// <summary>
        /// Backing field for TransactionID; holds the last relay transaction ID seen by
        /// CreateSolteraPaymentToken.
        /// </summary>
        private string _TransactionID;

        #endregion

        #region Public Methods

        /// <summary>
        /// Validates the config and merchant ID, then dispatches on VendorConfig.Vendor. Vendor
        /// values without a case here throw NotImplementedException. TestMode reaches only the
        /// USAePay and Soltera paths, and LocationID reaches the USAePay, Soltera and
        /// PaymentServices paths.
        /// </summary>
        public async Task<RecurringPaymentToken> CreatePaymentToken(VendorConfig VendorConfig, string MerchantCustomerID,
            bool TestMode, string LocationID = null, Customer customerRow = null)
        {
            if (VendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (string.IsNullOrEmpty(MerchantCustomerID))
                throw new ArgumentNullException("MerchantCustomerID");

            switch (VendorConfig.Vendor)
            {
                case Vendor.AuthorizeNetAIM:
                    return await CreateAuthNetPaymentToken(VendorConfig, MerchantCustomerID, customerRow);
                case Vendor.USAePay:
                    return await CreateUSAePayPaymentToken(VendorConfig, MerchantCustomerID, TestMode, LocationID, customerRow);
                case Vendor.Soltera:
                    return await CreateSolteraPaymentToken(VendorConfig, MerchantCustomerID, TestMode, LocationID, customerRow);
                case Vendor.PaymentServices:
                    return await CreatePaymentServicesPaymentToken(VendorConfig, MerchantCustomerID, LocationID, customerRow);
                default:
                    throw new NotImplementedException(VendorConfig.Vendor.ToString());
            }
        }

        /// <summary>
        /// Uses a one-off key such as "1042:" followed by a new GUID to tie the hosted form to the
        /// profile it creates. After the relay round trip, the profile ID found under that key
        /// serves as both the customer and the payment token. Null is returned when no profile is
        /// found.
        /// </summary>
        private async Task<RecurringPaymentToken> CreatePaymentServicesPaymentToken(VendorConfig vendorConfig, string merchantCustomerID, string locationID, Customer customerRow)
        {
            if (vendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (string.IsNullOrEmpty(merchantCustomerID))
                throw new ArgumentNullException("MerchantCustomerID");

            var uniqueIdentifier = merchantCustomerID + ":" + Guid.NewGuid();

            var hostedFormParameter = CRecurringPayments.CreatePaymentServicesPaymentForm(vendorConfig, uniqueIdentifier, merchantCustomerID, customerRow);            
            hostedFormParameter.WaitForRelayResponse = false;

            // The relay result is not inspected; success is decided only by the profile lookup
            // that follows.
            await this.CreateTokenUsingRelayServer(customerRow, hostedFormParameter);
            string custProfileID = CRecurringPayments.GetCustomerProfileID(vendorConfig, uniqueIdentifier);

            if (!string.IsNullOrEmpty(custProfileID))
            {
                return new RecurringPaymentToken
                {
                    CustomerToken = custProfileID,
                    PaymentToken = custProfileID
                };
            }

            return null;
        }

        /// <summary>
        /// Unlike the other paths, this one creates the customer token first and returns null
        /// straight away if that fails. The hosted form is then built around that token.
        /// </summary>
        private async Task<RecurringPaymentToken> CreateAuthNetPaymentToken(VendorConfig VendorConfig, string MerchantCustomerID, Customer customerRow = null)
        {
            if (VendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (String.IsNullOrEmpty(MerchantCustomerID))
                throw new ArgumentNullException("MerchantCustomerID");

            var customerToken = CRecurringPayments.CreateCustomerToken(VendorConfig, MerchantCustomerID, null);
            if (string.IsNullOrEmpty(customerToken))
            {
                return null;
            }

            var hostedFormParameter = CRecurringPayments.CreateAuthorizeNetPaymentForm(VendorConfig, customerToken, customerRow);
            hostedFormParameter.WaitForRelayResponse = false;

            await this.CreateTokenUsingRelayServer(customerRow, hostedFormParameter);

            // Polls up to three times. A failed first or second poll sleeps 500 ms, and a failed
            // third poll deletes the customer token and returns null. Worst case, that is three
            // lookups with about one second of waiting in between.
            int tryCount = 3;
            do
            {
                tryCount--;

                var paymentToken = CRecurringPayments.GetPaymentToken(VendorConfig, customerToken);
                if (!string.IsNullOrEmpty(paymentToken))
                {
                    return new RecurringPaymentToken
                    {
                        CustomerToken = customerToken,
                        PaymentToken = paymentToken
                    };
                }
                else if (tryCount == 0)
                {
                    CRecurringPayments.DeleteCustomerToken(VendorConfig, customerToken);
                    return null;
                }
                else
                {
                    // Thread.Sleep blocks the calling thread during the wait rather than yielding
                    // it.
                    System.Threading.Thread.Sleep(500);
                }

            } while (tryCount > 0);

            // Reached only if the loop ends without returning, which the branches above do not
            // allow.
            return null;
        }

        /// <summary>
        /// Follows the same key scheme as the PaymentServices path: merchant ID, a colon and a new
        /// GUID. The key is used to find the customer profile, and the payment token is then looked
        /// up once with no retry.
        /// </summary>
        private async Task<RecurringPaymentToken> CreateUSAePayPaymentToken(VendorConfig VendorConfig, string MerchantCustomerID, bool testMode, 
            string locationId, Customer customerRow = null)
        {
            if (VendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (String.IsNullOrEmpty(MerchantCustomerID))
                throw new ArgumentNullException("MerchantCustomerID");

            var checkUniqueId = MerchantCustomerID + ":" + Guid.NewGuid();

            var hostedFormCustomerTokenParameter = CRecurringPayments.CreateUSAePayPaymentForm(VendorConfig, checkUniqueId, customerRow);

            hostedFormCustomerTokenParameter.WaitForRelayResponse = false;

            await this.CreateTokenUsingRelayServer(customerRow, hostedFormCustomerTokenParameter);

            var customerToken = CRecurringPayments.GetCustomerProfileID(VendorConfig, checkUniqueId);
			
			if (string.IsNullOrEmpty(customerToken))
                return null;

            var paymentToken = CRecurringPayments.GetPaymentToken(VendorConfig, customerToken);
            if (!string.IsNullOrEmpty(paymentToken))
            {
                return new RecurringPaymentToken
                {
                    CustomerToken = customerToken,
                    PaymentToken = paymentToken
                };
            }

            // A customer profile with no payment token is deleted before null is returned.
            CRecurringPayments.DeleteCustomerToken(VendorConfig, customerToken);

            return null;
        }

        /// <summary>
        /// No hosted form parameter is passed to the relay. The relay's transaction ID becomes both
        /// the customer and the payment token, and null is returned when the relay yields no usable
        /// transaction.
        /// </summary>
        private async Task<RecurringPaymentToken> CreateSolteraPaymentToken(VendorConfig VendorConfig, string MerchantCustomerID,
            bool TestMode, string LocationID, Customer customerRow = null)
        {
            var paymentViewModel = new Client.ViewModels.Payments.PaymentViewModel();
            var payMethodDetailViewModel = new Client.ViewModels.Payments.PayMethodDetailViewModel();
            payMethodDetailViewModel.IsCardPresent = false;

            if (VendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (String.IsNullOrEmpty(MerchantCustomerID))
                throw new ArgumentNullException("MerchantCustomerID");

            var RelayAuthorization = await this.CreateTokenUsingRelayServer(customerRow,null);

            // TransactionID is reset first so that a value from an earlier call cannot leak into
            // this result. It is filled only when an authorization exists and the result type is
            // not Error.
            TransactionID = "";
            if (RelayAuthorization.PaymentAuthorization != null && RelayAuthorization.PaymentGatewayResultType != PaymentGatewayResultType.Error)
                TransactionID = RelayAuthorization.PaymentAuthorization.TransactionID;

            String CustomerToken = "";
            if (!string.IsNullOrEmpty(TransactionID))
            {
                CustomerToken = TransactionID;
            }

            if (string.IsNullOrEmpty(CustomerToken))
                return null;

            var paymentToken = CustomerToken;
            if (!string.IsNullOrEmpty(paymentToken))
            {
                return new RecurringPaymentToken
                {
                    CustomerToken = CustomerToken,
                    PaymentToken = paymentToken
                };
            }

            CRecurringPayments.DeleteCustomerToken(VendorConfig, CustomerToken);

            return null;

        }

        /// <summary>
        /// Treats MerchantCustomerID as a numeric customer ID; Convert.ToInt32 throws
        /// FormatException for non-numeric text.
        /// </summary>
        private Gateway GetMerchantGateway(string MerchantCustomerID)
        {
            return (Gateway)WcfFactoryController.Invoke(
                                 (IAdministration a) => a.FetchCustomerGatewayAssociation(Convert.ToInt32(MerchantCustomerID), NORDABEX.UMS.Shared.Models.GatewayType.CreditCard) ?? null
            );
        }

        /// <summary>
        /// Requires a credit-card gateway association for the customer, a provider that matches the
        /// combined HPF, web post and store-form capability flags, and relay credentials with a
        /// relay server. Any of these missing throws before the relay is contacted.
        /// </summary>
        private async Task<Client.Common.ViewModels.Payments.PaymentGatewayResult> CreateTokenUsingRelayServer(
            Customer customerRow, HostedPaymentFormParameter hostedPaymentFormParameter)
        {
            // get customer gateway
            var ccGateway = (Gateway)WcfFactoryController.Invoke(
                                (IAdministration a) => a.FetchCustomerGatewayAssociation(customerRow.CustomerID, NORDABEX.UMS.Shared.Models.GatewayType.CreditCard) ?? null
                );

            // A customer with no credit-card gateway association ends here.
            if (ccGateway == null)
                throw new ArgumentNullException("ccGateway");

            // is hosted payment form capmatible
            var gatewayProvider = PaymentGatewayClientManager.Instance.GetCreditCardProvider(ccGateway.Vendor);
            GatewayProviderCapabilities capabilities =
                GatewayProviderCapabilities.SupportHPF |
                GatewayProviderCapabilities.SupportWebPost |
                GatewayProviderCapabilities.SupportStoreFormPayment;
            RelayClientCredentials relayCompanyCredential = null;

            if (gatewayProvider != null && gatewayProvider.HasCapabilities(capabilities))
            {
                relayCompanyCredential = this.GetRelayClientCredentials(customerRow);

                // GetRelayClientCredentials returns null for a null customer, and that case is
                // reported here as missing credentials.
                if (relayCompanyCredential == null || relayCompanyCredential.RelayCompanyCredentials == null
                    || relayCompanyCredential.RelayCompanyCredentials.RelayServer == null)
                    throw new InvalidOperationException("No relay client credentials defined.");
            }
            else
            {
                throw new InvalidOperationException(string.Format("The provider {0} is not supported for token generation using the hosted payment form", ccGateway.Vendor.VendorName));
            }

            // need to register the payment via relay first
            PaymentGatewayParameter parameter = new PaymentGatewayParameter()
            {
                RelayPostback = relayCompanyCredential.RelayCompanyCredentials.RelayServer.RelayServerURL.ToString(),
                Vendor = ccGateway.Vendor.VendorID.ToEnum<GatewayVendor>(),
                CardPresent = false,
                Type = NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.GatewayType.CreditCard,
                CustomerID = customerRow.CustomerID,
                ProfileOnly = true,
                Amount = 0.00M,
                PaymentDate = DateTime.Today,
                PopulateBillingInfo = CompanyOptions.Instance.WillPopulateHPF,
                UserIdNo = AccessManager.UserIDNo,
                Settings = PaymentGatewayUtils.CreateGatewaySettings(ccGateway.Settings),
                CompanyID = AccessManager.CompanyID,
                CompanyName = AccessManager.Company
            };

            // Billing fields are sent only when the company option is on. Only the first customer
            // address is used, with state and country reduced to their abbreviations.
            if (parameter.PopulateBillingInfo)
            {
                parameter.FirstName = customerRow.PersonFName;
                parameter.LastName = customerRow.PersonLName;
                parameter.AccountNo = customerRow.AccountNo;

                CustomerAddress customerAddress = customerRow.CustomerAddresses.FirstOrDefault();
                if (customerAddress != null)
                {
                    parameter.AddressLine1 = customerAddress.Address1;
                    parameter.AddressLine2 = customerAddress.Address2;
                    parameter.City = customerAddress.City;
                    parameter.State = customerAddress.State != null ? customerAddress.State.StateAbv : null;
                    parameter.ZipCode = customerAddress.ZIPCode;
                    parameter.Country = customerAddress.Country != null ? customerAddress.Country.CountryAbv : null;
                }
            }

            // For example, user u1 with account 1001 gives "User: u1 Acct: 1001". With no user
            // this gives "Acct: 1001"; with no account it gives "User: u1 " including the trailing
            // space.
            parameter.CustomData = string.Empty;
            if (!String.IsNullOrEmpty(AccessManager.UserID))
            {
                parameter.CustomData += "User: " + AccessManager.UserID + " ";
            }

            if (!String.IsNullOrEmpty(customerRow.AccountNo))
            {
                parameter.CustomData += "Acct: " + customerRow.AccountNo;
            }

            Client.Common.ViewModels.Payments.PaymentGatewayResult result = null;

            Client.Common.Utils.RelayUtils.RegisterRelayPayment(relayCompanyCredential, parameter, gatewayProvider);

            // make the payment
            result = await this.MakeRelayServerPayment(relayCompanyCredential, parameter, gatewayProvider,
                                hostedPaymentFormParameter);

            return result;
        }

        /// <summary>
        /// Fetches the customer's relay credentials through the administration service; a null
        /// customer returns null without a call.
        /// </summary>
        private RelayClientCredentials GetRelayClientCredentials(Customer customerRow)
        {
            RelayClientCredentials result = null;
            if (customerRow != null)
                result = (RelayClientCredentials)WcfFactoryController.Invoke<IAdministration, RelayClientCredentials>(a => a.FetchCustomerRelayClientCredentialsAssociation(customerRow.CustomerID));


            return result;
        }

        /// <summary>
        /// Runs the hosted form through HostedPaymentFormController. A null result from that
        /// controller is turned into a result with the default result type and no transaction, so
        /// callers always receive an object.
        /// </summary>
        private async Task<Client.Common.ViewModels.Payments.PaymentGatewayResult> MakeRelayServerPayment(RelayClientCredentials relayClientCredentials, PaymentGatewayParameter parameter,
            IPaymentGatewayClientProvider provider, HostedPaymentFormParameter hostedPaymentFormParameter)
        {

            if (relayClientCredentials == null)
                throw new ArgumentNullException("relayClientCredentials");

            if (parameter == null)
                throw new ArgumentNullException("parameter");

            if (provider == null)
                throw new ArgumentNullException("provider");

            var formController = new Client.Common.Utils.HostedPaymentFormController(relayClientCredentials, AccessManager.CUSIMDI);

            var result = await formController.MakeRelayServerPayment(parameter, provider, hostedPaymentFormParameter);

            if (result != null)
                return new Client.Common.ViewModels.Payments.PaymentGatewayResult(result.ResultType, result.TransactionResult);
            else
                return new ViewModels.Payments.PaymentGatewayResult(default(PaymentGatewayResultType), null);
        }

        /// <summary>
        /// Public wrapper that validates its arguments before asking CRecurringPayments to delete
        /// the token.
        /// </summary>
        public void DeleteCustomerToken(VendorConfig VendorConfig, String CustomerToken)
        {
            if (VendorConfig == null)
                throw new ArgumentNullException("VendorConfig");

            if (String.IsNullOrEmpty(CustomerToken))
                throw new ArgumentNullException("CustomerToken");

            CRecurringPayments.DeleteCustomerToken(VendorConfig, CustomerToken);
        }

        /// <summary>
        /// Empty after a Soltera token attempt that gets no usable transaction, and null until that
        /// path first runs.
        /// </summary>
        public string TransactionID
        {
            get { return _TransactionID; }
            set { _TransactionID = value; }
        }

        #endregion
    }
}
