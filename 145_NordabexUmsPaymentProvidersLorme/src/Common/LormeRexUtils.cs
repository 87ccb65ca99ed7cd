/*
 * Converts between UMS gateway types and the request and result DTOs sent to the payment service.
 * ToStripeSetting builds the connection settings that PaymentServicesHelper's methods extend. The
 * request builders turn decimal amounts into integer cents and attach a service fee as
 * application_fee. The result mappers turn a returned charge into UMS result objects, with the
 * charge id used as both transaction id and auth code.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;

using System;

namespace Nordabex.Ums.PaymentProviders.LormeRex.Common
{
    public static class LormeRexUtils
    {
        /// <summary>
        /// PaymentProcessEndpoint holds the same path as ChargeProcessResource in
        /// PaymentServicesHelper.
        /// </summary>
        public const string VendorName = "LormeRex";
        public const string PaymentFormPath = "view/payment";
        public const string PaymentFormReceipt = "view/receipt";
        public const string PaymentProcessEndpoint = "charges/process";

        /// <summary>
        /// Replaces every underscore with a hyphen, so "stripe_charge" becomes "stripe-charge". A
        /// null string throws NullReferenceException.
        /// </summary>
        public static string Dashify(this string replaceUnderscore)
        {
            return replaceUnderscore.Replace("_", "-");
        }
        /// <summary>
        /// HostAddress goes through ToStripeHostAddress before use. The setting keeps both ids and
        /// the TestMode flag that picks between them.
        /// </summary>
        public static StripeSetting ToStripeSetting(this GatewaySettings s)
        {
            var baseUrl = s.HostAddress.ToStripeHostAddress();

            return new StripeSetting()
            {
                AccountId = s.AccountID,
                BaseUrl = baseUrl,
                TestAccountId = s.TestAccountID,
                TestMode = s.TestMode
            };
            
        }
        /// <summary>
        /// ProviderConfig has a single login id, which fills both AccountId and TestAccountId, so
        /// GetAccountId returns it in either mode. The base URL comes from Action.
        /// </summary>
        public static StripeSetting ToStripeSetting(this ProviderConfig providerConfig)
        {
            var baseUrl = providerConfig.Action.ToStripeHostAddress();

            return new StripeSetting()
            {
                BaseUrl = baseUrl,
                AccountId = providerConfig.LoginID,
                TestMode = providerConfig.TestMode,
                TestAccountId = providerConfig.LoginID,
            };

        }

        /// <summary>
        /// Makes the same live-or-test choice as GetHeaderAccountId in PaymentServicesHelper. The
        /// request builders put the result in the body's account_id.
        /// </summary>
        public static string GetAccountId(this StripeSetting s)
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

        /// <summary>
        /// Builds a bank-account token request for an eCheck, with country and currency fixed to US
        /// and usd. payment.AccountDetails and its Bank must be non-null.
        /// </summary>
        public static StripeTokenRequest ToStripeTokenRequest(this StripeSetting s, ECheckPayment payment)
        {
            var request = new StripeTokenRequest()
            {
                account_id = s.GetAccountId(),
                bank_account = new StripeTokenRequest.StripeBankAccount()
                {
                    account_holder_name = payment.AccountDetails.NameOnAccount,
                    account_number = payment.AccountDetails.AccountNo,
                    country = "US",
                    currency = "usd",
                    routing_number = payment.AccountDetails.Bank.RoutingNo
                },
            };

            return request;
        }

        public static StripeChargeTokenRequest ToStripeChargeTokenRequest(this StripeSetting s, ECheckPayment payment, StripeToken token)
        {
            // Amounts become integer cents: multiply by 100, then Convert.ToInt32, which rounds to
            // the nearest integer with ties to even. So 25.40 gives 2540, and a 0.125 fee (12.5)
            // gives 12.
            var NordabexServiceFeeInt = 100;
            var paymentInt = Convert.ToInt32(Convert.ToDecimal(payment.Amount) * NordabexServiceFeeInt);
            var NordabexServiceFeeValue = Convert.ToInt32(payment.NORDABEXServiceFee * NordabexServiceFeeInt);
            // Only when the customer pays the fee (a turnkey account) is it added on top; for other account types the
            // fee stays inside the amount and is still taken as application_fee. Example: 2540
            // plus a 1.50 fee gives 2690 charged, 150 fee.
            if (payment.PaymentServicesAccountTypeID == (int)Nordabex.Providers.Payments.Core.AccountType.Turnkey)
            {
                paymentInt = paymentInt + NordabexServiceFeeValue;
            }

            // The token's id is sent in place of the raw account details.
            var request = new StripeChargeTokenRequest()
            {
                account_id = s.GetAccountId(),
                amount = paymentInt,
                currency = "usd",
                token = token.id,
                description = "eCheck Payment",
                metadata = new StripeChargeMetadata()
                {
                    accountNumber = payment.CustomerAccountNo,
                    description = "eCheck Payment",
                    invoice = payment.InvoiceNo.ToString(),
                    accountType = payment.PaymentServicesAccountType,
                    accountTypeId = payment.PaymentServicesAccountTypeID,
                },
                application_fee = NordabexServiceFeeValue,
            };

            return request;
        }

        /// <summary>
        /// Builds a recurring card charge against a saved customer token. The cents conversion and
        /// Turnkey fee rule match ToStripeChargeTokenRequest. The account id comes from
        /// payment.VendorInfo.LoginID, so no StripeSetting or test mode is consulted.
        /// </summary>
        public static StripeChargeCustomerRequest ToStripeChargeCustomerRequest(this GatewayPayment payment)
        {

            var paymentInt = Convert.ToInt32(Convert.ToDecimal(payment.ChargeAmount) * 100);
            var NordabexServiceFeeValue = Convert.ToInt32(payment.NORDABEXServiceFee * 100);

            if (payment.PaymentServicesAccountTypeID == (int)Nordabex.Providers.Payments.Core.AccountType.Turnkey)
            {
                paymentInt = paymentInt + NordabexServiceFeeValue;
            }

            // A blank or whitespace account type is recorded as "Turnkey" in the metadata. The fee
            // decision above uses only the numeric type id.
            var request = new StripeChargeCustomerRequest()
            {
                account_id = payment.VendorInfo.LoginID,
                amount = paymentInt,
                currency = "usd",
                customer = payment.CustomerToken,
                description = "Recurring Credit Card Payment",
                metadata = new StripeChargeMetadata()
                {
                    accountNumber = payment.AccountNo,
                    customerId = payment.CustomerID,
                    description = "Recurring Credit Card Payment",
                    invoice = payment.InvoiceId.ToString(),
                    accountType = !string.IsNullOrWhiteSpace(payment.PaymentServicesAccountType) ? payment.PaymentServicesAccountType : "Turnkey",
                    accountTypeId = payment.PaymentServicesAccountTypeID
                },
                application_fee = NordabexServiceFeeValue
            };

            return request;
        }


        /// <summary>
        /// Only the charge id is set, and every other refund field keeps its default.
        /// </summary>
        public static StripeRefundRequest ToStripeRefundRequest(this Authorization authorization)
        {
            var request = new StripeRefundRequest()
            {
                charge = authorization.TransactionID
            };

            return request;
        }

        /// <summary>
        /// Reports success unconditionally. charge.outcome must be non-null, or this throws
        /// NullReferenceException.
        /// </summary>
        public static ECheckPaymentResult ToECheckPaymentResult(this StripeCharge charge)
        {
            return new ECheckPaymentResult()
            {
                AuthCode = charge.id,
                ResponseMessage = charge.outcome.type,
                Success = true,
                TransactionID = charge.id
            };
        }

        /// <summary>
        /// Same mapping for gateway authorizations, and ShouldSavePayment is always true here.
        /// </summary>
        public static GatewayAuthorization ToGatewayAuthorization(this StripeCharge charge)
        {
            return new GatewayAuthorization()
            {
                TransactionID = charge.id,
                AuthCode = charge.id,
                Result = charge.outcome.type,
                ShouldSavePayment = true
            };
        }

        /// <summary>
        /// All success flags are set to true, yet failure_message is still copied into
        /// ErrorMessage. TotalPayment takes charge.amount unchanged.
        /// </summary>
        public static ProcessWalletPaymentResult ToProcessWalletPaymentResult(this StripeCharge charge)
        {
            return new ProcessWalletPaymentResult()
            {
                TranReference = charge.id,
                Authorization = charge.id,
                ErrorMessage = charge.failure_message,
                GatewayPostSuccess = true,
                RelayPostSuccess = true,
                Invoice = charge.invoice,
                TotalPayment = charge.amount,
                Success = true
            };
        }


    }
}
