/*
 * Converts between payment models and the Cylavel-side payment types. It builds PortalPayment and
 * PaymentInfoDto objects from transactions, gateway parameters or card entries, and maps the two
 * vendor enums onto CylavelPaymentGatewayVendors. ToPortalPayment relies on the ProviderVendor
 * mapping for its Vendor field. EnsurePostSuccess turns a failed wallet post into a
 * FacadeException. Both Populate overloads store the net amount (gross minus service fee and tax),
 * so PaymentInfoDto.TotalPayment rebuilds the gross.
 */
using System;
using System.Collections.Generic;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    public static class PaymentGatewayExtensions
    {
        /// <summary>
        /// Throws FacadeException
        /// </summary>
        public static void EnsurePostSuccess(this ProcessWalletPaymentResult pr)
        {
            // Nothing is thrown unless at least one post failed. When both failed, the gateway
            // check runs first, so the caller sees the card error, not the relay error.
            if (!(pr.GatewayPostSuccess && pr.RelayPostSuccess))
            {
                if (!pr.GatewayPostSuccess)
                {
                    throw new FacadeException("Error processing card.");
                }
                else if (!pr.RelayPostSuccess)
                {
                    // Reached only when the gateway post succeeded and the relay post did not.
                    throw new FacadeException("Error posting to relay.");
                }
            }
        }

        /// <summary>
        /// Dereferences payTran.Account with its Customer, Company and Location, and
        /// payTran.UserAltered. Each must be non-null or a NullReferenceException is thrown.
        /// </summary>
        public static PortalPayment ToPortalPayment(
            this Shared.Models.PayTran payTran,
            decimal amount,
            DateTime paymentDate,
            string relayClientName,
            bool testMode,
            ProviderVendor vendor,
            Shared.Models.PayMethodDetail payMethodDetail)
        {
            // Method, detail type, distribution, workflow and source are fixed values, so every
            // payment built here is a manual credit card transaction payment. TestMode is kept as
            // the bool's text, "True" or "False".
            return new PortalPayment()
            {
                AccountNo = payTran.Account.Customer.AccountNo,
                CompanyID = payTran.Account.CompanyID,
                CompanyName = payTran.Account.Company.CompanyName,
                CustomerID = payTran.Account.CustomerID,
                LocationID = payTran.Account.LocationID,
                LocationNo = payTran.Account.Location.LocationNo,
                Method = CylavelPaymentMethod.CreditCard,
                PaymentAmount = amount,
                PaymentDate = paymentDate,
                PaymentDetailType = CylavelPaymentDetailType.TransactionPayment,
                PaymentDistribution = CylavelPaymentDistribution.Automatic,
                PaymentWorkflowType = PaymentWorkflowType.Legacy,
                RelayClientName = relayClientName,
                ServiceFee = payMethodDetail.ConvFeeApplied,
                ServiceFeeTax = payMethodDetail.ConvFeeTaxApplied,
                Source = CylavelPaymentSource.Manual,
                TestMode = testMode.ToString(),
                UserAgent = string.Format("UMS Client - v{0}", Utils.AssemblyHelper.GetAssemblyFileVersion()),
                UserIdNo = payTran.UserAltered.UserIDNo,
                Vendor = vendor.ToCylavelPaymentGatewayVendor()
            };
        }

        /// <summary>
        /// Maps the ProviderVendor enum onto the Cylavel vendor enum. Vendors with no case, and
        /// ProviderVendor.None, map to None rather than throwing.
        /// </summary>
        public static CylavelPaymentGatewayVendors ToCylavelPaymentGatewayVendor(this ProviderVendor vendor)
        {
            switch (vendor)
            {
                case ProviderVendor.AuthNet:
                    return CylavelPaymentGatewayVendors.AuthorizeDotNet;
                case ProviderVendor.USAePay:
                    return CylavelPaymentGatewayVendors.USAePay;
                case ProviderVendor.NPS:
                    // NPS is sent as eProcessingNetwork; the Cylavel enum has no member named NPS.
                    return CylavelPaymentGatewayVendors.eProcessingNetwork;
                case ProviderVendor.AllianceACH:
                    return CylavelPaymentGatewayVendors.AllianceAch;
                case ProviderVendor.GIACT:
                    return CylavelPaymentGatewayVendors.GIACT;
                case ProviderVendor.Soltera:
                    return CylavelPaymentGatewayVendors.SolteRa;
                case ProviderVendor.None:
                default:
                    return CylavelPaymentGatewayVendors.None;
            }
        }

        /// <summary>
        /// Appends one account to paymentInfo.Accounts and overwrites the company, amount, fee,
        /// test-mode, user and vendor fields. Null arguments or a blank vendorName throw
        /// ArgumentException carrying the argument's name.
        /// </summary>
        public static void Populate(this PaymentInfoDto paymentInfo, PaymentGatewayParameter parameter, string vendorName)
        {
            if (paymentInfo == null)
            {
                throw new ArgumentException("paymentInfo");
            }

            if (parameter == null)
            {
                throw new ArgumentException("parameter");
            }

            if (string.IsNullOrWhiteSpace(vendorName))
            {
                throw new ArgumentException("vendorName");
            }

            // Adds to the existing list, which the PaymentInfoDto constructor starts empty.
            // Calling this twice on the same object leaves two accounts, unlike the card-entry
            // overload, which replaces the list.
            paymentInfo.Accounts.Add(new AccountInfoDto()
            {
                AccountNumber = parameter.AccountNo,
                CustomerId = parameter.CustomerID,
                LocationNumber = parameter.LocationNo,
                LocationId = parameter.LocationID
            });
            paymentInfo.CompanyId = parameter.CompanyID;
            paymentInfo.CompanyName = parameter.CompanyName;
            // Only GatewayType.CreditCard gives CreditCard; every other gateway type is reported
            // as ECheck.
            paymentInfo.PaymentType = (parameter.Type == GatewayType.CreditCard
                ? CylavelPaymentMethod.CreditCard
                : CylavelPaymentMethod.ECheck).ToString();
            // Amount is the gross total, so the net is stored. Amount 105.50, fee 5.00 and tax
            // 0.50 give 100.00, and TotalPayment then adds the fees back to 105.50.
            paymentInfo.PaymentAmount = parameter.Amount - parameter.ServiceFee - parameter.ServiceFeeTax;
            paymentInfo.ServiceFee = parameter.ServiceFee;
            paymentInfo.ServiceFeeTax = parameter.ServiceFeeTax;
            // parameter.Settings is read with no null check, so a missing Settings throws here
            // after the earlier fields are already written.
            paymentInfo.TestMode = parameter.Settings.TestMode.ToString();
            // A null or empty Username becomes an empty string, so UserName is never null from
            // this overload.
            paymentInfo.User = new UserDto()
            {
                Id = parameter.UserIdNo,
                UserName = string.IsNullOrEmpty(parameter.Username) ? string.Empty : parameter.Username
            };
            paymentInfo.Vendor = vendorName;
        }

        /// <summary>
        /// Has no argument checks, and CompanyName is left unchanged. The account list is replaced
        /// rather than appended to.
        /// </summary>
        public static void Populate(this PaymentInfoDto paymentInfo, CreditCardPaymentEntry cardPaymentEntry, string vendorName)
        {
            paymentInfo.Accounts = new List<AccountInfoDto>() { new AccountInfoDto()
                {
                    AccountNumber = cardPaymentEntry.CustAccountNo,
                    CustomerId = cardPaymentEntry.CustomerID,
                    LocationId = cardPaymentEntry.LocationID,
                    LocationNumber = cardPaymentEntry.LocationNo,
                }
            };
            // Same net calculation as the parameter overload: AmountToAuthorize 52.00 with fee
            // 2.00 and tax 0.00 gives 50.00.
            paymentInfo.PaymentAmount = cardPaymentEntry.AmountToAuthorize - cardPaymentEntry.ServiceFee - cardPaymentEntry.ServiceFeeTax;
            paymentInfo.PaymentType = PaymentTypeKind.CreditCard.ToString();
            paymentInfo.User = new UserDto()
            {
                UserName = cardPaymentEntry.UserID,
                Id = cardPaymentEntry.UserIDNo,
            };
            paymentInfo.ServiceFee = cardPaymentEntry.ServiceFee;
            // A missing Company gives CompanyId 0 instead of throwing.
            paymentInfo.CompanyId = cardPaymentEntry.Company?.CompanyID ?? 0;
            paymentInfo.ServiceFeeTax = cardPaymentEntry.ServiceFeeTax;
            paymentInfo.TestMode = cardPaymentEntry.IsTestModePayment.ToString();
            paymentInfo.Vendor = vendorName;
        }

        /// <summary>
        /// Overload for the GatewayVendor enum. Its set of cases differs from the ProviderVendor
        /// overload; for example SelectPayment maps to ProfitStars.
        /// </summary>
        public static CylavelPaymentGatewayVendors ToCylavelPaymentGatewayVendor(this GatewayVendor vendor)
        {
            switch (vendor)
            {
                case GatewayVendor.AuthorizeNet:
                    return CylavelPaymentGatewayVendors.AuthorizeDotNet;
                case GatewayVendor.AllianceAch:
                    return CylavelPaymentGatewayVendors.AllianceAch;
                case GatewayVendor.SelectPayment:
                    return CylavelPaymentGatewayVendors.ProfitStars;
                case GatewayVendor.GIACT:
                    return CylavelPaymentGatewayVendors.GIACT;
                case GatewayVendor.USAePay:
                    return CylavelPaymentGatewayVendors.USAePay;
                case GatewayVendor.Soltera:
                    return CylavelPaymentGatewayVendors.SolteRa;
                case GatewayVendor.LormeRex:
                    return CylavelPaymentGatewayVendors.LormeRex;
                case GatewayVendor.PlugNPay:
                    return CylavelPaymentGatewayVendors.PlugNPay;
                // Any GatewayVendor without a case maps to None.
                default:
                    return CylavelPaymentGatewayVendors.None;
            }
        }
    }
}
