namespace Nordabex.Ums.Licensing.LicenseManager.Services {
    using System.ServiceModel;
    
    
    /// <summary>
    /// Outcome the licence server returns with an activation or update.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://licenseserver.desaware.com/")]
    public enum SigningResults {
    }
    
    /// <summary>
    /// The licence server's activation contract, as the ActivatorSoapClient proxy calls it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://licenseserver.desaware.com/", ConfigurationName="Services.ActivatorSoap")]
    public interface ActivatorSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Activate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ActivateResponse Activate(ActivateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Activate", ReplyAction="*")]
        System.Threading.Tasks.Task<ActivateResponse> ActivateAsync(ActivateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Activate2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        Activate2Response Activate2(Activate2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Activate2", ReplyAction="*")]
        System.Threading.Tasks.Task<Activate2Response> Activate2Async(Activate2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateResponse Update(UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Update", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateResponse> UpdateAsync(UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/ClientPluginCall", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        ClientPluginCallResponse ClientPluginCall(ClientPluginCallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/ClientPluginCall", ReplyAction="*")]
        System.Threading.Tasks.Task<ClientPluginCallResponse> ClientPluginCallAsync(ClientPluginCallRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Test", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Test();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/Test", ReplyAction="*")]
        System.Threading.Tasks.Task<string> TestAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/GetServerDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime GetServerDate();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/GetServerDate", ReplyAction="*")]
        System.Threading.Tasks.Task<System.DateTime> GetServerDateAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/LatestUpdate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.DateTime LatestUpdate(string UniqueInstallGUID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://licenseserver.desaware.com/LatestUpdate", ReplyAction="*")]
        System.Threading.Tasks.Task<System.DateTime> LatestUpdateAsync(string UniqueInstallGUID);
    }
}
