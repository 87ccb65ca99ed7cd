using NORDABEX.Shared.Models;
using NORDABEX.Shared.Payments.PaymentProcessing.Utils;
using NORDABEX.Utilities.PCI.AuthorizeNet;
using NORDABEX.Utilities.PCI.USAePay;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;


namespace NORDABEX.Shared.Payments.PaymentProcessing
{
    public static class CRecurringPayments
    {
        private static readonly string AUTHNET_TOKEN_URL_TEST;
        private static readonly string AUTHNET_TOKEN_URL_LIVE;
        /// <summary>
        /// This reads remote settings once per process, the first time the class is touched. If the
        /// settings or either URI are missing, the type initializer fails and every later call to
        /// this class throws TypeInitializationException.
        /// </summary>
        static CRecurringPayments()
        {
            RemoteSettingsData.TestLivePair paymentSettings = RemoteSettingsManager.GetRemoteSettings().AuthorizeNet.Token;
            AUTHNET_TOKEN_URL_TEST = paymentSettings.TestUri.ToString();
            AUTHNET_TOKEN_URL_LIVE = paymentSettings.LiveUri.ToString();
        }

        /// <summary>
        /// Given a customer's payment data, creates a recurring payment.
        /// </summary>
        /// <param name="oPayment">Stored payment information related to the vendor we want to use.</param>
        /// <returns>Payment Authorization Information.</returns>
        public static NORDABEXPayAuthorization AuthorizeRecurringPayment(GatewayCardPayment oPayment, RelayClientCredentials credential)
        {
            // The stored vendor picks the gateway provider, and the payment is cast to the generic
            // gateway type and back.
            var gatewayVendor = oPayment.VendorInfo.Vendor.ToGatewayVendor();
            return PaymentGatewayManager.Instance.GetCreditCardProvider(gatewayVendor)
                .AuthorizeRecurringPayment(oPayment.Cast<GatewayPayment>(), credential)
                .Cast<NORDABEXPayAuthorization>();
        }


        /// <summary>
        /// Given the merchant's login information and the merchant's internal customer ID and
        /// customer information, create the matching gateway customer token to be stored.
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <param name="Customer">Customer data to use when creating the customer token.</param>
        /// <returns>Gateway's customer token value.</returns>
        public static string CreateCustomerToken(VendorConfig VendorConfig, string MerchantCustomerID, CustomerData Customer)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(MerchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }

            switch (VendorConfig.Vendor)
            {
                case Vendor.AuthorizeNet:
                    return CreateAuthorizeNetCustomerToken(VendorConfig, MerchantCustomerID, Customer);
                default:
                    throw new NotImplementedException(VendorConfig.Vendor.ToString());
            }
        }

        /// <summary>
        /// Attempts to create a customer token for AuthorizeNet using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when creating the token.</param>
        /// <param name="MerchantCustomerID">The customer's unique ID.</param>
        /// <returns>A string representation of the newly created customer token.</returns>
        private static string CreateAuthorizeNetCustomerToken(VendorConfig VendorConfig, string MerchantCustomerID, CustomerData Customer)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(MerchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }

            string customerProfileID = null;
            MerchantAuthenticationType auth = new MerchantAuthenticationType
            {
                name = VendorConfig.LoginID,
                transactionKey = VendorConfig.PIN
            };

            CustomerProfileType CustomerProfile = new CustomerProfileType()
            {
                merchantCustomerId = MerchantCustomerID
            };

            ServiceSoapClient service = ServiceUtils.CreateAuthorizeNetClient(VendorConfig);
            try
            {
                // Validation mode none creates the profile without a test charge. Only the
                // merchant customer ID is sent; the Customer argument is not used.
                var response = service.CreateCustomerProfile(auth, CustomerProfile, ValidationModeEnum.none, null);
                if (response.resultCode == MessageTypeEnum.Error)
                {
                    if ((response.messages == null) || (response.messages.Length == 0))
                    {
                        throw new InvalidOperationException("Unknown error occurred.");
                    }

                    // Error E00039 is treated as "profile already exists". The first run of digits
                    // in its text is taken as the existing profile ID, which makes creation
                    // idempotent for a merchant customer ID. For example, a message containing "ID
                    // 123456 already exists" yields "123456". Any other error code fails with all
                    // gateway messages joined.
                    var error = response.messages.Where((o) => o.code == "E00039").FirstOrDefault();
                    if (error == null)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (var message in response.messages)
                        {
                            sb.AppendLine(message.text);
                        }

                        throw new InvalidOperationException(sb.ToString());
                    }
                    else
                    {
                        // The pattern matches the first contiguous digits only, so the message
                        // must name the ID before any other number.
                        var match = Regex.Match(error.text, @"(\d)+");
                        if (match.Success)
                        {
                            customerProfileID = match.Value;
                        }
                        else
                        {
                            throw new InvalidOperationException("Could not determine gateway customer profile id from merchant customer id " + MerchantCustomerID);
                        }
                    }
                }
                else
                {
                    customerProfileID = response.customerProfileId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }

            return customerProfileID;
        }

        /// <summary>
        /// Given the merchant's login information and a customer's token, delete the matching token.
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="CustomerToken">Customer's gateway token to be deleted.</param>
        /// <returns>Whether or not the query was succsesful.</returns>
        public static bool DeleteCustomerToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            switch (VendorConfig.Vendor)
            {
                case Vendor.AuthorizeNet:
                    return DeleteAuthorizeNetCustomerToken(VendorConfig, CustomerToken);
                case Vendor.USAePay:
                    return DeleteUSAePayCustomerToken(VendorConfig, CustomerToken);
                case Vendor.Soltera:
                    return DeleteSolteraCustomerToken(VendorConfig, CustomerToken);
                case Vendor.NORDABEX:
                    return DeletePaymentServicesCustomerToken(VendorConfig, CustomerToken);
                default:
                    throw new NotImplementedException(VendorConfig.Vendor.ToString());
            }
        }

        /// <summary>
        /// Attempts to delete a customer token for AuthorizeNet using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when deleting the token.</param>
        /// <param name="CustomerToken">The gateway customer profile id.</param>
        /// <returns>Whether or not the query was succsesful.</returns>
        private static bool DeleteAuthorizeNetCustomerToken(VendorConfig VendorConfig, string CustomerToken)
        {
            string[] ignoreAuthNetErrors = { "E00040" }; //The record cannot be found (E00040), AuthNet does not allow to check if a token exists. API does return an error though.
                                                         //https://support.authorize.net/s/article/Error-E00040-The-record-cannot-be-found

            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            bool success;
            long customerProfileID;
            // Authorize.Net profile IDs are numeric, so a non-numeric token is rejected before any
            // call is made.
            if (!long.TryParse(CustomerToken, out customerProfileID))
            {
                throw new FormatException("Invalid CustomerToken");
            }

            MerchantAuthenticationType auth = new MerchantAuthenticationType
            {
                name = VendorConfig.LoginID,
                transactionKey = VendorConfig.PIN
            };

            ServiceSoapClient service = ServiceUtils.CreateAuthorizeNetClient(VendorConfig);
            try
            {
                var response = service.DeleteCustomerProfile(auth, customerProfileID, null);
                if (response.resultCode == MessageTypeEnum.Error)
                {
                    var errorMessages = response.messages;
                    if ((errorMessages == null) || (errorMessages.Length == 0))
                    {
                        throw new InvalidOperationException("Unknown error occurred.");
                    }

                    StringBuilder sb = new StringBuilder();
                    foreach (var message in errorMessages)
                    {
                        sb.AppendLine(message.text);
                    }

                    // E00040 (record not found) is tolerated so that deleting an already missing
                    // profile does not throw. In that case the method still returns false, because
                    // resultCode stays Error.
                    if (!errorMessages.Any((i) => ignoreAuthNetErrors.Contains(i.code)))
                    {
                        throw new InvalidOperationException(sb.ToString());
                    }
                }

                success = response.resultCode == MessageTypeEnum.Ok;

                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }

            return success;
        }

        /// <summary>
        /// Attempts to delete a customer token for USAePay using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when deleting the token.</param>
        /// <param name="CustomerToken">The gateway customer profile id.</param>
        /// <returns>Whether or not the query was succsesful.</returns>
        private static bool DeleteUSAePayCustomerToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            bool success;
            ueSoapServerPortTypeClient service = ServiceUtils.CreateUSAePayClient(VendorConfig);
            try
            {
                // With the customer database off there is no gateway customer to remove, so
                // success is reported without a call. A non-numeric token is also reported as
                // deleted without calling the gateway, because only numeric values are sent to
                // deleteCustomer.
                if (VendorConfig.UseCustomerDatabase)
                {
                    int customerProfileID;
                    if (int.TryParse(CustomerToken, out customerProfileID))
                    {
                        ueSecurityToken token = ServiceUtils.CreateUSAePaySecurityToken(VendorConfig);
                        success = service.deleteCustomer(token, CustomerToken);
                        service.Close();
                    }
                    else
                    {
                        success = true; //Fake deletion.
                    }
                }
                else
                {
                    success = true;
                }
            }
            catch (FaultException fe)
            {
                // The first digit run in the fault message is taken as the gateway error code.
                // Code 40030 means the customer was not found, and it counts as a successful
                // delete.
                var match = Regex.Match(fe.Message, @"(\d)+");
                if (match.Success && (match.Value == "40030")) //Customer Not Found.... Probably never created, just move on.
                {
                    success = true;
                    service.Abort();
                }
                else
                {
                    throw;
                }
            }
            catch
            {
                service.Abort();
                throw;
            }

            return success;
        }

        /// <summary>
        /// Attempts to delete a customer token for Soltera using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when deleting the token.</param>
        /// <param name="CustomerToken">The gateway customer profile id.</param>
        /// <returns>Whether or not the query was succsesful.</returns>
        private static bool DeleteSolteraCustomerToken(VendorConfig VendorConfig, string CustomerToken)
        {
            // This always returns true without contacting the gateway.
            return true;
        }

        /// <summary>
        /// Deletes the customer token for PaymentServices.
        /// </summary>
        /// <param name="VendorConfig">The vendor configuration.</param>
        /// <param name="CustomerToken">The customer token.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">VendorConfig</exception>
        /// <exception cref="System.ArgumentNullException">CustomerToken</exception>
        private static bool DeletePaymentServicesCustomerToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            string paymentServicesUrl = VendorConfig.Action;

            if (paymentServicesUrl.EndsWith("/"))
            {
                paymentServicesUrl = paymentServicesUrl.Substring(0, paymentServicesUrl.Length - 1);
            }

             if (!paymentServicesUrl.EndsWith("/api"))
            {
                paymentServicesUrl = paymentServicesUrl + "/api";
            }

            HttpClient client = new HttpClient();

            string url = paymentServicesUrl + "/Customers/" + CustomerToken;
            // This blocks on the async call with .Result, so callers wait synchronously. The
            // outcome is taken only from the HTTP status code.
            HttpResponseMessage response = client.GetAsync(url).Result;

            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Given the merchant's login information and a merchant's internal customer ID, get the matching gateway's customer profile ID.
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <returns>Gateway's customer profile ID value.</returns>
        public static string GetCustomerProfileID(VendorConfig VendorConfig, string MerchantCustomerID)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(MerchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }

            switch (VendorConfig.Vendor)
            {
                case Vendor.AuthorizeNet:
                    return GetAuthNetCustomerProfileID(VendorConfig, MerchantCustomerID);
                case Vendor.USAePay:
                    return GetUSAePayCustomerProfileID(VendorConfig, MerchantCustomerID);
                case Vendor.NORDABEX:
                    return GetPaymentServicesCustomerProfileID(VendorConfig, MerchantCustomerID);
                default:
                    throw new NotImplementedException(VendorConfig.Vendor.ToString());
            }
        }

        /// <summary>
        /// Gets the payment services customer profile identifier.
        /// </summary>
        /// <param name="vendorConfig">The vendor configuration.</param>
        /// <param name="merchantCustomerID">The merchant customer identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">VendorConfig</exception>
        /// <exception cref="System.ArgumentNullException">MerchantCustomerID</exception>
        private static string GetPaymentServicesCustomerProfileID(VendorConfig vendorConfig, string merchantCustomerID)
        {
            if (vendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(merchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }

            string paymentServicesUrl = vendorConfig.Action;

            // This applies the same normalization as in the delete path, so the base always ends
            // in "/api".
            if (paymentServicesUrl.EndsWith("/"))
            {
                paymentServicesUrl = paymentServicesUrl.Substring(0, paymentServicesUrl.Length - 1);
            }

            if (!paymentServicesUrl.EndsWith("/api"))
            {
                paymentServicesUrl = paymentServicesUrl + "/api";
            }


            HttpClient client = new HttpClient();

            //NOTE: Not clear about difference between token in /customer/unique and /customers/{token}
            //When I create using /customers/{token} I don't get a token back, but using the identifier in the unique url works.
            string url = paymentServicesUrl + "/Customers/unique?identifier=" + merchantCustomerID;
            HttpResponseMessage response = client.GetAsync(url).Result;
            if (response.IsSuccessStatusCode)
            {
                string content = Task.Run(async () => 
                {
                    return await response.Content.ReadAsStringAsync();
                }).Result;

                // The body is a JSON string literal, which is unquoted and unescaped here. A
                // non-success status returns null, so callers treat null as "not found".
                return JsonConvert.DeserializeObject<string>(content);
            }
            else
            {
                // Request failed.
                return null;
            }
        }

        /// <summary>
        /// Given the merchant's login information and a merchant's internal customer ID, get the matching AuthorizeNet's customer profile ID.
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <returns>Gateway's customer profile ID value.</returns>
        private static string GetAuthNetCustomerProfileID(VendorConfig VendorConfig, string MerchantCustomerID)
        {
            string customerProfileID = null;
            MerchantAuthenticationType auth = new MerchantAuthenticationType
            {
                name = VendorConfig.LoginID,
                transactionKey = VendorConfig.PIN
            };

            ServiceSoapClient service = ServiceUtils.CreateAuthorizeNetClient(VendorConfig);
            try
            {
                var response = service.GetCustomerProfileIds(auth, null);
                if (response.resultCode == MessageTypeEnum.Error)
                {
                    if ((response.messages == null) || (response.messages.Length == 0))
                    {
                        throw new InvalidOperationException("Unknown error occurred.");
                    }

                    StringBuilder sb = new StringBuilder();
                    foreach (var message in response.messages)
                    {
                        sb.AppendLine(message.text);
                    }

                    throw new InvalidOperationException(sb.ToString());
                }
                else
                {
                    // This fetches every profile ID, then one profile per call, until the merchant
                    // customer ID matches, ignoring case. The cost grows with the merchant's total
                    // profile count. The first profile returning an error ends the search and
                    // returns null.
                    foreach (var customerProfile in response.ids)
                    {
                        var customerResponse = service.GetCustomerProfile(auth, customerProfile, null);

                        if (customerResponse.resultCode == MessageTypeEnum.Error)
                        {
                            break;
                        }
                        else if (customerResponse.profile.merchantCustomerId.Equals(MerchantCustomerID, StringComparison.OrdinalIgnoreCase))
                        {
                            customerProfileID = customerResponse.profile.customerProfileId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                            break;
                        }
                    }
                }

                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }

            return customerProfileID;
        }

        /// <summary>
        /// Given the merchant's login information and a merchant's internal customer ID, get the matching USAePay customer ID.
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <returns>Gateway's customer profile ID value.</returns>
        private static string GetUSAePayCustomerProfileID(VendorConfig VendorConfig, string MerchantCustomerID)
        {
            ueSoapServerPortTypeClient service = ServiceUtils.CreateUSAePayClient(VendorConfig);

            string customerID = null;
            try
            {
                ueSecurityToken token = ServiceUtils.CreateUSAePaySecurityToken(VendorConfig);

                try
                {
                    // Without the customer database, the merchant customer ID is itself the card
                    // token key. A successful lookup means it exists, and it is returned
                    // unchanged.
                    if (!VendorConfig.UseCustomerDatabase)
                    {
                        service.lookupCardToken(token, MerchantCustomerID);
                        customerID = MerchantCustomerID;
                    }
                    else
                    {
                        customerID = service.searchCustomerID(token, MerchantCustomerID);
                    }
                }
                catch (FaultException fe)
                {
                    var match = Regex.Match(fe.Message, @"(\d)+");
                    // Fault codes 40030 and 605 mean not found and leave the result null so the
                    // caller can go on to create it. Any other code, or a message without digits,
                    // is rethrown and aborts the client.
                    if (!match.Success || ((match.Value != "40030") && (match.Value != "605"))) //Not Found.... Probably never created, just move on to creating.
                    {
                        throw;
                    }
                }

                // Close is reached only after a normal return or a swallowed not-found fault, so
                // the channel is always closed or aborted, never both.
                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }
           
            return customerID;
        }

        /// <summary>
        /// Given the merchant's login information and a customer's token, get the matching payment token (i.e. token pertaining to their payment
        /// information, and not their customer information).
        /// </summary>
        /// <param name="VendorConfig">Configuration representing the merchant's active gateways.</param>
        /// <param name="CustomerToken">Customer's gateway token to have the payment token looked up against.</param>
        /// <returns>Gateway's customer's payment token.</returns>
        public static string GetPaymentToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            switch (VendorConfig.Vendor)
            {
                case Vendor.AuthorizeNet:
                    return GetAuthorizeNetPaymentToken(VendorConfig, CustomerToken);
                case Vendor.USAePay:
                    return GetUSAePayPaymentToken(VendorConfig, CustomerToken);
                default:
                    throw new NotImplementedException(VendorConfig.Vendor.ToString());
            }
        }

        /// <summary>
        /// Attempts to find the matching payment token (i.e. token pertaining to their payment information, and not their customer information) for 
        /// AuthorizeNet using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when finding the matching payment token.</param>
        /// <param name="CustomerToken">Customer's gateway token to have the payment token looked up against.</param>
        /// <returns>A string representation of the newly found customer payment token.</returns>
        private static string GetAuthorizeNetPaymentToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            string paymentToken;
            ServiceSoapClient service = ServiceUtils.CreateAuthorizeNetClient(VendorConfig);
            try
            {
                long customerProfileID;
                if (!long.TryParse(CustomerToken, out customerProfileID))
                {
                    throw new FormatException("Invalid CustomerToken");
                }

                MerchantAuthenticationType auth = new MerchantAuthenticationType
                {
                    name = VendorConfig.LoginID,
                    transactionKey = VendorConfig.PIN
                };

                var response = service.GetCustomerProfile(auth, customerProfileID, null);
                if (response.resultCode == MessageTypeEnum.Error)
                {
                    if ((response.messages == null) || (response.messages.Length == 0))
                    {
                        throw new InvalidOperationException("Unknown error occurred.");
                    }

                    StringBuilder sb = new StringBuilder();
                    foreach (var message in response.messages)
                    {
                        sb.AppendLine(message.text);
                    }

                    throw new InvalidOperationException(sb.ToString());
                }
                else
                {
                    if (response.profile == null)
                    {
                        throw new InvalidOperationException("No customer profile returned.");
                    }

                    if ((response.profile.paymentProfiles == null) || (response.profile.paymentProfiles.Length == 0))
                    {
                        paymentToken = null;
                    }
                    else
                    {
                        // Only the first payment profile is returned, and the result is null when
                        // the customer has none.
                        paymentToken = response.profile.paymentProfiles.First().customerPaymentProfileId.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                }

                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }

            return paymentToken;
        }

        /// <summary>
        /// Attempts to find the matching payment token (i.e. token pertaining to their payment information, and not their customer information) for 
        /// USAePay using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when finding the matching payment token.</param>
        /// <param name="CustomerToken">Customer's gateway token to have the payment token looked up against.</param>
        /// <returns>A string representation of the newly found customer payment token.</returns>
        private static string GetUSAePayPaymentToken(VendorConfig VendorConfig, string CustomerToken)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            string paymentToken;
            ueSoapServerPortTypeClient service = ServiceUtils.CreateUSAePayClient(VendorConfig);
            try
            {
                ueSecurityToken token = ServiceUtils.CreateUSAePaySecurityToken(VendorConfig);

                if (!VendorConfig.UseCustomerDatabase)
                {
                    CreditCardToken cardToken = service.lookupCardToken(token, CustomerToken);
                    // In card-token mode the customer token is the lookup key, and the stored card
                    // reference is the payment token.
                    paymentToken = cardToken?.CardRef;
                }
                else
                {
                    NORDABEX.Utilities.PCI.USAePay.PaymentMethod[] pms = service.getCustomerPaymentMethods(token, CustomerToken);
                    if ((pms == null) || (pms.Length == 0))
                    {
                        paymentToken = null;
                    }
                    else
                    {
                        // The first stored payment method is used, and the result is null when
                        // there are none.
                        paymentToken = pms.First().MethodID;
                    }
                }

                service.Close();
            }
            catch
            {
                service.Abort();
                throw;
            }

            return paymentToken;
        }

        /// <summary>
        /// Creates a hosted payment form for AuthorizeNet using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when creating the form.</param>
        /// <param name="CustomerToken">The gateway customer profile id.</param>
        /// <returns>The parameters of the hosted payment form.</returns>
        public static HostedPaymentFormParameter CreateAuthorizeNetPaymentForm(VendorConfig VendorConfig, string CustomerToken, Customer customerRow = null)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(CustomerToken))
            {
                throw new ArgumentNullException("CustomerToken");
            }

            GetHostedProfilePageResponseType response;

            long customerProfileID;
            if (!long.TryParse(CustomerToken, out customerProfileID))
            {
                throw new FormatException("Invalid CustomerToken");
            }

            MerchantAuthenticationType auth = new MerchantAuthenticationType
            {
                name = VendorConfig.LoginID,
                transactionKey = VendorConfig.PIN
            };

            // This allows at most three calls to GetHostedProfilePage, with a 500 ms pause after
            // each of the first two errors. A transport exception is never retried and is rethrown
            // at once. Only an error result on the third try is turned into an exception built
            // from the gateway messages.
            var retryAttempts = 3;

            bool isError;

            do
            {
                // The counter is decremented before the call, so when retryAttempts reaches 0 the
                // current response was the last attempt.
                retryAttempts = retryAttempts - 1;

                ServiceSoapClient service = ServiceUtils.CreateAuthorizeNetClient(VendorConfig);
                try
                {
                    response = service.GetHostedProfilePage(auth, customerProfileID, null, null);
                    service.Close();
                }
                catch
                {
                    service.Abort();
                    throw;
                }

                isError = response.resultCode == MessageTypeEnum.Error;
                if (!isError)
                {
                    break;
                }
                else
                {
                    if (retryAttempts == 0)
                    {
                        if ((response.messages == null) || (response.messages.Length == 0))
                        {
                            throw new InvalidOperationException("Unknown error occurred.");
                        }

                        StringBuilder sb = new StringBuilder();
                        foreach (var message in response.messages)
                        {
                            sb.AppendLine(message.text);
                        }

                        throw new InvalidOperationException(sb.ToString());
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }
            while (retryAttempts > 0);


            CustomerAddress fcAddrRow = null;

            // customerRow defaults to null but is dereferenced here, so callers must supply it.
            // Only the first address is sent, and the address fields are omitted when the customer
            // has none.
            if (customerRow.CustomerAddresses.Count > 0)
            {
                fcAddrRow = customerRow.CustomerAddresses[0];
            }

            Dictionary<string, string> FormValues = new Dictionary<string, string>()
            {
                { "Token", response.token },
                { "x_first_name", customerRow.PersonFName },
                { "x_last_name", customerRow.PersonLName }
            };

            if (fcAddrRow != null)
            {
                FormValues.Add("x_address", fcAddrRow.Address1);
                FormValues.Add("x_city", fcAddrRow.City);
                FormValues.Add("x_state", fcAddrRow.State.StateAbv);
                FormValues.Add("x_zip", fcAddrRow.ZIPCode);
                FormValues.Add("x_country", fcAddrRow.Country.CountryAbv);
            }

            // The token page is chosen by whether the configured action URL contains "test"; the
            // check is case-sensitive. Both URLs are read once from remote settings in the static
            // constructor.
            var url = VendorConfig.Action.Contains("test") ? AUTHNET_TOKEN_URL_TEST : AUTHNET_TOKEN_URL_LIVE;
            // The hosted form receives the short-lived token returned by GetHostedProfilePage, not
            // the credentials.
            return new HostedPaymentFormParameter() { Action = url, AutoPost = true, HiddenFields = FormValues };
        }

        public static HostedPaymentFormParameter CreatePaymentServicesPaymentForm(VendorConfig vendorConfig, string customerToken, string merchantCustomerID, Customer customerRow)
        {
            if (vendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(merchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }


            string paymentServicesUrl = vendorConfig.Action;
            string paymentServicesViewAPIUrl = vendorConfig.Action;

            if (paymentServicesViewAPIUrl.EndsWith("/"))
            {
                paymentServicesViewAPIUrl = paymentServicesViewAPIUrl.Substring(0, paymentServicesViewAPIUrl.Length - 1);
            }

            if (paymentServicesViewAPIUrl.EndsWith("/api"))
            {
                paymentServicesViewAPIUrl = paymentServicesViewAPIUrl.Substring(0, paymentServicesViewAPIUrl.Length - 4);
            }

            if (paymentServicesUrl.EndsWith("/"))
            {
                paymentServicesUrl = paymentServicesUrl.Substring(0, paymentServicesUrl.Length - 1);
            }
            if (!paymentServicesUrl.EndsWith("/api"))
            {
                paymentServicesUrl = paymentServicesUrl + "/api";
            }

            paymentServicesViewAPIUrl = paymentServicesViewAPIUrl + "/view/token";


            CustomerAddress fcAddrRow = null;

            // customerRow must not be null. Only the first address is used, and the
            // null-conditional operators leave the address values null when there is none.
            if (customerRow.CustomerAddresses.Count > 0)
            {
                fcAddrRow = customerRow.CustomerAddresses[0];
            }



            Dictionary<string, string> FormValues = new Dictionary<string, string>()
            {
                { "form_action", paymentServicesUrl + "/customers/" },
                { "errorMessage", "An error occurred while trying to make the customer token." },
                { "identifier", customerToken },
                { "cardholder_name", customerRow.Name },
                { "account_id", vendorConfig.LoginID },
                { "customerId", merchantCustomerID },
                { "address", fcAddrRow ?.Address1 },
                { "city", fcAddrRow ?.City },
                { "state", fcAddrRow ?.State?.StateAbv },
                { "postal_code", fcAddrRow ?.ZIPCode }
            };

            return new HostedPaymentFormParameter() { Action = paymentServicesViewAPIUrl, AutoPost = true, HiddenFields = FormValues };
        }

        /// <summary>
        /// Creates a hosted payment form for USAePay using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when creating the form.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <returns>The parameters of the hosted payment form.</returns>
        public static HostedPaymentFormParameter CreateUSAePayPaymentForm(VendorConfig VendorConfig, string MerchantCustomerID, Customer customerRow = null)
        {
            if (VendorConfig == null)
            {
                throw new ArgumentNullException("VendorConfig");
            }

            if (String.IsNullOrEmpty(MerchantCustomerID))
            {
                throw new ArgumentNullException("MerchantCustomerID");
            }

            return CreateUSAePayForm(VendorConfig, MerchantCustomerID, customerRow);
        }

        /// <summary>
        /// Creates a hosted payment form for USAePay using the supplied vendor config.
        /// </summary>
        /// <param name="VendorConfig">Vendor configuration to use when creating the form.</param>
        /// <param name="MerchantCustomerID">Merchant's customer ID value.</param>
        /// <returns>The parameters of the hosted payment form.</returns>
        private static HostedPaymentFormParameter CreateUSAePayForm(VendorConfig VendorConfig, string MerchantCustomerID, Customer customerRow)
        {
            string key = VendorConfig.LoginID;
            string pin = VendorConfig.PIN;

            string paymentTokenUrl = VendorConfig.Action;

            // This amount takes part in the hash below, so it must match the posted UMamount
            // character for character.
            string amount = "0.01";
            string command = "authonly";

            byte[] nonceBytes = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(nonceBytes);
            }
            // The random 32-bit value is reduced modulo 1000, so the nonce is always a decimal
            // string from "0" to "999". For example, 123456789 % 1000 gives "123". The same string
            // goes into both the hash input and the hash prefix.
            string nonce = (BitConverter.ToUInt32(nonceBytes, 0) % 1000).ToString();
            // The invoice and order ID are both the merchant customer ID, and the invoice also
            // takes part in the hash.
            string invoice = MerchantCustomerID;

            CustomerAddress fcAddrRow = null;

            // customerRow defaults to null but is read here without a check, so callers must pass
            // a customer. Only the first address is used, and when there is none the address
            // fields are left out.
            if (customerRow.CustomerAddresses.Count > 0)
            {
                fcAddrRow = customerRow.CustomerAddresses[0];
            }



            Dictionary<string, string> FormValues = new Dictionary<string, string>()
            {
                { "UMkey", key },
                { "UMamount", amount },
                { "UMinvoice", invoice },
                { "UMorderid", invoice },
                { "UMtestmode", VendorConfig.TestMode.ToString(CultureInfo.InvariantCulture).ToLower() },
                { "UMcustid", MerchantCustomerID },
                { "UMnumleft", "0" },
                { "UMschedule", "disabled" },  //no recurring
                { "UMbillsourcekey", "yes" },  //they shouldn't need to enter card info, even though this should be set by creds
                { "UMname", customerRow.PersonFName + " " + customerRow.PersonLName },
                { "UMbillfname", customerRow.PersonFName },
                { "UMbilllname", customerRow.PersonLName },
            };

            if (fcAddrRow != null)
            {
                FormValues.Add("UMstreet", fcAddrRow.Address1);
                FormValues.Add("UMzip", fcAddrRow.ZIPCode);
                FormValues.Add("UMbillstreet", fcAddrRow.Address1);
                FormValues.Add("UMbillcity", fcAddrRow.City);
                FormValues.Add("UMbillstate", fcAddrRow.State.StateAbv);
                FormValues.Add("UMbillzip", fcAddrRow.ZIPCode);
                FormValues.Add("UMbillcountry", fcAddrRow.Country.CountryAbv);
            }



            // Without the customer database the card is saved as a card token keyed by the
            // merchant customer ID. This is the same ID that GetUSAePayCustomerProfileID and
            // GetUSAePayPaymentToken later pass to lookupCardToken. In this mode the command
            // switches to "cc:save", and the hash built below depends on that switch.
            if (!VendorConfig.UseCustomerDatabase)
            {
                command = "cc:save";
                FormValues.Add("UMcardLookup", MerchantCustomerID);
                FormValues.Add("UMsaveCard", "true");
                FormValues.Add("UMonError", "");
            }
            else
            {
                FormValues.Add("UMaddcustomer", "yes");
            }


            // The hash is "m/{nonce}/{MD5 of command:pin:amount:invoice:nonce}/n", so every value
            // in it must match the posted UMcommand, UMamount and UMinvoice exactly. With command
            // "authonly", amount "0.01", invoice "42" and nonce "7", the MD5 input is
            // "authonly:{pin}:0.01:42:7". Build it only after the command branch above, because
            // the command may change to "cc:save".
            var hash = "m/" + nonce + "/" + ServiceUtils.USAePayMD5(command + ":" + pin + ":" + amount + ":" + invoice + ":" + nonce) + "/n";
            FormValues.Add("UMhash", hash);
            FormValues.Add("UMcommand", command);

            string formAction = paymentTokenUrl;

            return new HostedPaymentFormParameter() { Action = formAction, AutoPost = true, HiddenFields = FormValues };
        }
    }
}
