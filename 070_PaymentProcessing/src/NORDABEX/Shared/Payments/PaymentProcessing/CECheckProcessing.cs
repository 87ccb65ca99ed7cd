/*
 * Runs one e-check authorization. The vendor picks a provider from PaymentGatewayManager, the flat
 * parameters are mapped into an ECheckPayment, and the provider's result is copied into an
 * ECheckProcessingResult. A NotImplementedException from any of these steps becomes a result with
 * PaymentGatewayNotSupported, while other exceptions reach the caller. Nothing is kept between
 * calls.
 */
using NORDABEX.Shared.Models;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.PaymentGateWay;
using DraftType = NORDABEX.UMS.Shared.Models.DraftType;
using ECheckPayment = NORDABEX.UMS.Shared.Models.ECheckPayment;
using ECheckPaymentResult = NORDABEX.UMS.Shared.Models.Payments.ECheckPaymentResult;
using GatewayInfo = NORDABEX.Shared.Models.GatewayInfo;

namespace NORDABEX.Shared.Payments.PaymentProcessing
{
  public static class CECheckProcessing
  {
    public static ECheckProcessingResult ProcessECheck(
      UMS.Shared.Models.Gateway gateway,
      GatewayInfo gatewayInfo,
      ECheckGatewaySettings eCheckSettings,
      ECheckProcessingParameters parameters,
      UMS.Shared.Models.Payments.RelayServer.RelayClientCredentials relay)
    {
      try
      {
        // The provider is chosen from gatewayInfo.Vendor, but the unsupported message below reads
        // gateway.Vendor, so both arguments must be set.
        var gatewayVendor = UMS.Shared.Models.VendorExtensions.ToGatewayVendor(gatewayInfo.Vendor);
        var gatewayProvider = PaymentGatewayManager.Instance.GetEcheckProvider(gatewayVendor);
        var echeckPayment = ConvertToECheckPayment(parameters);

        // The gateway and relay credentials are passed to the provider unchanged.
        ECheckPaymentResult response =
          gatewayProvider.AuthorizeECheck(echeckPayment, gateway, relay);


        // ErrorType is None even when the provider returns Success false, so callers must check
        // Success and ResponseMessage to see a decline.
        return new ECheckProcessingResult
                 {
                   AuthCode = response.AuthCode,
                   ErrorType = ECheckProcessingErrorType.None,
                   ResponseMessage = response.ResponseMessage,
                   Success = response.Success,
                   TransactionID = response.TransactionID
                 };
      }
      catch (System.NotImplementedException)
      {
        // Provider lookup, mapping and authorization all end here when they throw
        // NotImplementedException; ResponseMessage carries the vendor name, not an error text.
        return new ECheckProcessingResult
                 {
                   ErrorType = ECheckProcessingErrorType.PaymentGatewayNotSupported,
                   Success = false,
                   ResponseMessage = gateway.Vendor.VendorName
                 };
      }
    }

    /// <summary>
    /// A plain mapping with no validation: null or empty fields are copied as they are.
    /// </summary>
    private static ECheckPayment ConvertToECheckPayment(ECheckProcessingParameters parameters)
    {
      DraftType draftType = DraftType.None;

      // The comparison is exact and case-sensitive: "Checking" maps to Checking, and any
      // other value leaves the draft type None.
      if (parameters.AccountType == "Checking")
      {
        draftType = DraftType.Checking;
      }
      else if (parameters.AccountType == "Savings")
      {
        // 'Savings' is matched with the same exact case.
        draftType = DraftType.Savings;
      }

      // BillingAddress is dereferenced, so it must not be null. BankRoutingNo is copied to both
      // the Bank and the Draft, and the raw AccountType string is kept beside the parsed
      // DraftType.
      return new ECheckPayment
               {
                 AccountDetails = new UMS.Shared.Models.Draft
                                    {
                                      AccountNo = parameters.CustomerBankAccountNo,
                                      Bank = new UMS.Shared.Models.Bank()
                                               {
                                                 BankName = parameters.BankName,
                                                 RoutingNo = parameters.BankRoutingNo
                                               },
                                      BillingAddress = new UMS.Shared.Models.Address()
                                                         {
                                                           Address1 = parameters.BillingAddress.AddressLine1,
                                                           Address2 = parameters.BillingAddress.AddressLine2,
                                                           City = parameters.BillingAddress.City,
                                                           Country = new UMS.Shared.Models.Country()
                                                                       {
                                                                         CountryName =
                                                                           parameters.BillingAddress.Country
                                                                       },
                                                           State = new UMS.Shared.Models.State()
                                                                     {
                                                                       StateName = parameters.BillingAddress.State
                                                                     },
                                                           ZIPCode = parameters.BillingAddress.ZIP
                                                         },
                                      DraftType = draftType,
                                      NameOnAccount = parameters.NameOnCustomerBankAccount,
                                      RoutingNo = parameters.BankRoutingNo,
                                    },
                 AccountType = parameters.AccountType,
                 Amount = parameters.Amount,
                 CheckNo = parameters.CheckNo,
                 CustomerAccountNo = parameters.CustomerAccountNo,
                 MerchantServicesFee = parameters.MerchantServicesFee,
                 MerchantServicesKey = parameters.MerchantServicesKey,
                 NORDABEXServiceFee = parameters.NORDABEXServiceFee,
                 PaymentServicesAccountType = parameters.PaymentServiceAccountType,
                 PaymentServicesAccountTypeID = parameters.PaymentServiceAccountTypeID,
                 InvoiceNo = parameters.InvoiceNo
               };
    }
  }
}
