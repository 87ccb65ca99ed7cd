namespace NORDABEX.Utilities.PCI.USAePay {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ueSoapServerPortTypeChannel : NORDABEX.Utilities.PCI.USAePay.ueSoapServerPortType, System.ServiceModel.IClientChannel {
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class ueSoapServerPortTypeClient : System.ServiceModel.ClientBase<NORDABEX.Utilities.PCI.USAePay.ueSoapServerPortType>, NORDABEX.Utilities.PCI.USAePay.ueSoapServerPortType {
        
        public ueSoapServerPortTypeClient() {
        }
        
        public ueSoapServerPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ueSoapServerPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ueSoapServerPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ueSoapServerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public string addCustomer(ueSecurityToken Token, CustomerObject CustomerData) {
            return base.Channel.addCustomer(Token, CustomerData);
        }
        
        public System.Threading.Tasks.Task<string> addCustomerAsync(ueSecurityToken Token, CustomerObject CustomerData) {
            return base.Channel.addCustomerAsync(Token, CustomerData);
        }
        
        public string addCustomerPaymentMethod(ueSecurityToken Token, string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify) {
            return base.Channel.addCustomerPaymentMethod(Token, CustNum, PaymentMethod, MakeDefault, Verify);
        }
        
        public System.Threading.Tasks.Task<string> addCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify) {
            return base.Channel.addCustomerPaymentMethodAsync(Token, CustNum, PaymentMethod, MakeDefault, Verify);
        }
        
        public string addProduct(ueSecurityToken Token, Product Product) {
            return base.Channel.addProduct(Token, Product);
        }
        
        public System.Threading.Tasks.Task<string> addProductAsync(ueSecurityToken Token, Product Product) {
            return base.Channel.addProductAsync(Token, Product);
        }
        
        public string addProductCategory(ueSecurityToken Token, ProductCategory ProductCategory) {
            return base.Channel.addProductCategory(Token, ProductCategory);
        }
        
        public System.Threading.Tasks.Task<string> addProductCategoryAsync(ueSecurityToken Token, ProductCategory ProductCategory) {
            return base.Channel.addProductCategoryAsync(Token, ProductCategory);
        }
        
        public string addProductInventoryLocation(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation) {
            return base.Channel.addProductInventoryLocation(Token, ProductInventoryLocation);
        }
        
        public System.Threading.Tasks.Task<string> addProductInventoryLocationAsync(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation) {
            return base.Channel.addProductInventoryLocationAsync(Token, ProductInventoryLocation);
        }
        
        public string addReceipt(ueSecurityToken Token, Receipt Receipt) {
            return base.Channel.addReceipt(Token, Receipt);
        }
        
        public System.Threading.Tasks.Task<string> addReceiptAsync(ueSecurityToken Token, Receipt Receipt) {
            return base.Channel.addReceiptAsync(Token, Receipt);
        }
        
        public ProductInventory[] adjustInventory(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory) {
            return base.Channel.adjustInventory(Token, ProductRefNum, Inventory);
        }
        
        public System.Threading.Tasks.Task<ProductInventory[]> adjustInventoryAsync(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory) {
            return base.Channel.adjustInventoryAsync(Token, ProductRefNum, Inventory);
        }
        
        public CurrencyConversion[] bulkCurrencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts) {
            return base.Channel.bulkCurrencyConversion(Token, FromCurrency, ToCurrency, Amounts);
        }
        
        public System.Threading.Tasks.Task<CurrencyConversion[]> bulkCurrencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts) {
            return base.Channel.bulkCurrencyConversionAsync(Token, FromCurrency, ToCurrency, Amounts);
        }
        
        public TransactionResponse captureTransaction(ueSecurityToken Token, string RefNum, double Amount) {
            return base.Channel.captureTransaction(Token, RefNum, Amount);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> captureTransactionAsync(ueSecurityToken Token, string RefNum, double Amount) {
            return base.Channel.captureTransactionAsync(Token, RefNum, Amount);
        }
        
        public bool closeBatch(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.closeBatch(Token, BatchRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> closeBatchAsync(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.closeBatchAsync(Token, BatchRefNum);
        }
        
        public string convertTranToCust(ueSecurityToken Token, string RefNum, FieldValue[] UpdateData) {
            return base.Channel.convertTranToCust(Token, RefNum, UpdateData);
        }
        
        public System.Threading.Tasks.Task<string> convertTranToCustAsync(ueSecurityToken Token, string RefNum, FieldValue[] UpdateData) {
            return base.Channel.convertTranToCustAsync(Token, RefNum, UpdateData);
        }
        
        public string convertTranToPayMethod(ueSecurityToken Token, string RefNum, string CustNum, string MethodName, bool MakeDefault) {
            return base.Channel.convertTranToPayMethod(Token, RefNum, CustNum, MethodName, MakeDefault);
        }
        
        public System.Threading.Tasks.Task<string> convertTranToPayMethodAsync(ueSecurityToken Token, string RefNum, string CustNum, string MethodName, bool MakeDefault) {
            return base.Channel.convertTranToPayMethodAsync(Token, RefNum, CustNum, MethodName, MakeDefault);
        }
        
        public string copyCustomer(ueSecurityToken CopyFromToken, string CustNum, ueSecurityToken CopyToToken) {
            return base.Channel.copyCustomer(CopyFromToken, CustNum, CopyToToken);
        }
        
        public System.Threading.Tasks.Task<string> copyCustomerAsync(ueSecurityToken CopyFromToken, string CustNum, ueSecurityToken CopyToToken) {
            return base.Channel.copyCustomerAsync(CopyFromToken, CustNum, CopyToToken);
        }
        
        public BatchUploadStatus createBatchUpload(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates) {
            return base.Channel.createBatchUpload(Token, FileName, AutoStart, Format, Encoding, Fields, Data, OverrideDuplicates);
        }
        
        public System.Threading.Tasks.Task<BatchUploadStatus> createBatchUploadAsync(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates) {
            return base.Channel.createBatchUploadAsync(Token, FileName, AutoStart, Format, Encoding, Fields, Data, OverrideDuplicates);
        }
        
        public CurrencyConversion currencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount) {
            return base.Channel.currencyConversion(Token, FromCurrency, ToCurrency, Amount);
        }
        
        public System.Threading.Tasks.Task<CurrencyConversion> currencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount) {
            return base.Channel.currencyConversionAsync(Token, FromCurrency, ToCurrency, Amount);
        }
        
        public bool deleteCustomer(ueSecurityToken Token, string CustNum) {
            return base.Channel.deleteCustomer(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<bool> deleteCustomerAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.deleteCustomerAsync(Token, CustNum);
        }
        
        public bool deleteCustomerPaymentMethod(ueSecurityToken Token, string Custnum, string PaymentMethodID) {
            return base.Channel.deleteCustomerPaymentMethod(Token, Custnum, PaymentMethodID);
        }
        
        public System.Threading.Tasks.Task<bool> deleteCustomerPaymentMethodAsync(ueSecurityToken Token, string Custnum, string PaymentMethodID) {
            return base.Channel.deleteCustomerPaymentMethodAsync(Token, Custnum, PaymentMethodID);
        }
        
        public bool deleteProduct(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.deleteProduct(Token, ProductRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> deleteProductAsync(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.deleteProductAsync(Token, ProductRefNum);
        }
        
        public bool deleteProductCategory(ueSecurityToken Token, string ProductCategoryRefNum) {
            return base.Channel.deleteProductCategory(Token, ProductCategoryRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> deleteProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum) {
            return base.Channel.deleteProductCategoryAsync(Token, ProductCategoryRefNum);
        }
        
        public bool deleteReceipt(ueSecurityToken Token, string ReceiptRefNum) {
            return base.Channel.deleteReceipt(Token, ReceiptRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> deleteReceiptAsync(ueSecurityToken Token, string ReceiptRefNum) {
            return base.Channel.deleteReceiptAsync(Token, ReceiptRefNum);
        }
        
        public bool disableCustomer(ueSecurityToken Token, string CustNum) {
            return base.Channel.disableCustomer(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<bool> disableCustomerAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.disableCustomerAsync(Token, CustNum);
        }
        
        public bool emailTransactionReceipt(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string Email) {
            return base.Channel.emailTransactionReceipt(Token, RefNum, ReceiptRefNum, Email);
        }
        
        public System.Threading.Tasks.Task<bool> emailTransactionReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string Email) {
            return base.Channel.emailTransactionReceiptAsync(Token, RefNum, ReceiptRefNum, Email);
        }
        
        public bool emailTransactionReceiptByName(ueSecurityToken Token, string RefNum, string ReceiptName, string Email) {
            return base.Channel.emailTransactionReceiptByName(Token, RefNum, ReceiptName, Email);
        }
        
        public System.Threading.Tasks.Task<bool> emailTransactionReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string Email) {
            return base.Channel.emailTransactionReceiptByNameAsync(Token, RefNum, ReceiptName, Email);
        }
        
        public bool enableCustomer(ueSecurityToken Token, string CustNum) {
            return base.Channel.enableCustomer(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<bool> enableCustomerAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.enableCustomerAsync(Token, CustNum);
        }
        
        public AccountDetails getAccountDetails(ueSecurityToken Token) {
            return base.Channel.getAccountDetails(Token);
        }
        
        public System.Threading.Tasks.Task<AccountDetails> getAccountDetailsAsync(ueSecurityToken Token) {
            return base.Channel.getAccountDetailsAsync(Token);
        }
        
        public Bank[] getBankList(ueSecurityToken Token) {
            return base.Channel.getBankList(Token);
        }
        
        public System.Threading.Tasks.Task<Bank[]> getBankListAsync(ueSecurityToken Token) {
            return base.Channel.getBankListAsync(Token);
        }
        
        public BatchStatus getBatchStatus(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.getBatchStatus(Token, BatchRefNum);
        }
        
        public System.Threading.Tasks.Task<BatchStatus> getBatchStatusAsync(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.getBatchStatusAsync(Token, BatchRefNum);
        }
        
        public TransactionObject[] getBatchTransactions(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.getBatchTransactions(Token, BatchRefNum);
        }
        
        public System.Threading.Tasks.Task<TransactionObject[]> getBatchTransactionsAsync(ueSecurityToken Token, string BatchRefNum) {
            return base.Channel.getBatchTransactionsAsync(Token, BatchRefNum);
        }
        
        public BatchUploadStatus getBatchUploadStatus(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.getBatchUploadStatus(Token, UploadRefNum);
        }
        
        public System.Threading.Tasks.Task<BatchUploadStatus> getBatchUploadStatusAsync(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.getBatchUploadStatusAsync(Token, UploadRefNum);
        }
        
        public CheckTrace getCheckTrace(ueSecurityToken Token, string RefNum) {
            return base.Channel.getCheckTrace(Token, RefNum);
        }
        
        public System.Threading.Tasks.Task<CheckTrace> getCheckTraceAsync(ueSecurityToken Token, string RefNum) {
            return base.Channel.getCheckTraceAsync(Token, RefNum);
        }
        
        public CustomerObject getCustomer(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomer(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<CustomerObject> getCustomerAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomerAsync(Token, CustNum);
        }
        
        public TransactionSearchResult getCustomerHistory(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomerHistory(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<TransactionSearchResult> getCustomerHistoryAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomerHistoryAsync(Token, CustNum);
        }
        
        public PaymentMethod getCustomerPaymentMethod(ueSecurityToken Token, string CustNum, string MethodID) {
            return base.Channel.getCustomerPaymentMethod(Token, CustNum, MethodID);
        }
        
        public System.Threading.Tasks.Task<PaymentMethod> getCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID) {
            return base.Channel.getCustomerPaymentMethodAsync(Token, CustNum, MethodID);
        }
        
        public PaymentMethod[] getCustomerPaymentMethods(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomerPaymentMethods(Token, CustNum);
        }
        
        public System.Threading.Tasks.Task<PaymentMethod[]> getCustomerPaymentMethodsAsync(ueSecurityToken Token, string CustNum) {
            return base.Channel.getCustomerPaymentMethodsAsync(Token, CustNum);
        }
        
        public string getCustomerReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            return base.Channel.getCustomerReport(Token, Report, Options, Format);
        }
        
        public System.Threading.Tasks.Task<string> getCustomerReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            return base.Channel.getCustomerReportAsync(Token, Report, Options, Format);
        }
        
        public FieldValue[] getCustomFields(ueSecurityToken Token) {
            return base.Channel.getCustomFields(Token);
        }
        
        public System.Threading.Tasks.Task<FieldValue[]> getCustomFieldsAsync(ueSecurityToken Token) {
            return base.Channel.getCustomFieldsAsync(Token);
        }
        
        public Product getProduct(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.getProduct(Token, ProductRefNum);
        }
        
        public System.Threading.Tasks.Task<Product> getProductAsync(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.getProductAsync(Token, ProductRefNum);
        }
        
        public ProductCategory getProductCategory(ueSecurityToken Token, string ProductCategoryRefNum) {
            return base.Channel.getProductCategory(Token, ProductCategoryRefNum);
        }
        
        public System.Threading.Tasks.Task<ProductCategory> getProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum) {
            return base.Channel.getProductCategoryAsync(Token, ProductCategoryRefNum);
        }
        
        public ProductCategory[] getProductCategories(ueSecurityToken Token) {
            return base.Channel.getProductCategories(Token);
        }
        
        public System.Threading.Tasks.Task<ProductCategory[]> getProductCategoriesAsync(ueSecurityToken Token) {
            return base.Channel.getProductCategoriesAsync(Token);
        }
        
        public ProductInventory[] getProductInventory(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.getProductInventory(Token, ProductRefNum);
        }
        
        public System.Threading.Tasks.Task<ProductInventory[]> getProductInventoryAsync(ueSecurityToken Token, string ProductRefNum) {
            return base.Channel.getProductInventoryAsync(Token, ProductRefNum);
        }
        
        public ProductInventoryLocation getProductInventoryLocation(ueSecurityToken Token, string InventoryLocation) {
            return base.Channel.getProductInventoryLocation(Token, InventoryLocation);
        }
        
        public System.Threading.Tasks.Task<ProductInventoryLocation> getProductInventoryLocationAsync(ueSecurityToken Token, string InventoryLocation) {
            return base.Channel.getProductInventoryLocationAsync(Token, InventoryLocation);
        }
        
        public ProductInventoryLocation[] getProductInventoryLocations(ueSecurityToken Token) {
            return base.Channel.getProductInventoryLocations(Token);
        }
        
        public System.Threading.Tasks.Task<ProductInventoryLocation[]> getProductInventoryLocationsAsync(ueSecurityToken Token) {
            return base.Channel.getProductInventoryLocationsAsync(Token);
        }
        
        public Receipt getReceipt(ueSecurityToken Token, string ReceiptRefNum) {
            return base.Channel.getReceipt(Token, ReceiptRefNum);
        }
        
        public System.Threading.Tasks.Task<Receipt> getReceiptAsync(ueSecurityToken Token, string ReceiptRefNum) {
            return base.Channel.getReceiptAsync(Token, ReceiptRefNum);
        }
        
        public Receipt getReceiptByName(ueSecurityToken Token, string Name) {
            return base.Channel.getReceiptByName(Token, Name);
        }
        
        public System.Threading.Tasks.Task<Receipt> getReceiptByNameAsync(ueSecurityToken Token, string Name) {
            return base.Channel.getReceiptByNameAsync(Token, Name);
        }
        
        public Receipt[] getReceipts(ueSecurityToken Token, string Target) {
            return base.Channel.getReceipts(Token, Target);
        }
        
        public System.Threading.Tasks.Task<Receipt[]> getReceiptsAsync(ueSecurityToken Token, string Target) {
            return base.Channel.getReceiptsAsync(Token, Target);
        }
        
        public string getReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            return base.Channel.getReport(Token, Report, Options, Format);
        }
        
        public System.Threading.Tasks.Task<string> getReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            return base.Channel.getReportAsync(Token, Report, Options, Format);
        }
        
        public TransactionSession getSession(ueSecurityToken Token) {
            return base.Channel.getSession(Token);
        }
        
        public System.Threading.Tasks.Task<TransactionSession> getSessionAsync(ueSecurityToken Token) {
            return base.Channel.getSessionAsync(Token);
        }
        
        public CurrencyObject[] getSupportedCurrencies(ueSecurityToken Token) {
            return base.Channel.getSupportedCurrencies(Token);
        }
        
        public System.Threading.Tasks.Task<CurrencyObject[]> getSupportedCurrenciesAsync(ueSecurityToken Token) {
            return base.Channel.getSupportedCurrenciesAsync(Token);
        }
        
        public SyncLog[] getSyncLog(ueSecurityToken Token, string ObjectName, string FromPosition) {
            return base.Channel.getSyncLog(Token, ObjectName, FromPosition);
        }
        
        public System.Threading.Tasks.Task<SyncLog[]> getSyncLogAsync(ueSecurityToken Token, string ObjectName, string FromPosition) {
            return base.Channel.getSyncLogAsync(Token, ObjectName, FromPosition);
        }
        
        public string getSyncLogCurrentPosition(ueSecurityToken Token, string ObjectName) {
            return base.Channel.getSyncLogCurrentPosition(Token, ObjectName);
        }
        
        public System.Threading.Tasks.Task<string> getSyncLogCurrentPositionAsync(ueSecurityToken Token, string ObjectName) {
            return base.Channel.getSyncLogCurrentPositionAsync(Token, ObjectName);
        }
        
        public SystemInfo getSystemInfo(ueSecurityToken Token) {
            return base.Channel.getSystemInfo(Token);
        }
        
        public System.Threading.Tasks.Task<SystemInfo> getSystemInfoAsync(ueSecurityToken Token) {
            return base.Channel.getSystemInfoAsync(Token);
        }
        
        public TransactionObject getTransaction(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransaction(Token, RefNum);
        }
        
        public System.Threading.Tasks.Task<TransactionObject> getTransactionAsync(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransactionAsync(Token, RefNum);
        }
        
        public FieldValue[] getTransactionCustom(ueSecurityToken Token, string RefNum, string[] Fields) {
            return base.Channel.getTransactionCustom(Token, RefNum, Fields);
        }
        
        public System.Threading.Tasks.Task<FieldValue[]> getTransactionCustomAsync(ueSecurityToken Token, string RefNum, string[] Fields) {
            return base.Channel.getTransactionCustomAsync(Token, RefNum, Fields);
        }
        
        public TransactionProfile getTransactionProfile(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransactionProfile(Token, RefNum);
        }
        
        public System.Threading.Tasks.Task<TransactionProfile> getTransactionProfileAsync(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransactionProfileAsync(Token, RefNum);
        }
        
        public string getTransactionReport(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format) {
            return base.Channel.getTransactionReport(Token, StartDate, EndDate, Report, Format);
        }
        
        public System.Threading.Tasks.Task<string> getTransactionReportAsync(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format) {
            return base.Channel.getTransactionReportAsync(Token, StartDate, EndDate, Report, Format);
        }
        
        public TransactionResponse getTransactionStatus(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransactionStatus(Token, RefNum);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> getTransactionStatusAsync(ueSecurityToken Token, string RefNum) {
            return base.Channel.getTransactionStatusAsync(Token, RefNum);
        }
        
        public string moveCustomer(ueSecurityToken MoveFromToken, string CustNum, ueSecurityToken MoveToToken) {
            return base.Channel.moveCustomer(MoveFromToken, CustNum, MoveToToken);
        }
        
        public System.Threading.Tasks.Task<string> moveCustomerAsync(ueSecurityToken MoveFromToken, string CustNum, ueSecurityToken MoveToToken) {
            return base.Channel.moveCustomerAsync(MoveFromToken, CustNum, MoveToToken);
        }
        
        public CreditCardToken lookupCardToken(ueSecurityToken Token, string Lookup) {
            return base.Channel.lookupCardToken(Token, Lookup);
        }
        
        public System.Threading.Tasks.Task<CreditCardToken> lookupCardTokenAsync(ueSecurityToken Token, string Lookup) {
            return base.Channel.lookupCardTokenAsync(Token, Lookup);
        }
        
        public bool pauseBatchUpload(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.pauseBatchUpload(Token, UploadRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> pauseBatchUploadAsync(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.pauseBatchUploadAsync(Token, UploadRefNum);
        }
        
        public TransactionResponse postAuth(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.postAuth(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> postAuthAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.postAuthAsync(Token, Params);
        }
        
        public bool quickUpdateCustomer(ueSecurityToken Token, string CustNum, FieldValue[] UpdateData) {
            return base.Channel.quickUpdateCustomer(Token, CustNum, UpdateData);
        }
        
        public System.Threading.Tasks.Task<bool> quickUpdateCustomerAsync(ueSecurityToken Token, string CustNum, FieldValue[] UpdateData) {
            return base.Channel.quickUpdateCustomerAsync(Token, CustNum, UpdateData);
        }
        
        public bool quickUpdateProduct(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData) {
            return base.Channel.quickUpdateProduct(Token, ProductRefNum, UpdateData);
        }
        
        public System.Threading.Tasks.Task<bool> quickUpdateProductAsync(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData) {
            return base.Channel.quickUpdateProductAsync(Token, ProductRefNum, UpdateData);
        }
        
        public TransactionResponse refundTransaction(ueSecurityToken Token, string RefNum, double Amount) {
            return base.Channel.refundTransaction(Token, RefNum, Amount);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> refundTransactionAsync(ueSecurityToken Token, string RefNum, double Amount) {
            return base.Channel.refundTransactionAsync(Token, RefNum, Amount);
        }
        
        public string renderReceipt(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string ContentType) {
            return base.Channel.renderReceipt(Token, RefNum, ReceiptRefNum, ContentType);
        }
        
        public System.Threading.Tasks.Task<string> renderReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string ContentType) {
            return base.Channel.renderReceiptAsync(Token, RefNum, ReceiptRefNum, ContentType);
        }
        
        public string renderReceiptByName(ueSecurityToken Token, string RefNum, string ReceiptName, string ContentType) {
            return base.Channel.renderReceiptByName(Token, RefNum, ReceiptName, ContentType);
        }
        
        public System.Threading.Tasks.Task<string> renderReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string ContentType) {
            return base.Channel.renderReceiptByNameAsync(Token, RefNum, ReceiptName, ContentType);
        }
        
        public bool runBatchUpload(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.runBatchUpload(Token, UploadRefNum);
        }
        
        public System.Threading.Tasks.Task<bool> runBatchUploadAsync(ueSecurityToken Token, string UploadRefNum) {
            return base.Channel.runBatchUploadAsync(Token, UploadRefNum);
        }
        
        public TransactionResponse runCheckCredit(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCheckCredit(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runCheckCreditAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCheckCreditAsync(Token, Params);
        }
        
        public TransactionResponse runCredit(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCredit(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runCreditAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCreditAsync(Token, Params);
        }
        
        public TransactionResponse runCustomerTransaction(ueSecurityToken Token, string CustNum, string PaymentMethodID, CustomerTransactionRequest Parameters) {
            return base.Channel.runCustomerTransaction(Token, CustNum, PaymentMethodID, Parameters);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runCustomerTransactionAsync(ueSecurityToken Token, string CustNum, string PaymentMethodID, CustomerTransactionRequest Parameters) {
            return base.Channel.runCustomerTransactionAsync(Token, CustNum, PaymentMethodID, Parameters);
        }
        
        public TransactionResponse runQuickSale(ueSecurityToken Token, string RefNum, TransactionDetail Details, bool AuthOnly) {
            return base.Channel.runQuickSale(Token, RefNum, Details, AuthOnly);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runQuickSaleAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details, bool AuthOnly) {
            return base.Channel.runQuickSaleAsync(Token, RefNum, Details, AuthOnly);
        }
        
        public TransactionResponse runQuickCredit(ueSecurityToken Token, string RefNum, TransactionDetail Details) {
            return base.Channel.runQuickCredit(Token, RefNum, Details);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runQuickCreditAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details) {
            return base.Channel.runQuickCreditAsync(Token, RefNum, Details);
        }
        
        public TransactionResponse runAuthOnly(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runAuthOnly(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runAuthOnlyAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runAuthOnlyAsync(Token, Params);
        }
        
        public TransactionResponse runSale(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runSale(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runSaleAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runSaleAsync(Token, Params);
        }
        
        public TransactionResponse runCheckSale(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCheckSale(Token, Params);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runCheckSaleAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            return base.Channel.runCheckSaleAsync(Token, Params);
        }
        
        public TransactionResponse runTransaction(ueSecurityToken Token, TransactionRequestObject Parameters) {
            return base.Channel.runTransaction(Token, Parameters);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runTransactionAsync(ueSecurityToken Token, TransactionRequestObject Parameters) {
            return base.Channel.runTransactionAsync(Token, Parameters);
        }
        
        public TransactionResponse runTransactionAPI(ueSecurityToken Token, FieldValue[] Parameters) {
            return base.Channel.runTransactionAPI(Token, Parameters);
        }
        
        public System.Threading.Tasks.Task<TransactionResponse> runTransactionAPIAsync(ueSecurityToken Token, FieldValue[] Parameters) {
            return base.Channel.runTransactionAPIAsync(Token, Parameters);
        }
        
        public CreditCardToken saveCard(ueSecurityToken Token, CreditCardData CreditCardData) {
            return base.Channel.saveCard(Token, CreditCardData);
        }
        
        public System.Threading.Tasks.Task<CreditCardToken> saveCardAsync(ueSecurityToken Token, CreditCardData CreditCardData) {
            return base.Channel.saveCardAsync(Token, CreditCardData);
        }
        
        public CreditCardToken[] saveCards(ueSecurityToken Token, CreditCardData[] CreditCards) {
            return base.Channel.saveCards(Token, CreditCards);
        }
        
        public System.Threading.Tasks.Task<CreditCardToken[]> saveCardsAsync(ueSecurityToken Token, CreditCardData[] CreditCards) {
            return base.Channel.saveCardsAsync(Token, CreditCards);
        }
        
        public BatchSearchResult searchBatches(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchBatches(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<BatchSearchResult> searchBatchesAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchBatchesAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public BatchSearchResult searchBatchesCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchBatchesCount(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<BatchSearchResult> searchBatchesCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchBatchesCountAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public string searchCustomerID(ueSecurityToken Token, string CustID) {
            return base.Channel.searchCustomerID(Token, CustID);
        }
        
        public System.Threading.Tasks.Task<string> searchCustomerIDAsync(ueSecurityToken Token, string CustID) {
            return base.Channel.searchCustomerIDAsync(Token, CustID);
        }
        
        public CustomerSearchResult searchCustomers(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchCustomers(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<CustomerSearchResult> searchCustomersAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchCustomersAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public CustomerSearchResult searchCustomersCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchCustomersCount(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<CustomerSearchResult> searchCustomersCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchCustomersCountAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public ProductSearchResult searchProducts(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchProducts(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<ProductSearchResult> searchProductsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchProductsAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public ProductSearchResult searchProductsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchProductsCount(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<ProductSearchResult> searchProductsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchProductsCountAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public string searchProductsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchProductsCustom(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public System.Threading.Tasks.Task<string> searchProductsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchProductsCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public TransactionSearchResult searchTransactions(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchTransactions(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<TransactionSearchResult> searchTransactionsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchTransactionsAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public TransactionSearchResult searchTransactionsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchTransactionsCount(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public System.Threading.Tasks.Task<TransactionSearchResult> searchTransactionsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            return base.Channel.searchTransactionsCountAsync(Token, Search, MatchAll, Start, Limit, Sort);
        }
        
        public string searchTransactionsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchTransactionsCustom(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public System.Threading.Tasks.Task<string> searchTransactionsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchTransactionsCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public string searchCustomersCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchCustomersCustom(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public System.Threading.Tasks.Task<string> searchCustomersCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            return base.Channel.searchCustomersCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort);
        }
        
        public bool setDefaultPaymentMethod(ueSecurityToken Token, string CustNum, string MethodID) {
            return base.Channel.setDefaultPaymentMethod(Token, CustNum, MethodID);
        }
        
        public System.Threading.Tasks.Task<bool> setDefaultPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID) {
            return base.Channel.setDefaultPaymentMethodAsync(Token, CustNum, MethodID);
        }
        
        public bool updateCustomer(ueSecurityToken Token, string CustNum, CustomerObject CustomerData) {
            return base.Channel.updateCustomer(Token, CustNum, CustomerData);
        }
        
        public System.Threading.Tasks.Task<bool> updateCustomerAsync(ueSecurityToken Token, string CustNum, CustomerObject CustomerData) {
            return base.Channel.updateCustomerAsync(Token, CustNum, CustomerData);
        }
        
        public bool updateCustomerPaymentMethod(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify) {
            return base.Channel.updateCustomerPaymentMethod(Token, PaymentMethod, Verify);
        }
        
        public System.Threading.Tasks.Task<bool> updateCustomerPaymentMethodAsync(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify) {
            return base.Channel.updateCustomerPaymentMethodAsync(Token, PaymentMethod, Verify);
        }
        
        public bool updateProduct(ueSecurityToken Token, string ProductRefNum, Product Product) {
            return base.Channel.updateProduct(Token, ProductRefNum, Product);
        }
        
        public System.Threading.Tasks.Task<bool> updateProductAsync(ueSecurityToken Token, string ProductRefNum, Product Product) {
            return base.Channel.updateProductAsync(Token, ProductRefNum, Product);
        }
        
        public bool updateProductCategory(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory) {
            return base.Channel.updateProductCategory(Token, ProductCategoryRefNum, ProductCategory);
        }
        
        public System.Threading.Tasks.Task<bool> updateProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory) {
            return base.Channel.updateProductCategoryAsync(Token, ProductCategoryRefNum, ProductCategory);
        }
        
        public string updateReceipt(ueSecurityToken Token, string ReceiptRefNum, Receipt Receipt) {
            return base.Channel.updateReceipt(Token, ReceiptRefNum, Receipt);
        }
        
        public System.Threading.Tasks.Task<string> updateReceiptAsync(ueSecurityToken Token, string ReceiptRefNum, Receipt Receipt) {
            return base.Channel.updateReceiptAsync(Token, ReceiptRefNum, Receipt);
        }
        
        public bool uploadProductFile(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data) {
            return base.Channel.uploadProductFile(Token, ExistingProducts, DefaultCategory, DefaultWarehouse, Columns, Data);
        }
        
        public System.Threading.Tasks.Task<bool> uploadProductFileAsync(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data) {
            return base.Channel.uploadProductFileAsync(Token, ExistingProducts, DefaultCategory, DefaultWarehouse, Columns, Data);
        }
        
        public bool voidTransaction(ueSecurityToken Token, string RefNum) {
            return base.Channel.voidTransaction(Token, RefNum);
        }
        
        public System.Threading.Tasks.Task<bool> voidTransactionAsync(ueSecurityToken Token, string RefNum) {
            return base.Channel.voidTransactionAsync(Token, RefNum);
        }
        
        public bool overrideTransaction(ueSecurityToken Token, string RefNum, string Reason) {
            return base.Channel.overrideTransaction(Token, RefNum, Reason);
        }
        
        public System.Threading.Tasks.Task<bool> overrideTransactionAsync(ueSecurityToken Token, string RefNum, string Reason) {
            return base.Channel.overrideTransactionAsync(Token, RefNum, Reason);
        }
        
    }
}
