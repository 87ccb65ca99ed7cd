namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    using System.Xml.Serialization;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class ServiceSoapClient : System.ServiceModel.ClientBase<NORDABEX.Utilities.PCI.AuthorizeNet.ServiceSoap>, NORDABEX.Utilities.PCI.AuthorizeNet.ServiceSoap {
        
        /// <remarks/>
        public ServiceSoapClient() {
        }
        
        /// <remarks/>
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ANetApiResponseType IsAlive() {
            return base.Channel.IsAlive();
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ANetApiResponseType AuthenticateTest(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, string clientId) {
            return base.Channel.AuthenticateTest(merchantAuthentication, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBCreateSubscriptionResponseType ARBCreateSubscription(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.ARBSubscriptionType subscription, string clientId) {
            return base.Channel.ARBCreateSubscription(merchantAuthentication, subscription, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBUpdateSubscriptionResponseType ARBUpdateSubscription(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long subscriptionId, NORDABEX.Utilities.PCI.AuthorizeNet.ARBSubscriptionType subscription, string clientId) {
            return base.Channel.ARBUpdateSubscription(merchantAuthentication, subscriptionId, subscription, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBCancelSubscriptionResponseType ARBCancelSubscription(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId) {
            return base.Channel.ARBCancelSubscription(merchantAuthentication, subscriptionId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBGetSubscriptionStatusResponseType ARBGetSubscriptionStatus(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId) {
            return base.Channel.ARBGetSubscriptionStatus(merchantAuthentication, subscriptionId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBGetSubscriptionListResponseType ARBGetSubscriptionList(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.ARBGetSubscriptionListRequestType request, string clientId) {
            return base.Channel.ARBGetSubscriptionList(merchantAuthentication, request, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ARBGetSubscriptionResponseType ARBGetSubscription(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long subscriptionId, string clientId) {
            return base.Channel.ARBGetSubscription(merchantAuthentication, subscriptionId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.CreateCustomerProfileResponseType CreateCustomerProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerProfileType profile, NORDABEX.Utilities.PCI.AuthorizeNet.ValidationModeEnum validationMode, string clientId) {
            return base.Channel.CreateCustomerProfile(merchantAuthentication, profile, validationMode, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.CreateCustomerProfileResponseType CreateCustomerProfileFromTransaction(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, string transId, string clientId) {
            return base.Channel.CreateCustomerProfileFromTransaction(merchantAuthentication, transId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.CreateCustomerPaymentProfileResponseType CreateCustomerPaymentProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerPaymentProfileType paymentProfile, NORDABEX.Utilities.PCI.AuthorizeNet.ValidationModeEnum validationMode, string clientId) {
            return base.Channel.CreateCustomerPaymentProfile(merchantAuthentication, customerProfileId, paymentProfile, validationMode, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.CreateCustomerShippingAddressResponseType CreateCustomerShippingAddress(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerAddressType address, string clientId) {
            return base.Channel.CreateCustomerShippingAddress(merchantAuthentication, customerProfileId, address, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerProfileResponseType GetCustomerProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, string clientId) {
            return base.Channel.GetCustomerProfile(merchantAuthentication, customerProfileId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerPaymentProfileResponseType GetCustomerPaymentProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, bool unmaskExpirationDate, string clientId) {
            return base.Channel.GetCustomerPaymentProfile(merchantAuthentication, customerProfileId, customerPaymentProfileId, unmaskExpirationDate, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerPaymentProfileListResponseType GetCustomerPaymentProfileList(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerPaymentProfileListRequestType getCustomerPaymentProfileListRequestType, string clientId) {
            return base.Channel.GetCustomerPaymentProfileList(merchantAuthentication, getCustomerPaymentProfileListRequestType, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerShippingAddressResponseType GetCustomerShippingAddress(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerAddressId, string clientId) {
            return base.Channel.GetCustomerShippingAddress(merchantAuthentication, customerProfileId, customerAddressId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.UpdateCustomerProfileResponseType UpdateCustomerProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerProfileExType profile, string clientId) {
            return base.Channel.UpdateCustomerProfile(merchantAuthentication, profile, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.UpdateCustomerPaymentProfileResponseType UpdateCustomerPaymentProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerPaymentProfileExType paymentProfile, NORDABEX.Utilities.PCI.AuthorizeNet.ValidationModeEnum validationMode, string clientId) {
            return base.Channel.UpdateCustomerPaymentProfile(merchantAuthentication, customerProfileId, paymentProfile, validationMode, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.UpdateCustomerShippingAddressResponseType UpdateCustomerShippingAddress(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, NORDABEX.Utilities.PCI.AuthorizeNet.CustomerAddressExType address, string clientId) {
            return base.Channel.UpdateCustomerShippingAddress(merchantAuthentication, customerProfileId, address, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.DeleteCustomerProfileResponseType DeleteCustomerProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, string clientId) {
            return base.Channel.DeleteCustomerProfile(merchantAuthentication, customerProfileId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.DeleteCustomerPaymentProfileResponseType DeleteCustomerPaymentProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, string clientId) {
            return base.Channel.DeleteCustomerPaymentProfile(merchantAuthentication, customerProfileId, customerPaymentProfileId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.DeleteCustomerShippingAddressResponseType DeleteCustomerShippingAddress(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerAddressId, string clientId) {
            return base.Channel.DeleteCustomerShippingAddress(merchantAuthentication, customerProfileId, customerAddressId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.CreateCustomerProfileTransactionResponseType CreateCustomerProfileTransaction(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.ProfileTransactionType transaction, string extraOptions, string clientId) {
            return base.Channel.CreateCustomerProfileTransaction(merchantAuthentication, transaction, extraOptions, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.ValidateCustomerPaymentProfileResponseType ValidateCustomerPaymentProfile(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, long customerPaymentProfileId, long customerShippingAddressId, string cardCode, NORDABEX.Utilities.PCI.AuthorizeNet.ValidationModeEnum validationMode, string clientId) {
            return base.Channel.ValidateCustomerPaymentProfile(merchantAuthentication, customerProfileId, customerPaymentProfileId, customerShippingAddressId, cardCode, validationMode, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetCustomerProfileIdsResponseType GetCustomerProfileIds(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, string clientId) {
            return base.Channel.GetCustomerProfileIds(merchantAuthentication, clientId);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageResponse NORDABEX.Utilities.PCI.AuthorizeNet.ServiceSoap.GetHostedProfilePage(NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageRequest request) {
            return base.Channel.GetHostedProfilePage(request);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageResponseType GetHostedProfilePage(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long customerProfileId, NORDABEX.Utilities.PCI.AuthorizeNet.SettingType[] hostedProfileSettings, string clientId) {
            NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageRequest inValue = new NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageRequest();
            inValue.merchantAuthentication = merchantAuthentication;
            inValue.customerProfileId = customerProfileId;
            inValue.hostedProfileSettings = hostedProfileSettings;
            inValue.clientId = clientId;
            NORDABEX.Utilities.PCI.AuthorizeNet.GetHostedProfilePageResponse retVal = ((NORDABEX.Utilities.PCI.AuthorizeNet.ServiceSoap)(this)).GetHostedProfilePage(inValue);
            return retVal.GetHostedProfilePageResult;
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.UpdateSplitTenderGroupResponseType UpdateSplitTenderGroup(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, long splitTenderId, NORDABEX.Utilities.PCI.AuthorizeNet.SplitTenderStatusEnum splitTenderStatus, string clientId) {
            return base.Channel.UpdateSplitTenderGroup(merchantAuthentication, splitTenderId, splitTenderStatus, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetTransactionDetailsResponseType GetTransactionDetails(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, string transId, string clientId) {
            return base.Channel.GetTransactionDetails(merchantAuthentication, transId, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetSettledBatchListResponseType GetSettledBatchList(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.GetSettledBatchListRequestType request, string clientId) {
            return base.Channel.GetSettledBatchList(merchantAuthentication, request, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetBatchStatisticsResponseType GetBatchStatistics(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.GetBatchStatisticsRequestType request, string clientId) {
            return base.Channel.GetBatchStatistics(merchantAuthentication, request, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetTransactionListResponseType GetTransactionList(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.GetTransactionListRequestType request, string clientId) {
            return base.Channel.GetTransactionList(merchantAuthentication, request, clientId);
        }
        
        /// <remarks/>
        public NORDABEX.Utilities.PCI.AuthorizeNet.GetUnsettledTransactionListResponseType GetUnsettledTransactionList(NORDABEX.Utilities.PCI.AuthorizeNet.MerchantAuthenticationType merchantAuthentication, NORDABEX.Utilities.PCI.AuthorizeNet.GetUnsettledTransactionListRequestType request, string clientId) {
            return base.Channel.GetUnsettledTransactionList(merchantAuthentication, request, clientId);
        }
    }
}
