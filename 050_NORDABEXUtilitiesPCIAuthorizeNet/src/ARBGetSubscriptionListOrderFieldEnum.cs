namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public enum ARBGetSubscriptionListOrderFieldEnum {
        
        /// <remarks/>
        id,
        
        /// <remarks/>
        name,
        
        /// <remarks/>
        status,
        
        /// <remarks/>
        createTimeStampUTC,
        
        /// <remarks/>
        lastName,
        
        /// <remarks/>
        firstName,
        
        /// <remarks/>
        accountNumber,
        
        /// <remarks/>
        amount,
        
        /// <remarks/>
        pastOccurrences,
    }
}
