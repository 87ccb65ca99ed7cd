using System;
using System.Collections.Generic;
using NORDABEX.Shared.Models;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway
{
    /// <summary>
    /// Represents a local class for basic services to ease the data transfer between the applications and services
    /// </summary>
    public class HostedPaymentFormParameter
    {
        public string Action { get; set; }
        public IDictionary<string, string> HiddenFields { get; set; }
        public bool AutoPost { get; set; }
        public bool CardPresentForm { get; set; }
        /// <summary>
        /// Defaults to true, unlike the other flags.
        /// </summary>
        public bool WaitForRelayResponse { get; set; } = true;
    }

    public class PaymentAuthorizationDto
    {
        public string TranReference { get; set; }

        public string Authorization { get; set; }

        public string Response { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class PaymentFormFieldDto
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Represents payment parameters local class for services to ease the data transfer between the applications and services
    /// </summary>
    public class PaymentGatewayParameter
    {
        /// <summary>
        /// Remote API service provider
        /// </summary>
        public GatewayVendor Vendor { get; set; }

        /// <summary>
        /// A collection of general settings for gateways
        /// </summary>
        public GatewaySettings Settings { get; set; }

        public string RelayPostback { get; set; }

        /// <summary>
        /// The total amount (PaymentAmount includes any applicable ServiceFee and ServiceFeeTax at the time of the 
        /// Payment operation. The PaymentAmount value is in USD. 
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// An invoice id or number. Typically this is the invoice id or invoice number for transactions which apply
        /// payments to an Invoice.
        /// </summary>
        public decimal? InvoiceId { get; set; }

        /// <summary>
        /// The UniqueIdentifier associated with the transaction between the Portal, Relay Service, and Gateway.
        /// </summary>
        public Guid PaymentIdentifier { get; set; }


        public bool CardPresent { get; set; }

        public string CustomData { get; set; }

        /// <summary>
        /// True only when a fee is set and not zero. Both null and 0.00 count as no fee.
        /// </summary>
        public bool HasThirdPartyFee { get { return ThirdPartyFee.HasValue && ThirdPartyFee.GetValueOrDefault() != 0.00m; } }

        public decimal? ThirdPartyFee { get; set; }

        public string ThirdPartyKey { get; set; }

        public bool PopulateBillingInfo { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string ZipCode { get; set; }
        public string Country { get; set; }

        public bool ProfileOnly { get; set; }

        public decimal ServiceFee { get; set; }

        public decimal ServiceFeeTax { get; set; }

        public DateTime PaymentDate { get; set; }

        public GatewayType Type { get; set; }

        public string AccountNo { get; set; }

        public int CompanyID { get; set; }

        public string CompanyName { get; set; }

        public int CustomerID { get; set; }

        public int LocationID { get; set; }

        public string LocationNo { get; set; }

        public int UserIdNo { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// The token that a gateway provider uses to keep track of products and subscriptions.
        /// </summary>
        public string CustomerToken { get; set; }

        /// <summary>
        /// Whether or not the web post will be set as a test
        /// </summary>

        public bool TestWebPost { get; set; }

        /// <summary>
        /// Whether or not the payment (if any) will be only authorized without saving/archiving
        /// </summary>

        public bool AuthOnly { get; set; }

        public int GatewayID { get; set; }

        public string RelayUsername { get; set; }

        public string RelayPassword { get; set; }

        public string RelayWebApiPath { get; set; }

        public int PaymentServicesAccountTypeID { get; set; }

        public string PaymentServicesAccountType { get; set; }

        public string ReceiptData { get; set; }

        public string Description { get; set; }

        public string PhoneNumber { get; set; }

        public string Email { get; set; }
    }

    /// <summary>
    /// Payload posted to the relay. The constructor starts Accounts empty, so Populate can append
    /// to it.
    /// </summary>
    public class PaymentInfoDto
    {
        public PaymentInfoDto()
        {
            Accounts = new List<AccountInfoDto>();
            Postback = false;
            UserAgent = string.Format("UMS Client - v{0}", Utils.AssemblyHelper.GetAssemblyFileVersion());
        }

        public string ClientUserName { get; set; }

        public string ClientPassword { get; set; }

        public string PaymentType { get; set; }

        public int CompanyId { get; set; }

        public List<AccountInfoDto> Accounts { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal ServiceFee { get; set; }

        public decimal ServiceFeeTax { get; set; }

        public string RelayUrl { get; set; }

        public string ReceiptLinkUrl { get; set; }

        public string Vendor { get; set; }

        public BillSystemDto BillingSystem { get; set; }

        public UserDto User { get; set; }

        /// <summary>
        /// Recombines the net amount with its fees to give the amount charged.
        /// </summary>
        public decimal TotalPayment => PaymentAmount + ServiceFee + ServiceFeeTax;

        public string UserAgent { get; set; }

        public string CompanyName { get; set; }

        public string TestMode { get; set; }

        public int? WalletItemId { get; set; }

        public bool Postback { get; set; }

        public DateTimeOffset? RemotePaymentDate { get; set; }
    }

    public class UserDto
    {
        public int Id { get; set; }

        public string UserName { get; set; }
    }

    public class PaymentReceiptDto
    {
        public bool Success { get; set; }

        public string ErrorMessage { get; set; }

        public string InvoiceId { get; set; }

        public DateTime StatusDate { get; set; }

        public string StatusMessage { get; set; }

        public int StatusId { get; set; }

        public string Comments { get; set; }

        public Guid PaymentRegistrationId { get; set; }

        public int CompanyId { get; set; }

        public string CompanyName { get; set; }

        public decimal PaymentAmount { get; set; }

        public decimal ServiceFee { get; set; }

        public DateTime PaymentDate { get; set; }

        public decimal ServiceFeeTax { get; set; }

        public List<AccountInfoDto> Accounts { get; set; }

        public decimal ThirdPartyFee { get; set; }

        /// <summary>
        /// The catch covers decimal overflow, for example sums beyond decimal.MaxValue, which then
        /// read as 0.00 rather than throwing.
        /// </summary>
        public decimal TotalPaymentAmount
        {
            get
            {
                try
                {
                    return PaymentAmount + ServiceFee + ServiceFeeTax;
                }
                catch
                {
                    return 0.00m;
                }
            }
        }

        public PaymentAuthorizationDto Authorization { get; set; }

        public int UserIdNo { get; set; }
    }

    public class PaymentRegistrationDto
    {
        public PaymentRegistrationDto() { }

        public string Identifier { get; set; }

        public string PaymentRegistrationId { get; set; }

        public decimal? ServiceFee { get; set; }

        public string RelayUrl { get; set; }

        public string InvoiceNumber { get; set; }

        public string MerchantServicesKey { get; set; }

        public string ErrorMessage { get; set; }

        public int GatewayId { get; set; }

        public List<PaymentFormFieldDto> HiddenFields { get; set; }

        public int LocationId { get; set; }

        public int CustomerId { get; set; }
    }

    public class ProcessWalletPaymentResult
    {
        /// <summary>
        /// A new result starts unsuccessful. Both post flags also default to false.
        /// </summary>
        public ProcessWalletPaymentResult() { Success = false; }

        public bool GatewayPostSuccess { get; set; }

        public bool RelayPostSuccess { get; set; }

        public string Authorization { get; set; }

        public string Invoice { get; set; }

        public bool Success { get; set; }

        public decimal TotalPayment { get; set; }

        public string TranReference { get; set; }

        public string ErrorMessage { get; set; }
    }

    public class ServiceFeeDto
    {
        public decimal? ServiceFee { get; set; }

        public string ErrorMessage { get; set; }

        public bool Success { get; set; }
    }
}
