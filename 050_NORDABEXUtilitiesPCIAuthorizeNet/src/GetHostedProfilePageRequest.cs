namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetHostedProfilePage", WrapperNamespace="https://api.authorize.net/soap/v1/", IsWrapped=true)]
    public partial class GetHostedProfilePageRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.authorize.net/soap/v1/", Order=0)]
        public MerchantAuthenticationType merchantAuthentication;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.authorize.net/soap/v1/", Order=1)]
        public long customerProfileId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.authorize.net/soap/v1/", Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("setting", IsNullable=false)]
        public SettingType[] hostedProfileSettings;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="https://api.authorize.net/soap/v1/", Order=3)]
        public string clientId;
        
        public GetHostedProfilePageRequest() {
        }
        
        public GetHostedProfilePageRequest(MerchantAuthenticationType merchantAuthentication, long customerProfileId, SettingType[] hostedProfileSettings, string clientId) {
            this.merchantAuthentication = merchantAuthentication;
            this.customerProfileId = customerProfileId;
            this.hostedProfileSettings = hostedProfileSettings;
            this.clientId = clientId;
        }
    }
}
