namespace NORDABEX.Utilities.PCI.USAePay {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:usaepay", ConfigurationName="USAePay.ueSoapServerPortType")]
    public interface ueSoapServerPortType {
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addCustomerReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string addCustomer(ueSecurityToken Token, CustomerObject CustomerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addCustomerReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> addCustomerAsync(ueSecurityToken Token, CustomerObject CustomerData);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addCustomerPaymentMethodReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string addCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addCustomerPaymentMethodReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> addCustomerPaymentMethodAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ProductRefNum")]
        string addProduct(ueSecurityToken Token, Product Product);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ProductRefNum")]
        System.Threading.Tasks.Task<string> addProductAsync(ueSecurityToken Token, Product Product);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ProductCategoryRefNum")]
        string addProductCategory(ueSecurityToken Token, ProductCategory ProductCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="ProductCategoryRefNum")]
        System.Threading.Tasks.Task<string> addProductCategoryAsync(ueSecurityToken Token, ProductCategory ProductCategory);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="InventoryLocation")]
        string addProductInventoryLocation(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="InventoryLocation")]
        System.Threading.Tasks.Task<string> addProductInventoryLocationAsync(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addReceiptResponseReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string addReceipt(ueSecurityToken Token, Receipt Receipt);
        
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.ServiceModel.MessageParameterAttribute(Name="addReceiptResponseReturn")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> addReceiptAsync(ueSecurityToken Token, Receipt Receipt);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="adjustInventoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductInventory[] adjustInventory(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="adjustInventoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductInventory[]> adjustInventoryAsync(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="bulkCurrencyConversionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CurrencyConversion[] bulkCurrencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="bulkCurrencyConversionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CurrencyConversion[]> bulkCurrencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="captureTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse captureTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="captureTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> captureTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="closeBatchReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool closeBatch(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="closeBatchReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> closeBatchAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="convertTranToCustReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string convertTranToCust(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="convertTranToCustReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> convertTranToCustAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="convertTranToPayMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string convertTranToPayMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, string MethodName, bool MakeDefault);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="convertTranToPayMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> convertTranToPayMethodAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, string MethodName, bool MakeDefault);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="copyCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string copyCustomer(ueSecurityToken CopyFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken CopyToToken);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="copyCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> copyCustomerAsync(ueSecurityToken CopyFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken CopyToToken);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="createBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        BatchUploadStatus createBatchUpload(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="createBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<BatchUploadStatus> createBatchUploadAsync(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="currencyConversionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CurrencyConversion currencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="currencyConversionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CurrencyConversion> currencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool deleteCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> deleteCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool deleteCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Custnum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> deleteCustomerPaymentMethodAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Custnum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool deleteProduct(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> deleteProductAsync(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool deleteProductCategory(ueSecurityToken Token, string ProductCategoryRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> deleteProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool deleteReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="deleteReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> deleteReceiptAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="disableCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool disableCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="disableCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> disableCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="emailTransactionReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool emailTransactionReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string Email);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="emailTransactionReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> emailTransactionReceiptAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string Email);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="emailTransactionReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool emailTransactionReceiptByName(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string Email);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="emailTransactionReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> emailTransactionReceiptByNameAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string Email);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="enableCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool enableCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="enableCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> enableCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getAccountDetailsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        AccountDetails getAccountDetails(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getAccountDetailsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<AccountDetails> getAccountDetailsAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBankListDetailsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        Bank[] getBankList(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBankListDetailsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<Bank[]> getBankListAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        BatchStatus getBatchStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<BatchStatus> getBatchStatusAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchTransactionsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionObject[] getBatchTransactions(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchTransactionsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionObject[]> getBatchTransactionsAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchUploadStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        BatchUploadStatus getBatchUploadStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getBatchUploadStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<BatchUploadStatus> getBatchUploadStatusAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCheckTraceReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CheckTrace getCheckTrace(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCheckTraceReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CheckTrace> getCheckTraceAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CustomerObject getCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CustomerObject> getCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerHistoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionSearchResult getCustomerHistory(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerHistoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionSearchResult> getCustomerHistoryAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        PaymentMethod getCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<PaymentMethod> getCustomerPaymentMethodAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerPaymentMethodsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        PaymentMethod[] getCustomerPaymentMethods(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerPaymentMethodsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<PaymentMethod[]> getCustomerPaymentMethodsAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string getCustomerReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomerReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getCustomerReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomFieldsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        FieldValue[] getCustomFields(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getCustomFieldsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<FieldValue[]> getCustomFieldsAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        Product getProduct(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<Product> getProductAsync(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductCategory getProductCategory(ueSecurityToken Token, string ProductCategoryRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductCategory> getProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductCategoriesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductCategory[] getProductCategories(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductCategoriesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductCategory[]> getProductCategoriesAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductInventory[] getProductInventory(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductInventory[]> getProductInventoryAsync(ueSecurityToken Token, string ProductRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryLocationReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductInventoryLocation getProductInventoryLocation(ueSecurityToken Token, string InventoryLocation);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryLocationReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductInventoryLocation> getProductInventoryLocationAsync(ueSecurityToken Token, string InventoryLocation);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryLocationsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductInventoryLocation[] getProductInventoryLocations(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getProductInventoryLocationsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductInventoryLocation[]> getProductInventoryLocationsAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        Receipt getReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<Receipt> getReceiptAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        Receipt getReceiptByName(ueSecurityToken Token, string Name);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<Receipt> getReceiptByNameAsync(ueSecurityToken Token, string Name);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        Receipt[] getReceipts(ueSecurityToken Token, string Target);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReceiptsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<Receipt[]> getReceiptsAsync(ueSecurityToken Token, string Target);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string getReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSessionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionSession getSession(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSessionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionSession> getSessionAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSupportedCurrenciesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CurrencyObject[] getSupportedCurrencies(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSupportedCurrenciesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CurrencyObject[]> getSupportedCurrenciesAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSyncLogReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        SyncLog[] getSyncLog(ueSecurityToken Token, string ObjectName, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string FromPosition);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSyncLogReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<SyncLog[]> getSyncLogAsync(ueSecurityToken Token, string ObjectName, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string FromPosition);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSyncLogCurrentPositionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string getSyncLogCurrentPosition(ueSecurityToken Token, string ObjectName);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSyncLogCurrentPositionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> getSyncLogCurrentPositionAsync(ueSecurityToken Token, string ObjectName);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSystemInfoReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        SystemInfo getSystemInfo(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getSystemInfoReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<SystemInfo> getSystemInfoAsync(ueSecurityToken Token);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionObject getTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionObject> getTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        FieldValue[] getTransactionCustom(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string[] Fields);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<FieldValue[]> getTransactionCustomAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string[] Fields);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionProfileReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionProfile getTransactionProfile(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionProfileReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionProfile> getTransactionProfileAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string getTransactionReport(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionReportReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> getTransactionReportAsync(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse getTransactionStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="getTransactionStatusReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> getTransactionStatusAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="moveCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string moveCustomer(ueSecurityToken MoveFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken MoveToToken);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="moveCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> moveCustomerAsync(ueSecurityToken MoveFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken MoveToToken);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="lookupCardTokenReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CreditCardToken lookupCardToken(ueSecurityToken Token, string Lookup);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="lookupCardTokenReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CreditCardToken> lookupCardTokenAsync(ueSecurityToken Token, string Lookup);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="pauseBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool pauseBatchUpload(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="pauseBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> pauseBatchUploadAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="postAuthReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse postAuth(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="postAuthReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> postAuthAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="quickUpdateCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool quickUpdateCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="quickUpdateCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> quickUpdateCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="quickUpdateProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool quickUpdateProduct(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="quickUpdateProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> quickUpdateProductAsync(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="refundTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse refundTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="refundTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> refundTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="renderReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string renderReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string ContentType);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="renderReceiptReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> renderReceiptAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string ContentType);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="renderReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string renderReceiptByName(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string ContentType);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="renderReceiptByNameReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> renderReceiptByNameAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string ContentType);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool runBatchUpload(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runBatchUploadReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> runBatchUploadAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCheckCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runCheckCredit(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCheckCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runCheckCreditAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runCredit(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runCreditAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCustomerTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runCustomerTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID, CustomerTransactionRequest Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCustomerTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runCustomerTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID, CustomerTransactionRequest Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runQuickSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runQuickSale(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details, bool AuthOnly);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runQuickSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runQuickSaleAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details, bool AuthOnly);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runQuickCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runQuickCredit(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runQuickCreditReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runQuickCreditAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runAuthOnlyReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runAuthOnly(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runAuthOnlyReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runAuthOnlyAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runSale(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runSaleAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCheckSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runCheckSale(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runCheckSaleReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runCheckSaleAsync(ueSecurityToken Token, TransactionRequestObject Params);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runTransaction(ueSecurityToken Token, TransactionRequestObject Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runTransactionAsync(ueSecurityToken Token, TransactionRequestObject Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runTransactionAPIReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionResponse runTransactionAPI(ueSecurityToken Token, FieldValue[] Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="runTransactionAPIReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionResponse> runTransactionAPIAsync(ueSecurityToken Token, FieldValue[] Parameters);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="saveCardReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CreditCardToken saveCard(ueSecurityToken Token, CreditCardData CreditCardData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="saveCardReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CreditCardToken> saveCardAsync(ueSecurityToken Token, CreditCardData CreditCardData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="saveCardsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CreditCardToken[] saveCards(ueSecurityToken Token, CreditCardData[] CreditCards);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="saveCardsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CreditCardToken[]> saveCardsAsync(ueSecurityToken Token, CreditCardData[] CreditCards);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchBatchesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        BatchSearchResult searchBatches(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchBatchesReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<BatchSearchResult> searchBatchesAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchBatchesCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        BatchSearchResult searchBatchesCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchBatchesCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<BatchSearchResult> searchBatchesCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomerIDReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string searchCustomerID(ueSecurityToken Token, string CustID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomerIDReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> searchCustomerIDAsync(ueSecurityToken Token, string CustID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CustomerSearchResult searchCustomers(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CustomerSearchResult> searchCustomersAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        CustomerSearchResult searchCustomersCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<CustomerSearchResult> searchCustomersCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductSearchResult searchProducts(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductSearchResult> searchProductsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        ProductSearchResult searchProductsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<ProductSearchResult> searchProductsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string searchProductsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchProductsCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> searchProductsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionSearchResult searchTransactions(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionSearchResult> searchTransactionsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        TransactionSearchResult searchTransactionsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsCountReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<TransactionSearchResult> searchTransactionsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string searchTransactionsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchTransactionsCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> searchTransactionsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        string searchCustomersCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="searchCustomersCustomReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<string> searchCustomersCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="setDefaultPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool setDefaultPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="setDefaultPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> setDefaultPaymentMethodAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool updateCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, CustomerObject CustomerData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateCustomerReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> updateCustomerAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, CustomerObject CustomerData);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool updateCustomerPaymentMethod(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateCustomerPaymentMethodReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> updateCustomerPaymentMethodAsync(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool updateProduct(ueSecurityToken Token, string ProductRefNum, Product Product);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateProductReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> updateProductAsync(ueSecurityToken Token, string ProductRefNum, Product Product);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool updateProductCategory(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateProductCategoryReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> updateProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateReceiptResponseReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        string updateReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, Receipt Receipt);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="updateReceiptResponseReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [return: System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        System.Threading.Tasks.Task<string> updateReceiptAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, Receipt Receipt);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="uploadProductFileReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool uploadProductFile(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="uploadProductFileReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> uploadProductFileAsync(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="voidTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool voidTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="voidTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> voidTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="overrideTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Style=System.ServiceModel.OperationFormatStyle.Rpc, Use=System.ServiceModel.OperationFormatUse.Encoded)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SearchParam))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(SyncLog))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LineItem))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(Bank))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CurrencyObject))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PriceTier))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ProductInventory))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(FieldValue))]
        bool overrideTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string Reason);
        
        [return: System.ServiceModel.MessageParameterAttribute(Name="overrideTransactionReturn")]
        [System.ServiceModel.OperationContractAttribute(Action="urn:ueSoapServerAction", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> overrideTransactionAsync(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string Reason);
    }
}
