namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum paymentMethodEnum {
        
        creditCard,
        
        eCheck,
        
        payPal,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum ValidationModeEnum {
        
        none,
        
        testMode,
        
        liveMode,
        
        oldLiveMode,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum TransactionGroupStatusEnum {
        
        any,
        
        pendingApproval,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum TransactionListOrderFieldEnum {
        
        id,
        
        submitTimeUTC,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum SplitTenderStatusEnum {
        
        completed,
        
        held,
        
        voided,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="https://api.authorize.net/soap/v1/", ConfigurationName="AuthorizeNet.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/IsAlive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ANetApiResponseType IsAlive();
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/AuthenticateTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ANetApiResponseType AuthenticateTest(MerchantAuthenticationType merchantAuthentication, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBCreateSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBCreateSubscriptionResponseType ARBCreateSubscription(MerchantAuthenticationType merchantAuthentication, ARBSubscriptionType subscription, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBUpdateSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBUpdateSubscriptionResponseType ARBUpdateSubscription(MerchantAuthenticationType merchantAuthentication, long subscriptionId, ARBSubscriptionType subscription, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBCancelSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBCancelSubscriptionResponseType ARBCancelSubscription(MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBGetSubscriptionStatus", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBGetSubscriptionStatusResponseType ARBGetSubscriptionStatus(MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBGetSubscriptionList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBGetSubscriptionListResponseType ARBGetSubscriptionList(MerchantAuthenticationType merchantAuthentication, ARBGetSubscriptionListRequestType request, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ARBGetSubscription", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ARBGetSubscriptionResponseType ARBGetSubscription(MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/CreateCustomerProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        CreateCustomerProfileResponseType CreateCustomerProfile(MerchantAuthenticationType merchantAuthentication, CustomerProfileType profile, ValidationModeEnum validationMode, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/CreateCustomerProfileFromTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        CreateCustomerProfileResponseType CreateCustomerProfileFromTransaction(MerchantAuthenticationType merchantAuthentication, string transId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/CreateCustomerPaymentProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        CreateCustomerPaymentProfileResponseType CreateCustomerPaymentProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, CustomerPaymentProfileType paymentProfile, ValidationModeEnum validationMode, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/CreateCustomerShippingAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        CreateCustomerShippingAddressResponseType CreateCustomerShippingAddress(MerchantAuthenticationType merchantAuthentication, long customerProfileId, CustomerAddressType address, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetCustomerProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetCustomerProfileResponseType GetCustomerProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetCustomerPaymentProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetCustomerPaymentProfileResponseType GetCustomerPaymentProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, bool unmaskExpirationDate, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetCustomerPaymentProfileList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetCustomerPaymentProfileListResponseType GetCustomerPaymentProfileList(MerchantAuthenticationType merchantAuthentication, GetCustomerPaymentProfileListRequestType getCustomerPaymentProfileListRequestType, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetCustomerShippingAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetCustomerShippingAddressResponseType GetCustomerShippingAddress(MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerAddressId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/UpdateCustomerProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        UpdateCustomerProfileResponseType UpdateCustomerProfile(MerchantAuthenticationType merchantAuthentication, CustomerProfileExType profile, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/UpdateCustomerPaymentProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        UpdateCustomerPaymentProfileResponseType UpdateCustomerPaymentProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, CustomerPaymentProfileExType paymentProfile, ValidationModeEnum validationMode, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/UpdateCustomerShippingAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        UpdateCustomerShippingAddressResponseType UpdateCustomerShippingAddress(MerchantAuthenticationType merchantAuthentication, long customerProfileId, CustomerAddressExType address, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/DeleteCustomerProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        DeleteCustomerProfileResponseType DeleteCustomerProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/DeleteCustomerPaymentProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        DeleteCustomerPaymentProfileResponseType DeleteCustomerPaymentProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/DeleteCustomerShippingAddress", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        DeleteCustomerShippingAddressResponseType DeleteCustomerShippingAddress(MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerAddressId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/CreateCustomerProfileTransaction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        CreateCustomerProfileTransactionResponseType CreateCustomerProfileTransaction(MerchantAuthenticationType merchantAuthentication, ProfileTransactionType transaction, string extraOptions, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/ValidateCustomerPaymentProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        ValidateCustomerPaymentProfileResponseType ValidateCustomerPaymentProfile(MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, long customerShippingAddressId, string cardCode, ValidationModeEnum validationMode, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetCustomerProfileIds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetCustomerProfileIdsResponseType GetCustomerProfileIds(MerchantAuthenticationType merchantAuthentication, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetHostedProfilePage", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetHostedProfilePageResponse GetHostedProfilePage(GetHostedProfilePageRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/UpdateSplitTenderGroup", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        UpdateSplitTenderGroupResponseType UpdateSplitTenderGroup(MerchantAuthenticationType merchantAuthentication, long splitTenderId, SplitTenderStatusEnum splitTenderStatus, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetTransactionDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetTransactionDetailsResponseType GetTransactionDetails(MerchantAuthenticationType merchantAuthentication, string transId, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetSettledBatchList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetSettledBatchListResponseType GetSettledBatchList(MerchantAuthenticationType merchantAuthentication, GetSettledBatchListRequestType request, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetBatchStatistics", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetBatchStatisticsResponseType GetBatchStatistics(MerchantAuthenticationType merchantAuthentication, GetBatchStatisticsRequestType request, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetTransactionList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetTransactionListResponseType GetTransactionList(MerchantAuthenticationType merchantAuthentication, GetTransactionListRequestType request, string clientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="https://api.authorize.net/soap/v1/GetUnsettledTransactionList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProfileTransAmountType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CreditCardSimpleType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriversLicenseBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(BankAccountBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerPaymentProfileBaseType))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CustomerProfileBaseType))]
        GetUnsettledTransactionListResponseType GetUnsettledTransactionList(MerchantAuthenticationType merchantAuthentication, GetUnsettledTransactionListRequestType request, string clientId);
    }
}
