namespace Nordabex.Ums.Licensing.LicenseManager.Services {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    using System.ServiceModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Activate", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class ActivateRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        public string AppName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] datastream;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] symmetrickey;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=3)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        public ActivateRequest() {
        }
        
        /// <remarks/>
        public ActivateRequest(string AppName, byte[] datastream, byte[] symmetrickey, SigningResults ActivationResult) {
            this.AppName = AppName;
            this.datastream = datastream;
            this.symmetrickey = symmetrickey;
            this.ActivationResult = ActivationResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ActivateResponse", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class ActivateResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ActivateResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        public ActivateResponse() {
        }
        
        /// <remarks/>
        public ActivateResponse(byte[] ActivateResult, SigningResults ActivationResult) {
            this.ActivateResult = ActivateResult;
            this.ActivationResult = ActivationResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Activate2", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class Activate2Request {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        public string AppName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] datastream;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] symmetrickey;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=3)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=4)]
        public int PluginResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExtraInstallData;
        
        /// <remarks/>
        public Activate2Request() {
        }
        
        /// <remarks/>
        public Activate2Request(string AppName, byte[] datastream, byte[] symmetrickey, SigningResults ActivationResult, int PluginResult, byte[] ExtraInstallData) {
            this.AppName = AppName;
            this.datastream = datastream;
            this.symmetrickey = symmetrickey;
            this.ActivationResult = ActivationResult;
            this.PluginResult = PluginResult;
            this.ExtraInstallData = ExtraInstallData;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Activate2Response", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class Activate2Response {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Activate2Result;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        public int PluginResult;
        
        /// <remarks/>
        public Activate2Response() {
        }
        
        /// <remarks/>
        public Activate2Response(byte[] Activate2Result, SigningResults ActivationResult, int PluginResult) {
            this.Activate2Result = Activate2Result;
            this.ActivationResult = ActivationResult;
            this.PluginResult = PluginResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Update", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class UpdateRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        public string AppName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] datastream;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] symmetrickey;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=3)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=4)]
        public int PluginResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ExtraInstallData;
        
        /// <remarks/>
        public UpdateRequest() {
        }
        
        /// <remarks/>
        public UpdateRequest(string AppName, byte[] datastream, byte[] symmetrickey, SigningResults ActivationResult, int PluginResult, byte[] ExtraInstallData) {
            this.AppName = AppName;
            this.datastream = datastream;
            this.symmetrickey = symmetrickey;
            this.ActivationResult = ActivationResult;
            this.PluginResult = PluginResult;
            this.ExtraInstallData = ExtraInstallData;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResponse", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class UpdateResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] UpdateResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        public SigningResults ActivationResult;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        public int PluginResult;
        
        /// <remarks/>
        public UpdateResponse() {
        }
        
        /// <remarks/>
        public UpdateResponse(byte[] UpdateResult, SigningResults ActivationResult, int PluginResult) {
            this.UpdateResult = UpdateResult;
            this.ActivationResult = ActivationResult;
            this.PluginResult = PluginResult;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientPluginCall", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class ClientPluginCallRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        public string objectname;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=1)]
        public string AppName;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=2)]
        public string datastream;
        
        /// <remarks/>
        public ClientPluginCallRequest() {
        }
        
        /// <remarks/>
        public ClientPluginCallRequest(string objectname, string AppName, string datastream) {
            this.objectname = objectname;
            this.AppName = AppName;
            this.datastream = datastream;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="ClientPluginCallResponse", WrapperNamespace="http://licenseserver.desaware.com/", IsWrapped=true)]
    public class ClientPluginCallResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://licenseserver.desaware.com/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ClientPluginCallResult;
        
        /// <remarks/>
        public ClientPluginCallResponse() {
        }
        
        /// <remarks/>
        public ClientPluginCallResponse(byte[] ClientPluginCallResult) {
            this.ClientPluginCallResult = ClientPluginCallResult;
        }
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ActivatorSoapClient : System.ServiceModel.ClientBase<ActivatorSoap>, ActivatorSoap {
        /// <remarks/>
        public ActivatorSoapClient() {
        }
        
        /// <remarks/>
        public ActivatorSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public ActivatorSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ActivatorSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public ActivatorSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ActivateResponse ActivatorSoap.Activate(ActivateRequest request) {
            return base.Channel.Activate(request);
        }
        
        /// <remarks/>
        public byte[] Activate(string AppName, byte[] datastream, byte[] symmetrickey, ref SigningResults ActivationResult) {
            ActivateRequest inValue = new ActivateRequest();
            inValue.AppName = AppName;
            inValue.datastream = datastream;
            inValue.symmetrickey = symmetrickey;
            inValue.ActivationResult = ActivationResult;
            ActivateResponse retVal = ((ActivatorSoap)(this)).Activate(inValue);
            ActivationResult = retVal.ActivationResult;
            return retVal.ActivateResult;
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<ActivateResponse> ActivateAsync(ActivateRequest request) {
            return base.Channel.ActivateAsync(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        Activate2Response ActivatorSoap.Activate2(Activate2Request request) {
            return base.Channel.Activate2(request);
        }
        
        /// <remarks/>
        public byte[] Activate2(string AppName, byte[] datastream, byte[] symmetrickey, ref SigningResults ActivationResult, ref int PluginResult, byte[] ExtraInstallData) {
            Activate2Request inValue = new Activate2Request();
            inValue.AppName = AppName;
            inValue.datastream = datastream;
            inValue.symmetrickey = symmetrickey;
            inValue.ActivationResult = ActivationResult;
            inValue.PluginResult = PluginResult;
            inValue.ExtraInstallData = ExtraInstallData;
            Activate2Response retVal = ((ActivatorSoap)(this)).Activate2(inValue);
            ActivationResult = retVal.ActivationResult;
            PluginResult = retVal.PluginResult;
            return retVal.Activate2Result;
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<Activate2Response> Activate2Async(Activate2Request request) {
            return base.Channel.Activate2Async(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        UpdateResponse ActivatorSoap.Update(UpdateRequest request) {
            return base.Channel.Update(request);
        }
        
        /// <remarks/>
        public byte[] Update(string AppName, byte[] datastream, byte[] symmetrickey, ref SigningResults ActivationResult, ref int PluginResult, byte[] ExtraInstallData) {
            UpdateRequest inValue = new UpdateRequest();
            inValue.AppName = AppName;
            inValue.datastream = datastream;
            inValue.symmetrickey = symmetrickey;
            inValue.ActivationResult = ActivationResult;
            inValue.PluginResult = PluginResult;
            inValue.ExtraInstallData = ExtraInstallData;
            UpdateResponse retVal = ((ActivatorSoap)(this)).Update(inValue);
            ActivationResult = retVal.ActivationResult;
            PluginResult = retVal.PluginResult;
            return retVal.UpdateResult;
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<UpdateResponse> UpdateAsync(UpdateRequest request) {
            return base.Channel.UpdateAsync(request);
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        ClientPluginCallResponse ActivatorSoap.ClientPluginCall(ClientPluginCallRequest request) {
            return base.Channel.ClientPluginCall(request);
        }
        
        /// <remarks/>
        public byte[] ClientPluginCall(string objectname, string AppName, string datastream) {
            ClientPluginCallRequest inValue = new ClientPluginCallRequest();
            inValue.objectname = objectname;
            inValue.AppName = AppName;
            inValue.datastream = datastream;
            return ((ActivatorSoap)(this)).ClientPluginCall(inValue).ClientPluginCallResult;
        }
        
        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ClientPluginCallResponse> ActivatorSoap.ClientPluginCallAsync(ClientPluginCallRequest request) {
            return base.Channel.ClientPluginCallAsync(request);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<ClientPluginCallResponse> ClientPluginCallAsync(string objectname, string AppName, string datastream) {
            ClientPluginCallRequest inValue = new ClientPluginCallRequest();
            inValue.objectname = objectname;
            inValue.AppName = AppName;
            inValue.datastream = datastream;
            return ((ActivatorSoap)(this)).ClientPluginCallAsync(inValue);
        }
        
        /// <remarks/>
        public string Test() {
            return base.Channel.Test();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<string> TestAsync() {
            return base.Channel.TestAsync();
        }
        
        /// <remarks/>
        public System.DateTime GetServerDate() {
            return base.Channel.GetServerDate();
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.DateTime> GetServerDateAsync() {
            return base.Channel.GetServerDateAsync();
        }
        
        /// <remarks/>
        public System.DateTime LatestUpdate(string UniqueInstallGUID) {
            return base.Channel.LatestUpdate(UniqueInstallGUID);
        }
        
        /// <remarks/>
        public System.Threading.Tasks.Task<System.DateTime> LatestUpdateAsync(string UniqueInstallGUID) {
            return base.Channel.LatestUpdateAsync(UniqueInstallGUID);
        }
    }
}
