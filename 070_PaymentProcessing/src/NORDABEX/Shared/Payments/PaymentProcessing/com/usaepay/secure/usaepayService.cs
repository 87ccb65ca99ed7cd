namespace NORDABEX.Shared.Payments.PaymentProcessing.com.usaepay.secure {
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Diagnostics;
    using NORDABEX.Utilities.PCI.USAePay;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ueSoapServerBinding", Namespace="urn:usaepay")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SearchParam))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(SyncLog))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(LineItem))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Bank))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(CurrencyObject))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(PriceTier))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(ProductInventory))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(FieldValue))]
    public class usaepayService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback addCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback addCustomerPaymentMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback addProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback addProductCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback addProductInventoryLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback addReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback adjustInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback bulkCurrencyConversionOperationCompleted;
        
        private System.Threading.SendOrPostCallback captureTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback closeBatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback convertTranToCustOperationCompleted;
        
        private System.Threading.SendOrPostCallback convertTranToPayMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback copyCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback createBatchUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback currencyConversionOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteCustomerPaymentMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteProductCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback deleteReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback disableCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback emailTransactionReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback emailTransactionReceiptByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback enableCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getAccountDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBankListOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBatchStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBatchTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getBatchUploadStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCheckTraceOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomerHistoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomerPaymentMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomerPaymentMethodsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomerReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback getCustomFieldsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductCategoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductInventoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductInventoryLocationOperationCompleted;
        
        private System.Threading.SendOrPostCallback getProductInventoryLocationsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReceiptByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReceiptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSessionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSupportedCurrenciesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSyncLogOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSyncLogCurrentPositionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSystemInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionCustomOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionProfileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback moveCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback lookupCardTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback pauseBatchUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback postAuthOperationCompleted;
        
        private System.Threading.SendOrPostCallback quickUpdateCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback quickUpdateProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback refundTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback renderReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback renderReceiptByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback runBatchUploadOperationCompleted;
        
        private System.Threading.SendOrPostCallback runCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback runCheckCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback runCustomerTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback runQuickSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback runQuickCreditOperationCompleted;
        
        private System.Threading.SendOrPostCallback runAuthOnlyOperationCompleted;
        
        private System.Threading.SendOrPostCallback runSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback runCheckSaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback runTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback runTransactionAPIOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveCardOperationCompleted;
        
        private System.Threading.SendOrPostCallback saveCardsOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchBatchesOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchBatchesCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchCustomerIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchCustomersOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchCustomersCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchProductsOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchProductsCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchProductsCustomOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchTransactionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchTransactionsCountOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchTransactionsCustomOperationCompleted;
        
        private System.Threading.SendOrPostCallback searchCustomersCustomOperationCompleted;
        
        private System.Threading.SendOrPostCallback setDefaultPaymentMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateCustomerOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateCustomerPaymentMethodOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateProductOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateProductCategoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback updateReceiptOperationCompleted;
        
        private System.Threading.SendOrPostCallback uploadProductFileOperationCompleted;
        
        private System.Threading.SendOrPostCallback voidTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback overrideTransactionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public usaepayService() {
            this.Url = global::NORDABEX.Shared.Payments.PaymentProcessing.Properties.Settings.Default.NORDABEX_Shared_Payments_PaymentProcessing_com_usaepay_secure_usaepayService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event addCustomerCompletedEventHandler addCustomerCompleted;
        
        public event addCustomerPaymentMethodCompletedEventHandler addCustomerPaymentMethodCompleted;
        
        public event addProductCompletedEventHandler addProductCompleted;
        
        public event addProductCategoryCompletedEventHandler addProductCategoryCompleted;
        
        public event addProductInventoryLocationCompletedEventHandler addProductInventoryLocationCompleted;
        
        public event addReceiptCompletedEventHandler addReceiptCompleted;
        
        public event adjustInventoryCompletedEventHandler adjustInventoryCompleted;
        
        public event bulkCurrencyConversionCompletedEventHandler bulkCurrencyConversionCompleted;
        
        public event captureTransactionCompletedEventHandler captureTransactionCompleted;
        
        public event closeBatchCompletedEventHandler closeBatchCompleted;
        
        public event convertTranToCustCompletedEventHandler convertTranToCustCompleted;
        
        public event convertTranToPayMethodCompletedEventHandler convertTranToPayMethodCompleted;
        
        public event copyCustomerCompletedEventHandler copyCustomerCompleted;
        
        public event createBatchUploadCompletedEventHandler createBatchUploadCompleted;
        
        public event currencyConversionCompletedEventHandler currencyConversionCompleted;
        
        public event deleteCustomerCompletedEventHandler deleteCustomerCompleted;
        
        public event deleteCustomerPaymentMethodCompletedEventHandler deleteCustomerPaymentMethodCompleted;
        
        public event deleteProductCompletedEventHandler deleteProductCompleted;
        
        public event deleteProductCategoryCompletedEventHandler deleteProductCategoryCompleted;
        
        public event deleteReceiptCompletedEventHandler deleteReceiptCompleted;
        
        public event disableCustomerCompletedEventHandler disableCustomerCompleted;
        
        public event emailTransactionReceiptCompletedEventHandler emailTransactionReceiptCompleted;
        
        public event emailTransactionReceiptByNameCompletedEventHandler emailTransactionReceiptByNameCompleted;
        
        public event enableCustomerCompletedEventHandler enableCustomerCompleted;
        
        public event getAccountDetailsCompletedEventHandler getAccountDetailsCompleted;
        
        public event getBankListCompletedEventHandler getBankListCompleted;
        
        public event getBatchStatusCompletedEventHandler getBatchStatusCompleted;
        
        public event getBatchTransactionsCompletedEventHandler getBatchTransactionsCompleted;
        
        public event getBatchUploadStatusCompletedEventHandler getBatchUploadStatusCompleted;
        
        public event getCheckTraceCompletedEventHandler getCheckTraceCompleted;
        
        public event getCustomerCompletedEventHandler getCustomerCompleted;
        
        public event getCustomerHistoryCompletedEventHandler getCustomerHistoryCompleted;
        
        public event getCustomerPaymentMethodCompletedEventHandler getCustomerPaymentMethodCompleted;
        
        public event getCustomerPaymentMethodsCompletedEventHandler getCustomerPaymentMethodsCompleted;
        
        public event getCustomerReportCompletedEventHandler getCustomerReportCompleted;
        
        public event getCustomFieldsCompletedEventHandler getCustomFieldsCompleted;
        
        public event getProductCompletedEventHandler getProductCompleted;
        
        public event getProductCategoryCompletedEventHandler getProductCategoryCompleted;
        
        public event getProductCategoriesCompletedEventHandler getProductCategoriesCompleted;
        
        public event getProductInventoryCompletedEventHandler getProductInventoryCompleted;
        
        public event getProductInventoryLocationCompletedEventHandler getProductInventoryLocationCompleted;
        
        public event getProductInventoryLocationsCompletedEventHandler getProductInventoryLocationsCompleted;
        
        public event getReceiptCompletedEventHandler getReceiptCompleted;
        
        public event getReceiptByNameCompletedEventHandler getReceiptByNameCompleted;
        
        public event getReceiptsCompletedEventHandler getReceiptsCompleted;
        
        public event getReportCompletedEventHandler getReportCompleted;
        
        public event getSessionCompletedEventHandler getSessionCompleted;
        
        public event getSupportedCurrenciesCompletedEventHandler getSupportedCurrenciesCompleted;
        
        public event getSyncLogCompletedEventHandler getSyncLogCompleted;
        
        public event getSyncLogCurrentPositionCompletedEventHandler getSyncLogCurrentPositionCompleted;
        
        public event getSystemInfoCompletedEventHandler getSystemInfoCompleted;
        
        public event getTransactionCompletedEventHandler getTransactionCompleted;
        
        public event getTransactionCustomCompletedEventHandler getTransactionCustomCompleted;
        
        public event getTransactionProfileCompletedEventHandler getTransactionProfileCompleted;
        
        public event getTransactionReportCompletedEventHandler getTransactionReportCompleted;
        
        public event getTransactionStatusCompletedEventHandler getTransactionStatusCompleted;
        
        public event moveCustomerCompletedEventHandler moveCustomerCompleted;
        
        public event lookupCardTokenCompletedEventHandler lookupCardTokenCompleted;
        
        public event pauseBatchUploadCompletedEventHandler pauseBatchUploadCompleted;
        
        public event postAuthCompletedEventHandler postAuthCompleted;
        
        public event quickUpdateCustomerCompletedEventHandler quickUpdateCustomerCompleted;
        
        public event quickUpdateProductCompletedEventHandler quickUpdateProductCompleted;
        
        public event refundTransactionCompletedEventHandler refundTransactionCompleted;
        
        public event renderReceiptCompletedEventHandler renderReceiptCompleted;
        
        public event renderReceiptByNameCompletedEventHandler renderReceiptByNameCompleted;
        
        public event runBatchUploadCompletedEventHandler runBatchUploadCompleted;
        
        public event runCreditCompletedEventHandler runCreditCompleted;
        
        public event runCheckCreditCompletedEventHandler runCheckCreditCompleted;
        
        public event runCustomerTransactionCompletedEventHandler runCustomerTransactionCompleted;
        
        public event runQuickSaleCompletedEventHandler runQuickSaleCompleted;
        
        public event runQuickCreditCompletedEventHandler runQuickCreditCompleted;
        
        public event runAuthOnlyCompletedEventHandler runAuthOnlyCompleted;
        
        public event runSaleCompletedEventHandler runSaleCompleted;
        
        public event runCheckSaleCompletedEventHandler runCheckSaleCompleted;
        
        public event runTransactionCompletedEventHandler runTransactionCompleted;
        
        public event runTransactionAPICompletedEventHandler runTransactionAPICompleted;
        
        public event saveCardCompletedEventHandler saveCardCompleted;
        
        public event saveCardsCompletedEventHandler saveCardsCompleted;
        
        public event searchBatchesCompletedEventHandler searchBatchesCompleted;
        
        public event searchBatchesCountCompletedEventHandler searchBatchesCountCompleted;
        
        public event searchCustomerIDCompletedEventHandler searchCustomerIDCompleted;
        
        public event searchCustomersCompletedEventHandler searchCustomersCompleted;
        
        public event searchCustomersCountCompletedEventHandler searchCustomersCountCompleted;
        
        public event searchProductsCompletedEventHandler searchProductsCompleted;
        
        public event searchProductsCountCompletedEventHandler searchProductsCountCompleted;
        
        public event searchProductsCustomCompletedEventHandler searchProductsCustomCompleted;
        
        public event searchTransactionsCompletedEventHandler searchTransactionsCompleted;
        
        public event searchTransactionsCountCompletedEventHandler searchTransactionsCountCompleted;
        
        public event searchTransactionsCustomCompletedEventHandler searchTransactionsCustomCompleted;
        
        public event searchCustomersCustomCompletedEventHandler searchCustomersCustomCompleted;
        
        public event setDefaultPaymentMethodCompletedEventHandler setDefaultPaymentMethodCompleted;
        
        public event updateCustomerCompletedEventHandler updateCustomerCompleted;
        
        public event updateCustomerPaymentMethodCompletedEventHandler updateCustomerPaymentMethodCompleted;
        
        public event updateProductCompletedEventHandler updateProductCompleted;
        
        public event updateProductCategoryCompletedEventHandler updateProductCategoryCompleted;
        
        public event updateReceiptCompletedEventHandler updateReceiptCompleted;
        
        public event uploadProductFileCompletedEventHandler uploadProductFileCompleted;
        
        public event voidTransactionCompletedEventHandler voidTransactionCompleted;
        
        public event overrideTransactionCompletedEventHandler overrideTransactionCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("addCustomerReturn", DataType="integer")]
        public string addCustomer(ueSecurityToken Token, CustomerObject CustomerData) {
            object[] results = this.Invoke("addCustomer", new object[] {
                        Token,
                        CustomerData});
            return ((string)(results[0]));
        }
        
        public void addCustomerAsync(ueSecurityToken Token, CustomerObject CustomerData) {
            this.addCustomerAsync(Token, CustomerData, null);
        }
        
        public void addCustomerAsync(ueSecurityToken Token, CustomerObject CustomerData, object userState) {
            if ((this.addCustomerOperationCompleted == null)) {
                this.addCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddCustomerOperationCompleted);
            }
            this.InvokeAsync("addCustomer", new object[] {
                        Token,
                        CustomerData}, this.addCustomerOperationCompleted, userState);
        }
        
        private void OnaddCustomerOperationCompleted(object arg) {
            if ((this.addCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addCustomerCompleted(this, new addCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("addCustomerPaymentMethodReturn", DataType="integer")]
        public string addCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify) {
            object[] results = this.Invoke("addCustomerPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        PaymentMethod,
                        MakeDefault,
                        Verify});
            return ((string)(results[0]));
        }
        
        public void addCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify) {
            this.addCustomerPaymentMethodAsync(Token, CustNum, PaymentMethod, MakeDefault, Verify, null);
        }
        
        public void addCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, PaymentMethod PaymentMethod, bool MakeDefault, bool Verify, object userState) {
            if ((this.addCustomerPaymentMethodOperationCompleted == null)) {
                this.addCustomerPaymentMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddCustomerPaymentMethodOperationCompleted);
            }
            this.InvokeAsync("addCustomerPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        PaymentMethod,
                        MakeDefault,
                        Verify}, this.addCustomerPaymentMethodOperationCompleted, userState);
        }
        
        private void OnaddCustomerPaymentMethodOperationCompleted(object arg) {
            if ((this.addCustomerPaymentMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addCustomerPaymentMethodCompleted(this, new addCustomerPaymentMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("ProductRefNum")]
        public string addProduct(ueSecurityToken Token, Product Product) {
            object[] results = this.Invoke("addProduct", new object[] {
                        Token,
                        Product});
            return ((string)(results[0]));
        }
        
        public void addProductAsync(ueSecurityToken Token, Product Product) {
            this.addProductAsync(Token, Product, null);
        }
        
        public void addProductAsync(ueSecurityToken Token, Product Product, object userState) {
            if ((this.addProductOperationCompleted == null)) {
                this.addProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductOperationCompleted);
            }
            this.InvokeAsync("addProduct", new object[] {
                        Token,
                        Product}, this.addProductOperationCompleted, userState);
        }
        
        private void OnaddProductOperationCompleted(object arg) {
            if ((this.addProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addProductCompleted(this, new addProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("ProductCategoryRefNum")]
        public string addProductCategory(ueSecurityToken Token, ProductCategory ProductCategory) {
            object[] results = this.Invoke("addProductCategory", new object[] {
                        Token,
                        ProductCategory});
            return ((string)(results[0]));
        }
        
        public void addProductCategoryAsync(ueSecurityToken Token, ProductCategory ProductCategory) {
            this.addProductCategoryAsync(Token, ProductCategory, null);
        }
        
        public void addProductCategoryAsync(ueSecurityToken Token, ProductCategory ProductCategory, object userState) {
            if ((this.addProductCategoryOperationCompleted == null)) {
                this.addProductCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductCategoryOperationCompleted);
            }
            this.InvokeAsync("addProductCategory", new object[] {
                        Token,
                        ProductCategory}, this.addProductCategoryOperationCompleted, userState);
        }
        
        private void OnaddProductCategoryOperationCompleted(object arg) {
            if ((this.addProductCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addProductCategoryCompleted(this, new addProductCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("InventoryLocation")]
        public string addProductInventoryLocation(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation) {
            object[] results = this.Invoke("addProductInventoryLocation", new object[] {
                        Token,
                        ProductInventoryLocation});
            return ((string)(results[0]));
        }
        
        public void addProductInventoryLocationAsync(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation) {
            this.addProductInventoryLocationAsync(Token, ProductInventoryLocation, null);
        }
        
        public void addProductInventoryLocationAsync(ueSecurityToken Token, ProductInventoryLocation ProductInventoryLocation, object userState) {
            if ((this.addProductInventoryLocationOperationCompleted == null)) {
                this.addProductInventoryLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddProductInventoryLocationOperationCompleted);
            }
            this.InvokeAsync("addProductInventoryLocation", new object[] {
                        Token,
                        ProductInventoryLocation}, this.addProductInventoryLocationOperationCompleted, userState);
        }
        
        private void OnaddProductInventoryLocationOperationCompleted(object arg) {
            if ((this.addProductInventoryLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addProductInventoryLocationCompleted(this, new addProductInventoryLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("addReceiptResponseReturn", DataType="integer")]
        public string addReceipt(ueSecurityToken Token, Receipt Receipt) {
            object[] results = this.Invoke("addReceipt", new object[] {
                        Token,
                        Receipt});
            return ((string)(results[0]));
        }
        
        public void addReceiptAsync(ueSecurityToken Token, Receipt Receipt) {
            this.addReceiptAsync(Token, Receipt, null);
        }
        
        public void addReceiptAsync(ueSecurityToken Token, Receipt Receipt, object userState) {
            if ((this.addReceiptOperationCompleted == null)) {
                this.addReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddReceiptOperationCompleted);
            }
            this.InvokeAsync("addReceipt", new object[] {
                        Token,
                        Receipt}, this.addReceiptOperationCompleted, userState);
        }
        
        private void OnaddReceiptOperationCompleted(object arg) {
            if ((this.addReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addReceiptCompleted(this, new addReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("adjustInventoryReturn")]
        public ProductInventory[] adjustInventory(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory) {
            object[] results = this.Invoke("adjustInventory", new object[] {
                        Token,
                        ProductRefNum,
                        Inventory});
            return ((ProductInventory[])(results[0]));
        }
        
        public void adjustInventoryAsync(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory) {
            this.adjustInventoryAsync(Token, ProductRefNum, Inventory, null);
        }
        
        public void adjustInventoryAsync(ueSecurityToken Token, string ProductRefNum, ProductInventory[] Inventory, object userState) {
            if ((this.adjustInventoryOperationCompleted == null)) {
                this.adjustInventoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnadjustInventoryOperationCompleted);
            }
            this.InvokeAsync("adjustInventory", new object[] {
                        Token,
                        ProductRefNum,
                        Inventory}, this.adjustInventoryOperationCompleted, userState);
        }
        
        private void OnadjustInventoryOperationCompleted(object arg) {
            if ((this.adjustInventoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.adjustInventoryCompleted(this, new adjustInventoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("bulkCurrencyConversionReturn")]
        public CurrencyConversion[] bulkCurrencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts) {
            object[] results = this.Invoke("bulkCurrencyConversion", new object[] {
                        Token,
                        FromCurrency,
                        ToCurrency,
                        Amounts});
            return ((CurrencyConversion[])(results[0]));
        }
        
        public void bulkCurrencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts) {
            this.bulkCurrencyConversionAsync(Token, FromCurrency, ToCurrency, Amounts, null);
        }
        
        public void bulkCurrencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double[] Amounts, object userState) {
            if ((this.bulkCurrencyConversionOperationCompleted == null)) {
                this.bulkCurrencyConversionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnbulkCurrencyConversionOperationCompleted);
            }
            this.InvokeAsync("bulkCurrencyConversion", new object[] {
                        Token,
                        FromCurrency,
                        ToCurrency,
                        Amounts}, this.bulkCurrencyConversionOperationCompleted, userState);
        }
        
        private void OnbulkCurrencyConversionOperationCompleted(object arg) {
            if ((this.bulkCurrencyConversionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.bulkCurrencyConversionCompleted(this, new bulkCurrencyConversionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("captureTransactionReturn")]
        public TransactionResponse captureTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount) {
            object[] results = this.Invoke("captureTransaction", new object[] {
                        Token,
                        RefNum,
                        Amount});
            return ((TransactionResponse)(results[0]));
        }
        
        public void captureTransactionAsync(ueSecurityToken Token, string RefNum, double Amount) {
            this.captureTransactionAsync(Token, RefNum, Amount, null);
        }
        
        public void captureTransactionAsync(ueSecurityToken Token, string RefNum, double Amount, object userState) {
            if ((this.captureTransactionOperationCompleted == null)) {
                this.captureTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncaptureTransactionOperationCompleted);
            }
            this.InvokeAsync("captureTransaction", new object[] {
                        Token,
                        RefNum,
                        Amount}, this.captureTransactionOperationCompleted, userState);
        }
        
        private void OncaptureTransactionOperationCompleted(object arg) {
            if ((this.captureTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.captureTransactionCompleted(this, new captureTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("closeBatchReturn")]
        public bool closeBatch(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum) {
            object[] results = this.Invoke("closeBatch", new object[] {
                        Token,
                        BatchRefNum});
            return ((bool)(results[0]));
        }
        
        public void closeBatchAsync(ueSecurityToken Token, string BatchRefNum) {
            this.closeBatchAsync(Token, BatchRefNum, null);
        }
        
        public void closeBatchAsync(ueSecurityToken Token, string BatchRefNum, object userState) {
            if ((this.closeBatchOperationCompleted == null)) {
                this.closeBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OncloseBatchOperationCompleted);
            }
            this.InvokeAsync("closeBatch", new object[] {
                        Token,
                        BatchRefNum}, this.closeBatchOperationCompleted, userState);
        }
        
        private void OncloseBatchOperationCompleted(object arg) {
            if ((this.closeBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.closeBatchCompleted(this, new closeBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("convertTranToCustReturn", DataType="integer")]
        public string convertTranToCust(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, FieldValue[] UpdateData) {
            object[] results = this.Invoke("convertTranToCust", new object[] {
                        Token,
                        RefNum,
                        UpdateData});
            return ((string)(results[0]));
        }
        
        public void convertTranToCustAsync(ueSecurityToken Token, string RefNum, FieldValue[] UpdateData) {
            this.convertTranToCustAsync(Token, RefNum, UpdateData, null);
        }
        
        public void convertTranToCustAsync(ueSecurityToken Token, string RefNum, FieldValue[] UpdateData, object userState) {
            if ((this.convertTranToCustOperationCompleted == null)) {
                this.convertTranToCustOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconvertTranToCustOperationCompleted);
            }
            this.InvokeAsync("convertTranToCust", new object[] {
                        Token,
                        RefNum,
                        UpdateData}, this.convertTranToCustOperationCompleted, userState);
        }
        
        private void OnconvertTranToCustOperationCompleted(object arg) {
            if ((this.convertTranToCustCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.convertTranToCustCompleted(this, new convertTranToCustCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("convertTranToPayMethodReturn", DataType="integer")]
        public string convertTranToPayMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, string MethodName, bool MakeDefault) {
            object[] results = this.Invoke("convertTranToPayMethod", new object[] {
                        Token,
                        RefNum,
                        CustNum,
                        MethodName,
                        MakeDefault});
            return ((string)(results[0]));
        }
        
        public void convertTranToPayMethodAsync(ueSecurityToken Token, string RefNum, string CustNum, string MethodName, bool MakeDefault) {
            this.convertTranToPayMethodAsync(Token, RefNum, CustNum, MethodName, MakeDefault, null);
        }
        
        public void convertTranToPayMethodAsync(ueSecurityToken Token, string RefNum, string CustNum, string MethodName, bool MakeDefault, object userState) {
            if ((this.convertTranToPayMethodOperationCompleted == null)) {
                this.convertTranToPayMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconvertTranToPayMethodOperationCompleted);
            }
            this.InvokeAsync("convertTranToPayMethod", new object[] {
                        Token,
                        RefNum,
                        CustNum,
                        MethodName,
                        MakeDefault}, this.convertTranToPayMethodOperationCompleted, userState);
        }
        
        private void OnconvertTranToPayMethodOperationCompleted(object arg) {
            if ((this.convertTranToPayMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.convertTranToPayMethodCompleted(this, new convertTranToPayMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("copyCustomerReturn", DataType="integer")]
        public string copyCustomer(ueSecurityToken CopyFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken CopyToToken) {
            object[] results = this.Invoke("copyCustomer", new object[] {
                        CopyFromToken,
                        CustNum,
                        CopyToToken});
            return ((string)(results[0]));
        }
        
        public void copyCustomerAsync(ueSecurityToken CopyFromToken, string CustNum, ueSecurityToken CopyToToken) {
            this.copyCustomerAsync(CopyFromToken, CustNum, CopyToToken, null);
        }
        
        public void copyCustomerAsync(ueSecurityToken CopyFromToken, string CustNum, ueSecurityToken CopyToToken, object userState) {
            if ((this.copyCustomerOperationCompleted == null)) {
                this.copyCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OncopyCustomerOperationCompleted);
            }
            this.InvokeAsync("copyCustomer", new object[] {
                        CopyFromToken,
                        CustNum,
                        CopyToToken}, this.copyCustomerOperationCompleted, userState);
        }
        
        private void OncopyCustomerOperationCompleted(object arg) {
            if ((this.copyCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.copyCustomerCompleted(this, new copyCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("createBatchUploadReturn")]
        public BatchUploadStatus createBatchUpload(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates) {
            object[] results = this.Invoke("createBatchUpload", new object[] {
                        Token,
                        FileName,
                        AutoStart,
                        Format,
                        Encoding,
                        Fields,
                        Data,
                        OverrideDuplicates});
            return ((BatchUploadStatus)(results[0]));
        }
        
        public void createBatchUploadAsync(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates) {
            this.createBatchUploadAsync(Token, FileName, AutoStart, Format, Encoding, Fields, Data, OverrideDuplicates, null);
        }
        
        public void createBatchUploadAsync(ueSecurityToken Token, string FileName, bool AutoStart, string Format, string Encoding, string[] Fields, string Data, bool OverrideDuplicates, object userState) {
            if ((this.createBatchUploadOperationCompleted == null)) {
                this.createBatchUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateBatchUploadOperationCompleted);
            }
            this.InvokeAsync("createBatchUpload", new object[] {
                        Token,
                        FileName,
                        AutoStart,
                        Format,
                        Encoding,
                        Fields,
                        Data,
                        OverrideDuplicates}, this.createBatchUploadOperationCompleted, userState);
        }
        
        private void OncreateBatchUploadOperationCompleted(object arg) {
            if ((this.createBatchUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createBatchUploadCompleted(this, new createBatchUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("currencyConversionReturn")]
        public CurrencyConversion currencyConversion(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount) {
            object[] results = this.Invoke("currencyConversion", new object[] {
                        Token,
                        FromCurrency,
                        ToCurrency,
                        Amount});
            return ((CurrencyConversion)(results[0]));
        }
        
        public void currencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount) {
            this.currencyConversionAsync(Token, FromCurrency, ToCurrency, Amount, null);
        }
        
        public void currencyConversionAsync(ueSecurityToken Token, string FromCurrency, string ToCurrency, double Amount, object userState) {
            if ((this.currencyConversionOperationCompleted == null)) {
                this.currencyConversionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncurrencyConversionOperationCompleted);
            }
            this.InvokeAsync("currencyConversion", new object[] {
                        Token,
                        FromCurrency,
                        ToCurrency,
                        Amount}, this.currencyConversionOperationCompleted, userState);
        }
        
        private void OncurrencyConversionOperationCompleted(object arg) {
            if ((this.currencyConversionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.currencyConversionCompleted(this, new currencyConversionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteCustomerReturn")]
        public bool deleteCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("deleteCustomer", new object[] {
                        Token,
                        CustNum});
            return ((bool)(results[0]));
        }
        
        public void deleteCustomerAsync(ueSecurityToken Token, string CustNum) {
            this.deleteCustomerAsync(Token, CustNum, null);
        }
        
        public void deleteCustomerAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.deleteCustomerOperationCompleted == null)) {
                this.deleteCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteCustomerOperationCompleted);
            }
            this.InvokeAsync("deleteCustomer", new object[] {
                        Token,
                        CustNum}, this.deleteCustomerOperationCompleted, userState);
        }
        
        private void OndeleteCustomerOperationCompleted(object arg) {
            if ((this.deleteCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteCustomerCompleted(this, new deleteCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteCustomerPaymentMethodReturn")]
        public bool deleteCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Custnum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID) {
            object[] results = this.Invoke("deleteCustomerPaymentMethod", new object[] {
                        Token,
                        Custnum,
                        PaymentMethodID});
            return ((bool)(results[0]));
        }
        
        public void deleteCustomerPaymentMethodAsync(ueSecurityToken Token, string Custnum, string PaymentMethodID) {
            this.deleteCustomerPaymentMethodAsync(Token, Custnum, PaymentMethodID, null);
        }
        
        public void deleteCustomerPaymentMethodAsync(ueSecurityToken Token, string Custnum, string PaymentMethodID, object userState) {
            if ((this.deleteCustomerPaymentMethodOperationCompleted == null)) {
                this.deleteCustomerPaymentMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteCustomerPaymentMethodOperationCompleted);
            }
            this.InvokeAsync("deleteCustomerPaymentMethod", new object[] {
                        Token,
                        Custnum,
                        PaymentMethodID}, this.deleteCustomerPaymentMethodOperationCompleted, userState);
        }
        
        private void OndeleteCustomerPaymentMethodOperationCompleted(object arg) {
            if ((this.deleteCustomerPaymentMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteCustomerPaymentMethodCompleted(this, new deleteCustomerPaymentMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteProductReturn")]
        public bool deleteProduct(ueSecurityToken Token, string ProductRefNum) {
            object[] results = this.Invoke("deleteProduct", new object[] {
                        Token,
                        ProductRefNum});
            return ((bool)(results[0]));
        }
        
        public void deleteProductAsync(ueSecurityToken Token, string ProductRefNum) {
            this.deleteProductAsync(Token, ProductRefNum, null);
        }
        
        public void deleteProductAsync(ueSecurityToken Token, string ProductRefNum, object userState) {
            if ((this.deleteProductOperationCompleted == null)) {
                this.deleteProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteProductOperationCompleted);
            }
            this.InvokeAsync("deleteProduct", new object[] {
                        Token,
                        ProductRefNum}, this.deleteProductOperationCompleted, userState);
        }
        
        private void OndeleteProductOperationCompleted(object arg) {
            if ((this.deleteProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteProductCompleted(this, new deleteProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteProductCategoryReturn")]
        public bool deleteProductCategory(ueSecurityToken Token, string ProductCategoryRefNum) {
            object[] results = this.Invoke("deleteProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum});
            return ((bool)(results[0]));
        }
        
        public void deleteProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum) {
            this.deleteProductCategoryAsync(Token, ProductCategoryRefNum, null);
        }
        
        public void deleteProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, object userState) {
            if ((this.deleteProductCategoryOperationCompleted == null)) {
                this.deleteProductCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteProductCategoryOperationCompleted);
            }
            this.InvokeAsync("deleteProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum}, this.deleteProductCategoryOperationCompleted, userState);
        }
        
        private void OndeleteProductCategoryOperationCompleted(object arg) {
            if ((this.deleteProductCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteProductCategoryCompleted(this, new deleteProductCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("deleteReceiptReturn")]
        public bool deleteReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum) {
            object[] results = this.Invoke("deleteReceipt", new object[] {
                        Token,
                        ReceiptRefNum});
            return ((bool)(results[0]));
        }
        
        public void deleteReceiptAsync(ueSecurityToken Token, string ReceiptRefNum) {
            this.deleteReceiptAsync(Token, ReceiptRefNum, null);
        }
        
        public void deleteReceiptAsync(ueSecurityToken Token, string ReceiptRefNum, object userState) {
            if ((this.deleteReceiptOperationCompleted == null)) {
                this.deleteReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OndeleteReceiptOperationCompleted);
            }
            this.InvokeAsync("deleteReceipt", new object[] {
                        Token,
                        ReceiptRefNum}, this.deleteReceiptOperationCompleted, userState);
        }
        
        private void OndeleteReceiptOperationCompleted(object arg) {
            if ((this.deleteReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteReceiptCompleted(this, new deleteReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("disableCustomerReturn")]
        public bool disableCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("disableCustomer", new object[] {
                        Token,
                        CustNum});
            return ((bool)(results[0]));
        }
        
        public void disableCustomerAsync(ueSecurityToken Token, string CustNum) {
            this.disableCustomerAsync(Token, CustNum, null);
        }
        
        public void disableCustomerAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.disableCustomerOperationCompleted == null)) {
                this.disableCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OndisableCustomerOperationCompleted);
            }
            this.InvokeAsync("disableCustomer", new object[] {
                        Token,
                        CustNum}, this.disableCustomerOperationCompleted, userState);
        }
        
        private void OndisableCustomerOperationCompleted(object arg) {
            if ((this.disableCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.disableCustomerCompleted(this, new disableCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("emailTransactionReceiptReturn")]
        public bool emailTransactionReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string Email) {
            object[] results = this.Invoke("emailTransactionReceipt", new object[] {
                        Token,
                        RefNum,
                        ReceiptRefNum,
                        Email});
            return ((bool)(results[0]));
        }
        
        public void emailTransactionReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string Email) {
            this.emailTransactionReceiptAsync(Token, RefNum, ReceiptRefNum, Email, null);
        }
        
        public void emailTransactionReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string Email, object userState) {
            if ((this.emailTransactionReceiptOperationCompleted == null)) {
                this.emailTransactionReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnemailTransactionReceiptOperationCompleted);
            }
            this.InvokeAsync("emailTransactionReceipt", new object[] {
                        Token,
                        RefNum,
                        ReceiptRefNum,
                        Email}, this.emailTransactionReceiptOperationCompleted, userState);
        }
        
        private void OnemailTransactionReceiptOperationCompleted(object arg) {
            if ((this.emailTransactionReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.emailTransactionReceiptCompleted(this, new emailTransactionReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("emailTransactionReceiptByNameReturn")]
        public bool emailTransactionReceiptByName(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string Email) {
            object[] results = this.Invoke("emailTransactionReceiptByName", new object[] {
                        Token,
                        RefNum,
                        ReceiptName,
                        Email});
            return ((bool)(results[0]));
        }
        
        public void emailTransactionReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string Email) {
            this.emailTransactionReceiptByNameAsync(Token, RefNum, ReceiptName, Email, null);
        }
        
        public void emailTransactionReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string Email, object userState) {
            if ((this.emailTransactionReceiptByNameOperationCompleted == null)) {
                this.emailTransactionReceiptByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnemailTransactionReceiptByNameOperationCompleted);
            }
            this.InvokeAsync("emailTransactionReceiptByName", new object[] {
                        Token,
                        RefNum,
                        ReceiptName,
                        Email}, this.emailTransactionReceiptByNameOperationCompleted, userState);
        }
        
        private void OnemailTransactionReceiptByNameOperationCompleted(object arg) {
            if ((this.emailTransactionReceiptByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.emailTransactionReceiptByNameCompleted(this, new emailTransactionReceiptByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("enableCustomerReturn")]
        public bool enableCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("enableCustomer", new object[] {
                        Token,
                        CustNum});
            return ((bool)(results[0]));
        }
        
        public void enableCustomerAsync(ueSecurityToken Token, string CustNum) {
            this.enableCustomerAsync(Token, CustNum, null);
        }
        
        public void enableCustomerAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.enableCustomerOperationCompleted == null)) {
                this.enableCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnenableCustomerOperationCompleted);
            }
            this.InvokeAsync("enableCustomer", new object[] {
                        Token,
                        CustNum}, this.enableCustomerOperationCompleted, userState);
        }
        
        private void OnenableCustomerOperationCompleted(object arg) {
            if ((this.enableCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.enableCustomerCompleted(this, new enableCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getAccountDetailsReturn")]
        public AccountDetails getAccountDetails(ueSecurityToken Token) {
            object[] results = this.Invoke("getAccountDetails", new object[] {
                        Token});
            return ((AccountDetails)(results[0]));
        }
        
        public void getAccountDetailsAsync(ueSecurityToken Token) {
            this.getAccountDetailsAsync(Token, null);
        }
        
        public void getAccountDetailsAsync(ueSecurityToken Token, object userState) {
            if ((this.getAccountDetailsOperationCompleted == null)) {
                this.getAccountDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetAccountDetailsOperationCompleted);
            }
            this.InvokeAsync("getAccountDetails", new object[] {
                        Token}, this.getAccountDetailsOperationCompleted, userState);
        }
        
        private void OngetAccountDetailsOperationCompleted(object arg) {
            if ((this.getAccountDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getAccountDetailsCompleted(this, new getAccountDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBankListDetailsReturn")]
        public Bank[] getBankList(ueSecurityToken Token) {
            object[] results = this.Invoke("getBankList", new object[] {
                        Token});
            return ((Bank[])(results[0]));
        }
        
        public void getBankListAsync(ueSecurityToken Token) {
            this.getBankListAsync(Token, null);
        }
        
        public void getBankListAsync(ueSecurityToken Token, object userState) {
            if ((this.getBankListOperationCompleted == null)) {
                this.getBankListOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBankListOperationCompleted);
            }
            this.InvokeAsync("getBankList", new object[] {
                        Token}, this.getBankListOperationCompleted, userState);
        }
        
        private void OngetBankListOperationCompleted(object arg) {
            if ((this.getBankListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBankListCompleted(this, new getBankListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBatchStatusReturn")]
        public BatchStatus getBatchStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum) {
            object[] results = this.Invoke("getBatchStatus", new object[] {
                        Token,
                        BatchRefNum});
            return ((BatchStatus)(results[0]));
        }
        
        public void getBatchStatusAsync(ueSecurityToken Token, string BatchRefNum) {
            this.getBatchStatusAsync(Token, BatchRefNum, null);
        }
        
        public void getBatchStatusAsync(ueSecurityToken Token, string BatchRefNum, object userState) {
            if ((this.getBatchStatusOperationCompleted == null)) {
                this.getBatchStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBatchStatusOperationCompleted);
            }
            this.InvokeAsync("getBatchStatus", new object[] {
                        Token,
                        BatchRefNum}, this.getBatchStatusOperationCompleted, userState);
        }
        
        private void OngetBatchStatusOperationCompleted(object arg) {
            if ((this.getBatchStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBatchStatusCompleted(this, new getBatchStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBatchTransactionsReturn")]
        public TransactionObject[] getBatchTransactions(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string BatchRefNum) {
            object[] results = this.Invoke("getBatchTransactions", new object[] {
                        Token,
                        BatchRefNum});
            return ((TransactionObject[])(results[0]));
        }
        
        public void getBatchTransactionsAsync(ueSecurityToken Token, string BatchRefNum) {
            this.getBatchTransactionsAsync(Token, BatchRefNum, null);
        }
        
        public void getBatchTransactionsAsync(ueSecurityToken Token, string BatchRefNum, object userState) {
            if ((this.getBatchTransactionsOperationCompleted == null)) {
                this.getBatchTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBatchTransactionsOperationCompleted);
            }
            this.InvokeAsync("getBatchTransactions", new object[] {
                        Token,
                        BatchRefNum}, this.getBatchTransactionsOperationCompleted, userState);
        }
        
        private void OngetBatchTransactionsOperationCompleted(object arg) {
            if ((this.getBatchTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBatchTransactionsCompleted(this, new getBatchTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getBatchUploadStatusReturn")]
        public BatchUploadStatus getBatchUploadStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum) {
            object[] results = this.Invoke("getBatchUploadStatus", new object[] {
                        Token,
                        UploadRefNum});
            return ((BatchUploadStatus)(results[0]));
        }
        
        public void getBatchUploadStatusAsync(ueSecurityToken Token, string UploadRefNum) {
            this.getBatchUploadStatusAsync(Token, UploadRefNum, null);
        }
        
        public void getBatchUploadStatusAsync(ueSecurityToken Token, string UploadRefNum, object userState) {
            if ((this.getBatchUploadStatusOperationCompleted == null)) {
                this.getBatchUploadStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBatchUploadStatusOperationCompleted);
            }
            this.InvokeAsync("getBatchUploadStatus", new object[] {
                        Token,
                        UploadRefNum}, this.getBatchUploadStatusOperationCompleted, userState);
        }
        
        private void OngetBatchUploadStatusOperationCompleted(object arg) {
            if ((this.getBatchUploadStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getBatchUploadStatusCompleted(this, new getBatchUploadStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCheckTraceReturn")]
        public CheckTrace getCheckTrace(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum) {
            object[] results = this.Invoke("getCheckTrace", new object[] {
                        Token,
                        RefNum});
            return ((CheckTrace)(results[0]));
        }
        
        public void getCheckTraceAsync(ueSecurityToken Token, string RefNum) {
            this.getCheckTraceAsync(Token, RefNum, null);
        }
        
        public void getCheckTraceAsync(ueSecurityToken Token, string RefNum, object userState) {
            if ((this.getCheckTraceOperationCompleted == null)) {
                this.getCheckTraceOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCheckTraceOperationCompleted);
            }
            this.InvokeAsync("getCheckTrace", new object[] {
                        Token,
                        RefNum}, this.getCheckTraceOperationCompleted, userState);
        }
        
        private void OngetCheckTraceOperationCompleted(object arg) {
            if ((this.getCheckTraceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCheckTraceCompleted(this, new getCheckTraceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomerReturn")]
        public CustomerObject getCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("getCustomer", new object[] {
                        Token,
                        CustNum});
            return ((CustomerObject)(results[0]));
        }
        
        public void getCustomerAsync(ueSecurityToken Token, string CustNum) {
            this.getCustomerAsync(Token, CustNum, null);
        }
        
        public void getCustomerAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.getCustomerOperationCompleted == null)) {
                this.getCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerOperationCompleted);
            }
            this.InvokeAsync("getCustomer", new object[] {
                        Token,
                        CustNum}, this.getCustomerOperationCompleted, userState);
        }
        
        private void OngetCustomerOperationCompleted(object arg) {
            if ((this.getCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerCompleted(this, new getCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomerHistoryReturn")]
        public TransactionSearchResult getCustomerHistory(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("getCustomerHistory", new object[] {
                        Token,
                        CustNum});
            return ((TransactionSearchResult)(results[0]));
        }
        
        public void getCustomerHistoryAsync(ueSecurityToken Token, string CustNum) {
            this.getCustomerHistoryAsync(Token, CustNum, null);
        }
        
        public void getCustomerHistoryAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.getCustomerHistoryOperationCompleted == null)) {
                this.getCustomerHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerHistoryOperationCompleted);
            }
            this.InvokeAsync("getCustomerHistory", new object[] {
                        Token,
                        CustNum}, this.getCustomerHistoryOperationCompleted, userState);
        }
        
        private void OngetCustomerHistoryOperationCompleted(object arg) {
            if ((this.getCustomerHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerHistoryCompleted(this, new getCustomerHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomerPaymentMethodReturn")]
        public PaymentMethod getCustomerPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID) {
            object[] results = this.Invoke("getCustomerPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        MethodID});
            return ((PaymentMethod)(results[0]));
        }
        
        public void getCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID) {
            this.getCustomerPaymentMethodAsync(Token, CustNum, MethodID, null);
        }
        
        public void getCustomerPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID, object userState) {
            if ((this.getCustomerPaymentMethodOperationCompleted == null)) {
                this.getCustomerPaymentMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerPaymentMethodOperationCompleted);
            }
            this.InvokeAsync("getCustomerPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        MethodID}, this.getCustomerPaymentMethodOperationCompleted, userState);
        }
        
        private void OngetCustomerPaymentMethodOperationCompleted(object arg) {
            if ((this.getCustomerPaymentMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerPaymentMethodCompleted(this, new getCustomerPaymentMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomerPaymentMethodsReturn")]
        public PaymentMethod[] getCustomerPaymentMethods(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum) {
            object[] results = this.Invoke("getCustomerPaymentMethods", new object[] {
                        Token,
                        CustNum});
            return ((PaymentMethod[])(results[0]));
        }
        
        public void getCustomerPaymentMethodsAsync(ueSecurityToken Token, string CustNum) {
            this.getCustomerPaymentMethodsAsync(Token, CustNum, null);
        }
        
        public void getCustomerPaymentMethodsAsync(ueSecurityToken Token, string CustNum, object userState) {
            if ((this.getCustomerPaymentMethodsOperationCompleted == null)) {
                this.getCustomerPaymentMethodsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerPaymentMethodsOperationCompleted);
            }
            this.InvokeAsync("getCustomerPaymentMethods", new object[] {
                        Token,
                        CustNum}, this.getCustomerPaymentMethodsOperationCompleted, userState);
        }
        
        private void OngetCustomerPaymentMethodsOperationCompleted(object arg) {
            if ((this.getCustomerPaymentMethodsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerPaymentMethodsCompleted(this, new getCustomerPaymentMethodsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomerReportReturn")]
        public string getCustomerReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            object[] results = this.Invoke("getCustomerReport", new object[] {
                        Token,
                        Report,
                        Options,
                        Format});
            return ((string)(results[0]));
        }
        
        public void getCustomerReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            this.getCustomerReportAsync(Token, Report, Options, Format, null);
        }
        
        public void getCustomerReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format, object userState) {
            if ((this.getCustomerReportOperationCompleted == null)) {
                this.getCustomerReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomerReportOperationCompleted);
            }
            this.InvokeAsync("getCustomerReport", new object[] {
                        Token,
                        Report,
                        Options,
                        Format}, this.getCustomerReportOperationCompleted, userState);
        }
        
        private void OngetCustomerReportOperationCompleted(object arg) {
            if ((this.getCustomerReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomerReportCompleted(this, new getCustomerReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getCustomFieldsReturn")]
        public FieldValue[] getCustomFields(ueSecurityToken Token) {
            object[] results = this.Invoke("getCustomFields", new object[] {
                        Token});
            return ((FieldValue[])(results[0]));
        }
        
        public void getCustomFieldsAsync(ueSecurityToken Token) {
            this.getCustomFieldsAsync(Token, null);
        }
        
        public void getCustomFieldsAsync(ueSecurityToken Token, object userState) {
            if ((this.getCustomFieldsOperationCompleted == null)) {
                this.getCustomFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetCustomFieldsOperationCompleted);
            }
            this.InvokeAsync("getCustomFields", new object[] {
                        Token}, this.getCustomFieldsOperationCompleted, userState);
        }
        
        private void OngetCustomFieldsOperationCompleted(object arg) {
            if ((this.getCustomFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getCustomFieldsCompleted(this, new getCustomFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductReturn")]
        public Product getProduct(ueSecurityToken Token, string ProductRefNum) {
            object[] results = this.Invoke("getProduct", new object[] {
                        Token,
                        ProductRefNum});
            return ((Product)(results[0]));
        }
        
        public void getProductAsync(ueSecurityToken Token, string ProductRefNum) {
            this.getProductAsync(Token, ProductRefNum, null);
        }
        
        public void getProductAsync(ueSecurityToken Token, string ProductRefNum, object userState) {
            if ((this.getProductOperationCompleted == null)) {
                this.getProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductOperationCompleted);
            }
            this.InvokeAsync("getProduct", new object[] {
                        Token,
                        ProductRefNum}, this.getProductOperationCompleted, userState);
        }
        
        private void OngetProductOperationCompleted(object arg) {
            if ((this.getProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductCompleted(this, new getProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductCategoryReturn")]
        public ProductCategory getProductCategory(ueSecurityToken Token, string ProductCategoryRefNum) {
            object[] results = this.Invoke("getProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum});
            return ((ProductCategory)(results[0]));
        }
        
        public void getProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum) {
            this.getProductCategoryAsync(Token, ProductCategoryRefNum, null);
        }
        
        public void getProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, object userState) {
            if ((this.getProductCategoryOperationCompleted == null)) {
                this.getProductCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductCategoryOperationCompleted);
            }
            this.InvokeAsync("getProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum}, this.getProductCategoryOperationCompleted, userState);
        }
        
        private void OngetProductCategoryOperationCompleted(object arg) {
            if ((this.getProductCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductCategoryCompleted(this, new getProductCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductCategoriesReturn")]
        public ProductCategory[] getProductCategories(ueSecurityToken Token) {
            object[] results = this.Invoke("getProductCategories", new object[] {
                        Token});
            return ((ProductCategory[])(results[0]));
        }
        
        public void getProductCategoriesAsync(ueSecurityToken Token) {
            this.getProductCategoriesAsync(Token, null);
        }
        
        public void getProductCategoriesAsync(ueSecurityToken Token, object userState) {
            if ((this.getProductCategoriesOperationCompleted == null)) {
                this.getProductCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductCategoriesOperationCompleted);
            }
            this.InvokeAsync("getProductCategories", new object[] {
                        Token}, this.getProductCategoriesOperationCompleted, userState);
        }
        
        private void OngetProductCategoriesOperationCompleted(object arg) {
            if ((this.getProductCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductCategoriesCompleted(this, new getProductCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductInventoryReturn")]
        public ProductInventory[] getProductInventory(ueSecurityToken Token, string ProductRefNum) {
            object[] results = this.Invoke("getProductInventory", new object[] {
                        Token,
                        ProductRefNum});
            return ((ProductInventory[])(results[0]));
        }
        
        public void getProductInventoryAsync(ueSecurityToken Token, string ProductRefNum) {
            this.getProductInventoryAsync(Token, ProductRefNum, null);
        }
        
        public void getProductInventoryAsync(ueSecurityToken Token, string ProductRefNum, object userState) {
            if ((this.getProductInventoryOperationCompleted == null)) {
                this.getProductInventoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductInventoryOperationCompleted);
            }
            this.InvokeAsync("getProductInventory", new object[] {
                        Token,
                        ProductRefNum}, this.getProductInventoryOperationCompleted, userState);
        }
        
        private void OngetProductInventoryOperationCompleted(object arg) {
            if ((this.getProductInventoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductInventoryCompleted(this, new getProductInventoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductInventoryLocationReturn")]
        public ProductInventoryLocation getProductInventoryLocation(ueSecurityToken Token, string InventoryLocation) {
            object[] results = this.Invoke("getProductInventoryLocation", new object[] {
                        Token,
                        InventoryLocation});
            return ((ProductInventoryLocation)(results[0]));
        }
        
        public void getProductInventoryLocationAsync(ueSecurityToken Token, string InventoryLocation) {
            this.getProductInventoryLocationAsync(Token, InventoryLocation, null);
        }
        
        public void getProductInventoryLocationAsync(ueSecurityToken Token, string InventoryLocation, object userState) {
            if ((this.getProductInventoryLocationOperationCompleted == null)) {
                this.getProductInventoryLocationOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductInventoryLocationOperationCompleted);
            }
            this.InvokeAsync("getProductInventoryLocation", new object[] {
                        Token,
                        InventoryLocation}, this.getProductInventoryLocationOperationCompleted, userState);
        }
        
        private void OngetProductInventoryLocationOperationCompleted(object arg) {
            if ((this.getProductInventoryLocationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductInventoryLocationCompleted(this, new getProductInventoryLocationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getProductInventoryLocationsReturn")]
        public ProductInventoryLocation[] getProductInventoryLocations(ueSecurityToken Token) {
            object[] results = this.Invoke("getProductInventoryLocations", new object[] {
                        Token});
            return ((ProductInventoryLocation[])(results[0]));
        }
        
        public void getProductInventoryLocationsAsync(ueSecurityToken Token) {
            this.getProductInventoryLocationsAsync(Token, null);
        }
        
        public void getProductInventoryLocationsAsync(ueSecurityToken Token, object userState) {
            if ((this.getProductInventoryLocationsOperationCompleted == null)) {
                this.getProductInventoryLocationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetProductInventoryLocationsOperationCompleted);
            }
            this.InvokeAsync("getProductInventoryLocations", new object[] {
                        Token}, this.getProductInventoryLocationsOperationCompleted, userState);
        }
        
        private void OngetProductInventoryLocationsOperationCompleted(object arg) {
            if ((this.getProductInventoryLocationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getProductInventoryLocationsCompleted(this, new getProductInventoryLocationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReceiptReturn")]
        public Receipt getReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum) {
            object[] results = this.Invoke("getReceipt", new object[] {
                        Token,
                        ReceiptRefNum});
            return ((Receipt)(results[0]));
        }
        
        public void getReceiptAsync(ueSecurityToken Token, string ReceiptRefNum) {
            this.getReceiptAsync(Token, ReceiptRefNum, null);
        }
        
        public void getReceiptAsync(ueSecurityToken Token, string ReceiptRefNum, object userState) {
            if ((this.getReceiptOperationCompleted == null)) {
                this.getReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReceiptOperationCompleted);
            }
            this.InvokeAsync("getReceipt", new object[] {
                        Token,
                        ReceiptRefNum}, this.getReceiptOperationCompleted, userState);
        }
        
        private void OngetReceiptOperationCompleted(object arg) {
            if ((this.getReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReceiptCompleted(this, new getReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReceiptByNameReturn")]
        public Receipt getReceiptByName(ueSecurityToken Token, string Name) {
            object[] results = this.Invoke("getReceiptByName", new object[] {
                        Token,
                        Name});
            return ((Receipt)(results[0]));
        }
        
        public void getReceiptByNameAsync(ueSecurityToken Token, string Name) {
            this.getReceiptByNameAsync(Token, Name, null);
        }
        
        public void getReceiptByNameAsync(ueSecurityToken Token, string Name, object userState) {
            if ((this.getReceiptByNameOperationCompleted == null)) {
                this.getReceiptByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReceiptByNameOperationCompleted);
            }
            this.InvokeAsync("getReceiptByName", new object[] {
                        Token,
                        Name}, this.getReceiptByNameOperationCompleted, userState);
        }
        
        private void OngetReceiptByNameOperationCompleted(object arg) {
            if ((this.getReceiptByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReceiptByNameCompleted(this, new getReceiptByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReceiptsReturn")]
        public Receipt[] getReceipts(ueSecurityToken Token, string Target) {
            object[] results = this.Invoke("getReceipts", new object[] {
                        Token,
                        Target});
            return ((Receipt[])(results[0]));
        }
        
        public void getReceiptsAsync(ueSecurityToken Token, string Target) {
            this.getReceiptsAsync(Token, Target, null);
        }
        
        public void getReceiptsAsync(ueSecurityToken Token, string Target, object userState) {
            if ((this.getReceiptsOperationCompleted == null)) {
                this.getReceiptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReceiptsOperationCompleted);
            }
            this.InvokeAsync("getReceipts", new object[] {
                        Token,
                        Target}, this.getReceiptsOperationCompleted, userState);
        }
        
        private void OngetReceiptsOperationCompleted(object arg) {
            if ((this.getReceiptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReceiptsCompleted(this, new getReceiptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getReportReturn")]
        public string getReport(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            object[] results = this.Invoke("getReport", new object[] {
                        Token,
                        Report,
                        Options,
                        Format});
            return ((string)(results[0]));
        }
        
        public void getReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format) {
            this.getReportAsync(Token, Report, Options, Format, null);
        }
        
        public void getReportAsync(ueSecurityToken Token, string Report, FieldValue[] Options, string Format, object userState) {
            if ((this.getReportOperationCompleted == null)) {
                this.getReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetReportOperationCompleted);
            }
            this.InvokeAsync("getReport", new object[] {
                        Token,
                        Report,
                        Options,
                        Format}, this.getReportOperationCompleted, userState);
        }
        
        private void OngetReportOperationCompleted(object arg) {
            if ((this.getReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getReportCompleted(this, new getReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSessionReturn")]
        public TransactionSession getSession(ueSecurityToken Token) {
            object[] results = this.Invoke("getSession", new object[] {
                        Token});
            return ((TransactionSession)(results[0]));
        }
        
        public void getSessionAsync(ueSecurityToken Token) {
            this.getSessionAsync(Token, null);
        }
        
        public void getSessionAsync(ueSecurityToken Token, object userState) {
            if ((this.getSessionOperationCompleted == null)) {
                this.getSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSessionOperationCompleted);
            }
            this.InvokeAsync("getSession", new object[] {
                        Token}, this.getSessionOperationCompleted, userState);
        }
        
        private void OngetSessionOperationCompleted(object arg) {
            if ((this.getSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSessionCompleted(this, new getSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSupportedCurrenciesReturn")]
        public CurrencyObject[] getSupportedCurrencies(ueSecurityToken Token) {
            object[] results = this.Invoke("getSupportedCurrencies", new object[] {
                        Token});
            return ((CurrencyObject[])(results[0]));
        }
        
        public void getSupportedCurrenciesAsync(ueSecurityToken Token) {
            this.getSupportedCurrenciesAsync(Token, null);
        }
        
        public void getSupportedCurrenciesAsync(ueSecurityToken Token, object userState) {
            if ((this.getSupportedCurrenciesOperationCompleted == null)) {
                this.getSupportedCurrenciesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSupportedCurrenciesOperationCompleted);
            }
            this.InvokeAsync("getSupportedCurrencies", new object[] {
                        Token}, this.getSupportedCurrenciesOperationCompleted, userState);
        }
        
        private void OngetSupportedCurrenciesOperationCompleted(object arg) {
            if ((this.getSupportedCurrenciesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSupportedCurrenciesCompleted(this, new getSupportedCurrenciesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSyncLogReturn")]
        public SyncLog[] getSyncLog(ueSecurityToken Token, string ObjectName, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string FromPosition) {
            object[] results = this.Invoke("getSyncLog", new object[] {
                        Token,
                        ObjectName,
                        FromPosition});
            return ((SyncLog[])(results[0]));
        }
        
        public void getSyncLogAsync(ueSecurityToken Token, string ObjectName, string FromPosition) {
            this.getSyncLogAsync(Token, ObjectName, FromPosition, null);
        }
        
        public void getSyncLogAsync(ueSecurityToken Token, string ObjectName, string FromPosition, object userState) {
            if ((this.getSyncLogOperationCompleted == null)) {
                this.getSyncLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSyncLogOperationCompleted);
            }
            this.InvokeAsync("getSyncLog", new object[] {
                        Token,
                        ObjectName,
                        FromPosition}, this.getSyncLogOperationCompleted, userState);
        }
        
        private void OngetSyncLogOperationCompleted(object arg) {
            if ((this.getSyncLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSyncLogCompleted(this, new getSyncLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSyncLogCurrentPositionReturn", DataType="integer")]
        public string getSyncLogCurrentPosition(ueSecurityToken Token, string ObjectName) {
            object[] results = this.Invoke("getSyncLogCurrentPosition", new object[] {
                        Token,
                        ObjectName});
            return ((string)(results[0]));
        }
        
        public void getSyncLogCurrentPositionAsync(ueSecurityToken Token, string ObjectName) {
            this.getSyncLogCurrentPositionAsync(Token, ObjectName, null);
        }
        
        public void getSyncLogCurrentPositionAsync(ueSecurityToken Token, string ObjectName, object userState) {
            if ((this.getSyncLogCurrentPositionOperationCompleted == null)) {
                this.getSyncLogCurrentPositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSyncLogCurrentPositionOperationCompleted);
            }
            this.InvokeAsync("getSyncLogCurrentPosition", new object[] {
                        Token,
                        ObjectName}, this.getSyncLogCurrentPositionOperationCompleted, userState);
        }
        
        private void OngetSyncLogCurrentPositionOperationCompleted(object arg) {
            if ((this.getSyncLogCurrentPositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSyncLogCurrentPositionCompleted(this, new getSyncLogCurrentPositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getSystemInfoReturn")]
        public SystemInfo getSystemInfo(ueSecurityToken Token) {
            object[] results = this.Invoke("getSystemInfo", new object[] {
                        Token});
            return ((SystemInfo)(results[0]));
        }
        
        public void getSystemInfoAsync(ueSecurityToken Token) {
            this.getSystemInfoAsync(Token, null);
        }
        
        public void getSystemInfoAsync(ueSecurityToken Token, object userState) {
            if ((this.getSystemInfoOperationCompleted == null)) {
                this.getSystemInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSystemInfoOperationCompleted);
            }
            this.InvokeAsync("getSystemInfo", new object[] {
                        Token}, this.getSystemInfoOperationCompleted, userState);
        }
        
        private void OngetSystemInfoOperationCompleted(object arg) {
            if ((this.getSystemInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSystemInfoCompleted(this, new getSystemInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionReturn")]
        public TransactionObject getTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum) {
            object[] results = this.Invoke("getTransaction", new object[] {
                        Token,
                        RefNum});
            return ((TransactionObject)(results[0]));
        }
        
        public void getTransactionAsync(ueSecurityToken Token, string RefNum) {
            this.getTransactionAsync(Token, RefNum, null);
        }
        
        public void getTransactionAsync(ueSecurityToken Token, string RefNum, object userState) {
            if ((this.getTransactionOperationCompleted == null)) {
                this.getTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionOperationCompleted);
            }
            this.InvokeAsync("getTransaction", new object[] {
                        Token,
                        RefNum}, this.getTransactionOperationCompleted, userState);
        }
        
        private void OngetTransactionOperationCompleted(object arg) {
            if ((this.getTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionCompleted(this, new getTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionCustomReturn")]
        public FieldValue[] getTransactionCustom(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string[] Fields) {
            object[] results = this.Invoke("getTransactionCustom", new object[] {
                        Token,
                        RefNum,
                        Fields});
            return ((FieldValue[])(results[0]));
        }
        
        public void getTransactionCustomAsync(ueSecurityToken Token, string RefNum, string[] Fields) {
            this.getTransactionCustomAsync(Token, RefNum, Fields, null);
        }
        
        public void getTransactionCustomAsync(ueSecurityToken Token, string RefNum, string[] Fields, object userState) {
            if ((this.getTransactionCustomOperationCompleted == null)) {
                this.getTransactionCustomOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionCustomOperationCompleted);
            }
            this.InvokeAsync("getTransactionCustom", new object[] {
                        Token,
                        RefNum,
                        Fields}, this.getTransactionCustomOperationCompleted, userState);
        }
        
        private void OngetTransactionCustomOperationCompleted(object arg) {
            if ((this.getTransactionCustomCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionCustomCompleted(this, new getTransactionCustomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionProfileReturn")]
        public TransactionProfile getTransactionProfile(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum) {
            object[] results = this.Invoke("getTransactionProfile", new object[] {
                        Token,
                        RefNum});
            return ((TransactionProfile)(results[0]));
        }
        
        public void getTransactionProfileAsync(ueSecurityToken Token, string RefNum) {
            this.getTransactionProfileAsync(Token, RefNum, null);
        }
        
        public void getTransactionProfileAsync(ueSecurityToken Token, string RefNum, object userState) {
            if ((this.getTransactionProfileOperationCompleted == null)) {
                this.getTransactionProfileOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionProfileOperationCompleted);
            }
            this.InvokeAsync("getTransactionProfile", new object[] {
                        Token,
                        RefNum}, this.getTransactionProfileOperationCompleted, userState);
        }
        
        private void OngetTransactionProfileOperationCompleted(object arg) {
            if ((this.getTransactionProfileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionProfileCompleted(this, new getTransactionProfileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionReportReturn")]
        public string getTransactionReport(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format) {
            object[] results = this.Invoke("getTransactionReport", new object[] {
                        Token,
                        StartDate,
                        EndDate,
                        Report,
                        Format});
            return ((string)(results[0]));
        }
        
        public void getTransactionReportAsync(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format) {
            this.getTransactionReportAsync(Token, StartDate, EndDate, Report, Format, null);
        }
        
        public void getTransactionReportAsync(ueSecurityToken Token, string StartDate, string EndDate, string Report, string Format, object userState) {
            if ((this.getTransactionReportOperationCompleted == null)) {
                this.getTransactionReportOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionReportOperationCompleted);
            }
            this.InvokeAsync("getTransactionReport", new object[] {
                        Token,
                        StartDate,
                        EndDate,
                        Report,
                        Format}, this.getTransactionReportOperationCompleted, userState);
        }
        
        private void OngetTransactionReportOperationCompleted(object arg) {
            if ((this.getTransactionReportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionReportCompleted(this, new getTransactionReportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("getTransactionStatusReturn")]
        public TransactionResponse getTransactionStatus(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum) {
            object[] results = this.Invoke("getTransactionStatus", new object[] {
                        Token,
                        RefNum});
            return ((TransactionResponse)(results[0]));
        }
        
        public void getTransactionStatusAsync(ueSecurityToken Token, string RefNum) {
            this.getTransactionStatusAsync(Token, RefNum, null);
        }
        
        public void getTransactionStatusAsync(ueSecurityToken Token, string RefNum, object userState) {
            if ((this.getTransactionStatusOperationCompleted == null)) {
                this.getTransactionStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionStatusOperationCompleted);
            }
            this.InvokeAsync("getTransactionStatus", new object[] {
                        Token,
                        RefNum}, this.getTransactionStatusOperationCompleted, userState);
        }
        
        private void OngetTransactionStatusOperationCompleted(object arg) {
            if ((this.getTransactionStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionStatusCompleted(this, new getTransactionStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("moveCustomerReturn", DataType="integer")]
        public string moveCustomer(ueSecurityToken MoveFromToken, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, ueSecurityToken MoveToToken) {
            object[] results = this.Invoke("moveCustomer", new object[] {
                        MoveFromToken,
                        CustNum,
                        MoveToToken});
            return ((string)(results[0]));
        }
        
        public void moveCustomerAsync(ueSecurityToken MoveFromToken, string CustNum, ueSecurityToken MoveToToken) {
            this.moveCustomerAsync(MoveFromToken, CustNum, MoveToToken, null);
        }
        
        public void moveCustomerAsync(ueSecurityToken MoveFromToken, string CustNum, ueSecurityToken MoveToToken, object userState) {
            if ((this.moveCustomerOperationCompleted == null)) {
                this.moveCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmoveCustomerOperationCompleted);
            }
            this.InvokeAsync("moveCustomer", new object[] {
                        MoveFromToken,
                        CustNum,
                        MoveToToken}, this.moveCustomerOperationCompleted, userState);
        }
        
        private void OnmoveCustomerOperationCompleted(object arg) {
            if ((this.moveCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.moveCustomerCompleted(this, new moveCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("lookupCardTokenReturn")]
        public CreditCardToken lookupCardToken(ueSecurityToken Token, string Lookup) {
            object[] results = this.Invoke("lookupCardToken", new object[] {
                        Token,
                        Lookup});
            return ((CreditCardToken)(results[0]));
        }
        
        public void lookupCardTokenAsync(ueSecurityToken Token, string Lookup) {
            this.lookupCardTokenAsync(Token, Lookup, null);
        }
        
        public void lookupCardTokenAsync(ueSecurityToken Token, string Lookup, object userState) {
            if ((this.lookupCardTokenOperationCompleted == null)) {
                this.lookupCardTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnlookupCardTokenOperationCompleted);
            }
            this.InvokeAsync("lookupCardToken", new object[] {
                        Token,
                        Lookup}, this.lookupCardTokenOperationCompleted, userState);
        }
        
        private void OnlookupCardTokenOperationCompleted(object arg) {
            if ((this.lookupCardTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.lookupCardTokenCompleted(this, new lookupCardTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("pauseBatchUploadReturn")]
        public bool pauseBatchUpload(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum) {
            object[] results = this.Invoke("pauseBatchUpload", new object[] {
                        Token,
                        UploadRefNum});
            return ((bool)(results[0]));
        }
        
        public void pauseBatchUploadAsync(ueSecurityToken Token, string UploadRefNum) {
            this.pauseBatchUploadAsync(Token, UploadRefNum, null);
        }
        
        public void pauseBatchUploadAsync(ueSecurityToken Token, string UploadRefNum, object userState) {
            if ((this.pauseBatchUploadOperationCompleted == null)) {
                this.pauseBatchUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpauseBatchUploadOperationCompleted);
            }
            this.InvokeAsync("pauseBatchUpload", new object[] {
                        Token,
                        UploadRefNum}, this.pauseBatchUploadOperationCompleted, userState);
        }
        
        private void OnpauseBatchUploadOperationCompleted(object arg) {
            if ((this.pauseBatchUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pauseBatchUploadCompleted(this, new pauseBatchUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("postAuthReturn")]
        public TransactionResponse postAuth(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("postAuth", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void postAuthAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.postAuthAsync(Token, Params, null);
        }
        
        public void postAuthAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.postAuthOperationCompleted == null)) {
                this.postAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OnpostAuthOperationCompleted);
            }
            this.InvokeAsync("postAuth", new object[] {
                        Token,
                        Params}, this.postAuthOperationCompleted, userState);
        }
        
        private void OnpostAuthOperationCompleted(object arg) {
            if ((this.postAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.postAuthCompleted(this, new postAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("quickUpdateCustomerReturn")]
        public bool quickUpdateCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, FieldValue[] UpdateData) {
            object[] results = this.Invoke("quickUpdateCustomer", new object[] {
                        Token,
                        CustNum,
                        UpdateData});
            return ((bool)(results[0]));
        }
        
        public void quickUpdateCustomerAsync(ueSecurityToken Token, string CustNum, FieldValue[] UpdateData) {
            this.quickUpdateCustomerAsync(Token, CustNum, UpdateData, null);
        }
        
        public void quickUpdateCustomerAsync(ueSecurityToken Token, string CustNum, FieldValue[] UpdateData, object userState) {
            if ((this.quickUpdateCustomerOperationCompleted == null)) {
                this.quickUpdateCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnquickUpdateCustomerOperationCompleted);
            }
            this.InvokeAsync("quickUpdateCustomer", new object[] {
                        Token,
                        CustNum,
                        UpdateData}, this.quickUpdateCustomerOperationCompleted, userState);
        }
        
        private void OnquickUpdateCustomerOperationCompleted(object arg) {
            if ((this.quickUpdateCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.quickUpdateCustomerCompleted(this, new quickUpdateCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("quickUpdateProductReturn")]
        public bool quickUpdateProduct(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData) {
            object[] results = this.Invoke("quickUpdateProduct", new object[] {
                        Token,
                        ProductRefNum,
                        UpdateData});
            return ((bool)(results[0]));
        }
        
        public void quickUpdateProductAsync(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData) {
            this.quickUpdateProductAsync(Token, ProductRefNum, UpdateData, null);
        }
        
        public void quickUpdateProductAsync(ueSecurityToken Token, string ProductRefNum, FieldValue[] UpdateData, object userState) {
            if ((this.quickUpdateProductOperationCompleted == null)) {
                this.quickUpdateProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnquickUpdateProductOperationCompleted);
            }
            this.InvokeAsync("quickUpdateProduct", new object[] {
                        Token,
                        ProductRefNum,
                        UpdateData}, this.quickUpdateProductOperationCompleted, userState);
        }
        
        private void OnquickUpdateProductOperationCompleted(object arg) {
            if ((this.quickUpdateProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.quickUpdateProductCompleted(this, new quickUpdateProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("refundTransactionReturn")]
        public TransactionResponse refundTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, double Amount) {
            object[] results = this.Invoke("refundTransaction", new object[] {
                        Token,
                        RefNum,
                        Amount});
            return ((TransactionResponse)(results[0]));
        }
        
        public void refundTransactionAsync(ueSecurityToken Token, string RefNum, double Amount) {
            this.refundTransactionAsync(Token, RefNum, Amount, null);
        }
        
        public void refundTransactionAsync(ueSecurityToken Token, string RefNum, double Amount, object userState) {
            if ((this.refundTransactionOperationCompleted == null)) {
                this.refundTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrefundTransactionOperationCompleted);
            }
            this.InvokeAsync("refundTransaction", new object[] {
                        Token,
                        RefNum,
                        Amount}, this.refundTransactionOperationCompleted, userState);
        }
        
        private void OnrefundTransactionOperationCompleted(object arg) {
            if ((this.refundTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.refundTransactionCompleted(this, new refundTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("renderReceiptReturn")]
        public string renderReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, string ContentType) {
            object[] results = this.Invoke("renderReceipt", new object[] {
                        Token,
                        RefNum,
                        ReceiptRefNum,
                        ContentType});
            return ((string)(results[0]));
        }
        
        public void renderReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string ContentType) {
            this.renderReceiptAsync(Token, RefNum, ReceiptRefNum, ContentType, null);
        }
        
        public void renderReceiptAsync(ueSecurityToken Token, string RefNum, string ReceiptRefNum, string ContentType, object userState) {
            if ((this.renderReceiptOperationCompleted == null)) {
                this.renderReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenderReceiptOperationCompleted);
            }
            this.InvokeAsync("renderReceipt", new object[] {
                        Token,
                        RefNum,
                        ReceiptRefNum,
                        ContentType}, this.renderReceiptOperationCompleted, userState);
        }
        
        private void OnrenderReceiptOperationCompleted(object arg) {
            if ((this.renderReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renderReceiptCompleted(this, new renderReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("renderReceiptByNameReturn")]
        public string renderReceiptByName(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string ReceiptName, string ContentType) {
            object[] results = this.Invoke("renderReceiptByName", new object[] {
                        Token,
                        RefNum,
                        ReceiptName,
                        ContentType});
            return ((string)(results[0]));
        }
        
        public void renderReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string ContentType) {
            this.renderReceiptByNameAsync(Token, RefNum, ReceiptName, ContentType, null);
        }
        
        public void renderReceiptByNameAsync(ueSecurityToken Token, string RefNum, string ReceiptName, string ContentType, object userState) {
            if ((this.renderReceiptByNameOperationCompleted == null)) {
                this.renderReceiptByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenderReceiptByNameOperationCompleted);
            }
            this.InvokeAsync("renderReceiptByName", new object[] {
                        Token,
                        RefNum,
                        ReceiptName,
                        ContentType}, this.renderReceiptByNameOperationCompleted, userState);
        }
        
        private void OnrenderReceiptByNameOperationCompleted(object arg) {
            if ((this.renderReceiptByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renderReceiptByNameCompleted(this, new renderReceiptByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runBatchUploadReturn")]
        public bool runBatchUpload(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string UploadRefNum) {
            object[] results = this.Invoke("runBatchUpload", new object[] {
                        Token,
                        UploadRefNum});
            return ((bool)(results[0]));
        }
        
        public void runBatchUploadAsync(ueSecurityToken Token, string UploadRefNum) {
            this.runBatchUploadAsync(Token, UploadRefNum, null);
        }
        
        public void runBatchUploadAsync(ueSecurityToken Token, string UploadRefNum, object userState) {
            if ((this.runBatchUploadOperationCompleted == null)) {
                this.runBatchUploadOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunBatchUploadOperationCompleted);
            }
            this.InvokeAsync("runBatchUpload", new object[] {
                        Token,
                        UploadRefNum}, this.runBatchUploadOperationCompleted, userState);
        }
        
        private void OnrunBatchUploadOperationCompleted(object arg) {
            if ((this.runBatchUploadCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runBatchUploadCompleted(this, new runBatchUploadCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runCreditReturn")]
        public TransactionResponse runCredit(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("runCredit", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runCreditAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.runCreditAsync(Token, Params, null);
        }
        
        public void runCreditAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.runCreditOperationCompleted == null)) {
                this.runCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunCreditOperationCompleted);
            }
            this.InvokeAsync("runCredit", new object[] {
                        Token,
                        Params}, this.runCreditOperationCompleted, userState);
        }
        
        private void OnrunCreditOperationCompleted(object arg) {
            if ((this.runCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runCreditCompleted(this, new runCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runCheckCreditReturn")]
        public TransactionResponse runCheckCredit(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("runCheckCredit", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runCheckCreditAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.runCheckCreditAsync(Token, Params, null);
        }
        
        public void runCheckCreditAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.runCheckCreditOperationCompleted == null)) {
                this.runCheckCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunCheckCreditOperationCompleted);
            }
            this.InvokeAsync("runCheckCredit", new object[] {
                        Token,
                        Params}, this.runCheckCreditOperationCompleted, userState);
        }
        
        private void OnrunCheckCreditOperationCompleted(object arg) {
            if ((this.runCheckCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runCheckCreditCompleted(this, new runCheckCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runCustomerTransactionReturn")]
        public TransactionResponse runCustomerTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string PaymentMethodID, CustomerTransactionRequest Parameters) {
            object[] results = this.Invoke("runCustomerTransaction", new object[] {
                        Token,
                        CustNum,
                        PaymentMethodID,
                        Parameters});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runCustomerTransactionAsync(ueSecurityToken Token, string CustNum, string PaymentMethodID, CustomerTransactionRequest Parameters) {
            this.runCustomerTransactionAsync(Token, CustNum, PaymentMethodID, Parameters, null);
        }
        
        public void runCustomerTransactionAsync(ueSecurityToken Token, string CustNum, string PaymentMethodID, CustomerTransactionRequest Parameters, object userState) {
            if ((this.runCustomerTransactionOperationCompleted == null)) {
                this.runCustomerTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunCustomerTransactionOperationCompleted);
            }
            this.InvokeAsync("runCustomerTransaction", new object[] {
                        Token,
                        CustNum,
                        PaymentMethodID,
                        Parameters}, this.runCustomerTransactionOperationCompleted, userState);
        }
        
        private void OnrunCustomerTransactionOperationCompleted(object arg) {
            if ((this.runCustomerTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runCustomerTransactionCompleted(this, new runCustomerTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runQuickSaleReturn")]
        public TransactionResponse runQuickSale(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details, bool AuthOnly) {
            object[] results = this.Invoke("runQuickSale", new object[] {
                        Token,
                        RefNum,
                        Details,
                        AuthOnly});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runQuickSaleAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details, bool AuthOnly) {
            this.runQuickSaleAsync(Token, RefNum, Details, AuthOnly, null);
        }
        
        public void runQuickSaleAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details, bool AuthOnly, object userState) {
            if ((this.runQuickSaleOperationCompleted == null)) {
                this.runQuickSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunQuickSaleOperationCompleted);
            }
            this.InvokeAsync("runQuickSale", new object[] {
                        Token,
                        RefNum,
                        Details,
                        AuthOnly}, this.runQuickSaleOperationCompleted, userState);
        }
        
        private void OnrunQuickSaleOperationCompleted(object arg) {
            if ((this.runQuickSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runQuickSaleCompleted(this, new runQuickSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runQuickCreditReturn")]
        public TransactionResponse runQuickCredit(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, TransactionDetail Details) {
            object[] results = this.Invoke("runQuickCredit", new object[] {
                        Token,
                        RefNum,
                        Details});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runQuickCreditAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details) {
            this.runQuickCreditAsync(Token, RefNum, Details, null);
        }
        
        public void runQuickCreditAsync(ueSecurityToken Token, string RefNum, TransactionDetail Details, object userState) {
            if ((this.runQuickCreditOperationCompleted == null)) {
                this.runQuickCreditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunQuickCreditOperationCompleted);
            }
            this.InvokeAsync("runQuickCredit", new object[] {
                        Token,
                        RefNum,
                        Details}, this.runQuickCreditOperationCompleted, userState);
        }
        
        private void OnrunQuickCreditOperationCompleted(object arg) {
            if ((this.runQuickCreditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runQuickCreditCompleted(this, new runQuickCreditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runAuthOnlyReturn")]
        public TransactionResponse runAuthOnly(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("runAuthOnly", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runAuthOnlyAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.runAuthOnlyAsync(Token, Params, null);
        }
        
        public void runAuthOnlyAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.runAuthOnlyOperationCompleted == null)) {
                this.runAuthOnlyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunAuthOnlyOperationCompleted);
            }
            this.InvokeAsync("runAuthOnly", new object[] {
                        Token,
                        Params}, this.runAuthOnlyOperationCompleted, userState);
        }
        
        private void OnrunAuthOnlyOperationCompleted(object arg) {
            if ((this.runAuthOnlyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runAuthOnlyCompleted(this, new runAuthOnlyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runSaleReturn")]
        public TransactionResponse runSale(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("runSale", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runSaleAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.runSaleAsync(Token, Params, null);
        }
        
        public void runSaleAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.runSaleOperationCompleted == null)) {
                this.runSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunSaleOperationCompleted);
            }
            this.InvokeAsync("runSale", new object[] {
                        Token,
                        Params}, this.runSaleOperationCompleted, userState);
        }
        
        private void OnrunSaleOperationCompleted(object arg) {
            if ((this.runSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runSaleCompleted(this, new runSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runCheckSaleReturn")]
        public TransactionResponse runCheckSale(ueSecurityToken Token, TransactionRequestObject Params) {
            object[] results = this.Invoke("runCheckSale", new object[] {
                        Token,
                        Params});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runCheckSaleAsync(ueSecurityToken Token, TransactionRequestObject Params) {
            this.runCheckSaleAsync(Token, Params, null);
        }
        
        public void runCheckSaleAsync(ueSecurityToken Token, TransactionRequestObject Params, object userState) {
            if ((this.runCheckSaleOperationCompleted == null)) {
                this.runCheckSaleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunCheckSaleOperationCompleted);
            }
            this.InvokeAsync("runCheckSale", new object[] {
                        Token,
                        Params}, this.runCheckSaleOperationCompleted, userState);
        }
        
        private void OnrunCheckSaleOperationCompleted(object arg) {
            if ((this.runCheckSaleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runCheckSaleCompleted(this, new runCheckSaleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runTransactionReturn")]
        public TransactionResponse runTransaction(ueSecurityToken Token, TransactionRequestObject Parameters) {
            object[] results = this.Invoke("runTransaction", new object[] {
                        Token,
                        Parameters});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runTransactionAsync(ueSecurityToken Token, TransactionRequestObject Parameters) {
            this.runTransactionAsync(Token, Parameters, null);
        }
        
        public void runTransactionAsync(ueSecurityToken Token, TransactionRequestObject Parameters, object userState) {
            if ((this.runTransactionOperationCompleted == null)) {
                this.runTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunTransactionOperationCompleted);
            }
            this.InvokeAsync("runTransaction", new object[] {
                        Token,
                        Parameters}, this.runTransactionOperationCompleted, userState);
        }
        
        private void OnrunTransactionOperationCompleted(object arg) {
            if ((this.runTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runTransactionCompleted(this, new runTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("runTransactionAPIReturn")]
        public TransactionResponse runTransactionAPI(ueSecurityToken Token, FieldValue[] Parameters) {
            object[] results = this.Invoke("runTransactionAPI", new object[] {
                        Token,
                        Parameters});
            return ((TransactionResponse)(results[0]));
        }
        
        public void runTransactionAPIAsync(ueSecurityToken Token, FieldValue[] Parameters) {
            this.runTransactionAPIAsync(Token, Parameters, null);
        }
        
        public void runTransactionAPIAsync(ueSecurityToken Token, FieldValue[] Parameters, object userState) {
            if ((this.runTransactionAPIOperationCompleted == null)) {
                this.runTransactionAPIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrunTransactionAPIOperationCompleted);
            }
            this.InvokeAsync("runTransactionAPI", new object[] {
                        Token,
                        Parameters}, this.runTransactionAPIOperationCompleted, userState);
        }
        
        private void OnrunTransactionAPIOperationCompleted(object arg) {
            if ((this.runTransactionAPICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.runTransactionAPICompleted(this, new runTransactionAPICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveCardReturn")]
        public CreditCardToken saveCard(ueSecurityToken Token, CreditCardData CreditCardData) {
            object[] results = this.Invoke("saveCard", new object[] {
                        Token,
                        CreditCardData});
            return ((CreditCardToken)(results[0]));
        }
        
        public void saveCardAsync(ueSecurityToken Token, CreditCardData CreditCardData) {
            this.saveCardAsync(Token, CreditCardData, null);
        }
        
        public void saveCardAsync(ueSecurityToken Token, CreditCardData CreditCardData, object userState) {
            if ((this.saveCardOperationCompleted == null)) {
                this.saveCardOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsaveCardOperationCompleted);
            }
            this.InvokeAsync("saveCard", new object[] {
                        Token,
                        CreditCardData}, this.saveCardOperationCompleted, userState);
        }
        
        private void OnsaveCardOperationCompleted(object arg) {
            if ((this.saveCardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.saveCardCompleted(this, new saveCardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("saveCardsReturn")]
        public CreditCardToken[] saveCards(ueSecurityToken Token, CreditCardData[] CreditCards) {
            object[] results = this.Invoke("saveCards", new object[] {
                        Token,
                        CreditCards});
            return ((CreditCardToken[])(results[0]));
        }
        
        public void saveCardsAsync(ueSecurityToken Token, CreditCardData[] CreditCards) {
            this.saveCardsAsync(Token, CreditCards, null);
        }
        
        public void saveCardsAsync(ueSecurityToken Token, CreditCardData[] CreditCards, object userState) {
            if ((this.saveCardsOperationCompleted == null)) {
                this.saveCardsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsaveCardsOperationCompleted);
            }
            this.InvokeAsync("saveCards", new object[] {
                        Token,
                        CreditCards}, this.saveCardsOperationCompleted, userState);
        }
        
        private void OnsaveCardsOperationCompleted(object arg) {
            if ((this.saveCardsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.saveCardsCompleted(this, new saveCardsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchBatchesReturn")]
        public BatchSearchResult searchBatches(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchBatches", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((BatchSearchResult)(results[0]));
        }
        
        public void searchBatchesAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchBatchesAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchBatchesAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchBatchesOperationCompleted == null)) {
                this.searchBatchesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchBatchesOperationCompleted);
            }
            this.InvokeAsync("searchBatches", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchBatchesOperationCompleted, userState);
        }
        
        private void OnsearchBatchesOperationCompleted(object arg) {
            if ((this.searchBatchesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchBatchesCompleted(this, new searchBatchesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchBatchesCountReturn")]
        public BatchSearchResult searchBatchesCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchBatchesCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((BatchSearchResult)(results[0]));
        }
        
        public void searchBatchesCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchBatchesCountAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchBatchesCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchBatchesCountOperationCompleted == null)) {
                this.searchBatchesCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchBatchesCountOperationCompleted);
            }
            this.InvokeAsync("searchBatchesCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchBatchesCountOperationCompleted, userState);
        }
        
        private void OnsearchBatchesCountOperationCompleted(object arg) {
            if ((this.searchBatchesCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchBatchesCountCompleted(this, new searchBatchesCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchCustomerIDReturn", DataType="integer")]
        public string searchCustomerID(ueSecurityToken Token, string CustID) {
            object[] results = this.Invoke("searchCustomerID", new object[] {
                        Token,
                        CustID});
            return ((string)(results[0]));
        }
        
        public void searchCustomerIDAsync(ueSecurityToken Token, string CustID) {
            this.searchCustomerIDAsync(Token, CustID, null);
        }
        
        public void searchCustomerIDAsync(ueSecurityToken Token, string CustID, object userState) {
            if ((this.searchCustomerIDOperationCompleted == null)) {
                this.searchCustomerIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchCustomerIDOperationCompleted);
            }
            this.InvokeAsync("searchCustomerID", new object[] {
                        Token,
                        CustID}, this.searchCustomerIDOperationCompleted, userState);
        }
        
        private void OnsearchCustomerIDOperationCompleted(object arg) {
            if ((this.searchCustomerIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCustomerIDCompleted(this, new searchCustomerIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchCustomersReturn")]
        public CustomerSearchResult searchCustomers(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchCustomers", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((CustomerSearchResult)(results[0]));
        }
        
        public void searchCustomersAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchCustomersAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchCustomersAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchCustomersOperationCompleted == null)) {
                this.searchCustomersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchCustomersOperationCompleted);
            }
            this.InvokeAsync("searchCustomers", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchCustomersOperationCompleted, userState);
        }
        
        private void OnsearchCustomersOperationCompleted(object arg) {
            if ((this.searchCustomersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCustomersCompleted(this, new searchCustomersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchCustomersCountReturn")]
        public CustomerSearchResult searchCustomersCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchCustomersCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((CustomerSearchResult)(results[0]));
        }
        
        public void searchCustomersCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchCustomersCountAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchCustomersCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchCustomersCountOperationCompleted == null)) {
                this.searchCustomersCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchCustomersCountOperationCompleted);
            }
            this.InvokeAsync("searchCustomersCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchCustomersCountOperationCompleted, userState);
        }
        
        private void OnsearchCustomersCountOperationCompleted(object arg) {
            if ((this.searchCustomersCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCustomersCountCompleted(this, new searchCustomersCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchProductsReturn")]
        public ProductSearchResult searchProducts(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchProducts", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((ProductSearchResult)(results[0]));
        }
        
        public void searchProductsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchProductsAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchProductsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchProductsOperationCompleted == null)) {
                this.searchProductsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchProductsOperationCompleted);
            }
            this.InvokeAsync("searchProducts", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchProductsOperationCompleted, userState);
        }
        
        private void OnsearchProductsOperationCompleted(object arg) {
            if ((this.searchProductsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchProductsCompleted(this, new searchProductsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchProductsCountReturn")]
        public ProductSearchResult searchProductsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchProductsCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((ProductSearchResult)(results[0]));
        }
        
        public void searchProductsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchProductsCountAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchProductsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchProductsCountOperationCompleted == null)) {
                this.searchProductsCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchProductsCountOperationCompleted);
            }
            this.InvokeAsync("searchProductsCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchProductsCountOperationCompleted, userState);
        }
        
        private void OnsearchProductsCountOperationCompleted(object arg) {
            if ((this.searchProductsCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchProductsCountCompleted(this, new searchProductsCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchProductsCustomReturn")]
        public string searchProductsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort) {
            object[] results = this.Invoke("searchProductsCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort});
            return ((string)(results[0]));
        }
        
        public void searchProductsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            this.searchProductsCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort, null);
        }
        
        public void searchProductsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort, object userState) {
            if ((this.searchProductsCustomOperationCompleted == null)) {
                this.searchProductsCustomOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchProductsCustomOperationCompleted);
            }
            this.InvokeAsync("searchProductsCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort}, this.searchProductsCustomOperationCompleted, userState);
        }
        
        private void OnsearchProductsCustomOperationCompleted(object arg) {
            if ((this.searchProductsCustomCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchProductsCustomCompleted(this, new searchProductsCustomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchTransactionsReturn")]
        public TransactionSearchResult searchTransactions(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchTransactions", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((TransactionSearchResult)(results[0]));
        }
        
        public void searchTransactionsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchTransactionsAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchTransactionsAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchTransactionsOperationCompleted == null)) {
                this.searchTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchTransactionsOperationCompleted);
            }
            this.InvokeAsync("searchTransactions", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchTransactionsOperationCompleted, userState);
        }
        
        private void OnsearchTransactionsOperationCompleted(object arg) {
            if ((this.searchTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchTransactionsCompleted(this, new searchTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchTransactionsCountReturn")]
        public TransactionSearchResult searchTransactionsCount(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string Sort) {
            object[] results = this.Invoke("searchTransactionsCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort});
            return ((TransactionSearchResult)(results[0]));
        }
        
        public void searchTransactionsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort) {
            this.searchTransactionsCountAsync(Token, Search, MatchAll, Start, Limit, Sort, null);
        }
        
        public void searchTransactionsCountAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string Sort, object userState) {
            if ((this.searchTransactionsCountOperationCompleted == null)) {
                this.searchTransactionsCountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchTransactionsCountOperationCompleted);
            }
            this.InvokeAsync("searchTransactionsCount", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        Sort}, this.searchTransactionsCountOperationCompleted, userState);
        }
        
        private void OnsearchTransactionsCountOperationCompleted(object arg) {
            if ((this.searchTransactionsCountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchTransactionsCountCompleted(this, new searchTransactionsCountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchTransactionsCustomReturn")]
        public string searchTransactionsCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort) {
            object[] results = this.Invoke("searchTransactionsCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort});
            return ((string)(results[0]));
        }
        
        public void searchTransactionsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            this.searchTransactionsCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort, null);
        }
        
        public void searchTransactionsCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort, object userState) {
            if ((this.searchTransactionsCustomOperationCompleted == null)) {
                this.searchTransactionsCustomOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchTransactionsCustomOperationCompleted);
            }
            this.InvokeAsync("searchTransactionsCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort}, this.searchTransactionsCustomOperationCompleted, userState);
        }
        
        private void OnsearchTransactionsCustomOperationCompleted(object arg) {
            if ((this.searchTransactionsCustomCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchTransactionsCustomCompleted(this, new searchTransactionsCustomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("searchCustomersCustomReturn")]
        public string searchCustomersCustom(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Start, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string Limit, string[] FieldList, string Format, string Sort) {
            object[] results = this.Invoke("searchCustomersCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort});
            return ((string)(results[0]));
        }
        
        public void searchCustomersCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort) {
            this.searchCustomersCustomAsync(Token, Search, MatchAll, Start, Limit, FieldList, Format, Sort, null);
        }
        
        public void searchCustomersCustomAsync(ueSecurityToken Token, SearchParam[] Search, bool MatchAll, string Start, string Limit, string[] FieldList, string Format, string Sort, object userState) {
            if ((this.searchCustomersCustomOperationCompleted == null)) {
                this.searchCustomersCustomOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsearchCustomersCustomOperationCompleted);
            }
            this.InvokeAsync("searchCustomersCustom", new object[] {
                        Token,
                        Search,
                        MatchAll,
                        Start,
                        Limit,
                        FieldList,
                        Format,
                        Sort}, this.searchCustomersCustomOperationCompleted, userState);
        }
        
        private void OnsearchCustomersCustomOperationCompleted(object arg) {
            if ((this.searchCustomersCustomCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.searchCustomersCustomCompleted(this, new searchCustomersCustomCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("setDefaultPaymentMethodReturn")]
        public bool setDefaultPaymentMethod(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string MethodID) {
            object[] results = this.Invoke("setDefaultPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        MethodID});
            return ((bool)(results[0]));
        }
        
        public void setDefaultPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID) {
            this.setDefaultPaymentMethodAsync(Token, CustNum, MethodID, null);
        }
        
        public void setDefaultPaymentMethodAsync(ueSecurityToken Token, string CustNum, string MethodID, object userState) {
            if ((this.setDefaultPaymentMethodOperationCompleted == null)) {
                this.setDefaultPaymentMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetDefaultPaymentMethodOperationCompleted);
            }
            this.InvokeAsync("setDefaultPaymentMethod", new object[] {
                        Token,
                        CustNum,
                        MethodID}, this.setDefaultPaymentMethodOperationCompleted, userState);
        }
        
        private void OnsetDefaultPaymentMethodOperationCompleted(object arg) {
            if ((this.setDefaultPaymentMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setDefaultPaymentMethodCompleted(this, new setDefaultPaymentMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateCustomerReturn")]
        public bool updateCustomer(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string CustNum, CustomerObject CustomerData) {
            object[] results = this.Invoke("updateCustomer", new object[] {
                        Token,
                        CustNum,
                        CustomerData});
            return ((bool)(results[0]));
        }
        
        public void updateCustomerAsync(ueSecurityToken Token, string CustNum, CustomerObject CustomerData) {
            this.updateCustomerAsync(Token, CustNum, CustomerData, null);
        }
        
        public void updateCustomerAsync(ueSecurityToken Token, string CustNum, CustomerObject CustomerData, object userState) {
            if ((this.updateCustomerOperationCompleted == null)) {
                this.updateCustomerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateCustomerOperationCompleted);
            }
            this.InvokeAsync("updateCustomer", new object[] {
                        Token,
                        CustNum,
                        CustomerData}, this.updateCustomerOperationCompleted, userState);
        }
        
        private void OnupdateCustomerOperationCompleted(object arg) {
            if ((this.updateCustomerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateCustomerCompleted(this, new updateCustomerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateCustomerPaymentMethodReturn")]
        public bool updateCustomerPaymentMethod(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify) {
            object[] results = this.Invoke("updateCustomerPaymentMethod", new object[] {
                        Token,
                        PaymentMethod,
                        Verify});
            return ((bool)(results[0]));
        }
        
        public void updateCustomerPaymentMethodAsync(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify) {
            this.updateCustomerPaymentMethodAsync(Token, PaymentMethod, Verify, null);
        }
        
        public void updateCustomerPaymentMethodAsync(ueSecurityToken Token, PaymentMethod PaymentMethod, bool Verify, object userState) {
            if ((this.updateCustomerPaymentMethodOperationCompleted == null)) {
                this.updateCustomerPaymentMethodOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateCustomerPaymentMethodOperationCompleted);
            }
            this.InvokeAsync("updateCustomerPaymentMethod", new object[] {
                        Token,
                        PaymentMethod,
                        Verify}, this.updateCustomerPaymentMethodOperationCompleted, userState);
        }
        
        private void OnupdateCustomerPaymentMethodOperationCompleted(object arg) {
            if ((this.updateCustomerPaymentMethodCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateCustomerPaymentMethodCompleted(this, new updateCustomerPaymentMethodCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateProductReturn")]
        public bool updateProduct(ueSecurityToken Token, string ProductRefNum, Product Product) {
            object[] results = this.Invoke("updateProduct", new object[] {
                        Token,
                        ProductRefNum,
                        Product});
            return ((bool)(results[0]));
        }
        
        public void updateProductAsync(ueSecurityToken Token, string ProductRefNum, Product Product) {
            this.updateProductAsync(Token, ProductRefNum, Product, null);
        }
        
        public void updateProductAsync(ueSecurityToken Token, string ProductRefNum, Product Product, object userState) {
            if ((this.updateProductOperationCompleted == null)) {
                this.updateProductOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateProductOperationCompleted);
            }
            this.InvokeAsync("updateProduct", new object[] {
                        Token,
                        ProductRefNum,
                        Product}, this.updateProductOperationCompleted, userState);
        }
        
        private void OnupdateProductOperationCompleted(object arg) {
            if ((this.updateProductCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateProductCompleted(this, new updateProductCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateProductCategoryReturn")]
        public bool updateProductCategory(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory) {
            object[] results = this.Invoke("updateProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum,
                        ProductCategory});
            return ((bool)(results[0]));
        }
        
        public void updateProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory) {
            this.updateProductCategoryAsync(Token, ProductCategoryRefNum, ProductCategory, null);
        }
        
        public void updateProductCategoryAsync(ueSecurityToken Token, string ProductCategoryRefNum, ProductCategory ProductCategory, object userState) {
            if ((this.updateProductCategoryOperationCompleted == null)) {
                this.updateProductCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateProductCategoryOperationCompleted);
            }
            this.InvokeAsync("updateProductCategory", new object[] {
                        Token,
                        ProductCategoryRefNum,
                        ProductCategory}, this.updateProductCategoryOperationCompleted, userState);
        }
        
        private void OnupdateProductCategoryOperationCompleted(object arg) {
            if ((this.updateProductCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateProductCategoryCompleted(this, new updateProductCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("updateReceiptResponseReturn", DataType="integer")]
        public string updateReceipt(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string ReceiptRefNum, Receipt Receipt) {
            object[] results = this.Invoke("updateReceipt", new object[] {
                        Token,
                        ReceiptRefNum,
                        Receipt});
            return ((string)(results[0]));
        }
        
        public void updateReceiptAsync(ueSecurityToken Token, string ReceiptRefNum, Receipt Receipt) {
            this.updateReceiptAsync(Token, ReceiptRefNum, Receipt, null);
        }
        
        public void updateReceiptAsync(ueSecurityToken Token, string ReceiptRefNum, Receipt Receipt, object userState) {
            if ((this.updateReceiptOperationCompleted == null)) {
                this.updateReceiptOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdateReceiptOperationCompleted);
            }
            this.InvokeAsync("updateReceipt", new object[] {
                        Token,
                        ReceiptRefNum,
                        Receipt}, this.updateReceiptOperationCompleted, userState);
        }
        
        private void OnupdateReceiptOperationCompleted(object arg) {
            if ((this.updateReceiptCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateReceiptCompleted(this, new updateReceiptCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("uploadProductFileReturn")]
        public bool uploadProductFile(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data) {
            object[] results = this.Invoke("uploadProductFile", new object[] {
                        Token,
                        ExistingProducts,
                        DefaultCategory,
                        DefaultWarehouse,
                        Columns,
                        Data});
            return ((bool)(results[0]));
        }
        
        public void uploadProductFileAsync(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data) {
            this.uploadProductFileAsync(Token, ExistingProducts, DefaultCategory, DefaultWarehouse, Columns, Data, null);
        }
        
        public void uploadProductFileAsync(ueSecurityToken Token, string ExistingProducts, string DefaultCategory, string DefaultWarehouse, string Columns, string Data, object userState) {
            if ((this.uploadProductFileOperationCompleted == null)) {
                this.uploadProductFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadProductFileOperationCompleted);
            }
            this.InvokeAsync("uploadProductFile", new object[] {
                        Token,
                        ExistingProducts,
                        DefaultCategory,
                        DefaultWarehouse,
                        Columns,
                        Data}, this.uploadProductFileOperationCompleted, userState);
        }
        
        private void OnuploadProductFileOperationCompleted(object arg) {
            if ((this.uploadProductFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.uploadProductFileCompleted(this, new uploadProductFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("voidTransactionReturn")]
        public bool voidTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum) {
            object[] results = this.Invoke("voidTransaction", new object[] {
                        Token,
                        RefNum});
            return ((bool)(results[0]));
        }
        
        public void voidTransactionAsync(ueSecurityToken Token, string RefNum) {
            this.voidTransactionAsync(Token, RefNum, null);
        }
        
        public void voidTransactionAsync(ueSecurityToken Token, string RefNum, object userState) {
            if ((this.voidTransactionOperationCompleted == null)) {
                this.voidTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvoidTransactionOperationCompleted);
            }
            this.InvokeAsync("voidTransaction", new object[] {
                        Token,
                        RefNum}, this.voidTransactionOperationCompleted, userState);
        }
        
        private void OnvoidTransactionOperationCompleted(object arg) {
            if ((this.voidTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.voidTransactionCompleted(this, new voidTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:ueSoapServerAction", RequestNamespace="urn:usaepay", ResponseNamespace="urn:usaepay")]
        [return: System.Xml.Serialization.SoapElementAttribute("overrideTransactionReturn")]
        public bool overrideTransaction(ueSecurityToken Token, [System.Xml.Serialization.SoapElementAttribute(DataType="integer")] string RefNum, string Reason) {
            object[] results = this.Invoke("overrideTransaction", new object[] {
                        Token,
                        RefNum,
                        Reason});
            return ((bool)(results[0]));
        }
        
        public void overrideTransactionAsync(ueSecurityToken Token, string RefNum, string Reason) {
            this.overrideTransactionAsync(Token, RefNum, Reason, null);
        }
        
        public void overrideTransactionAsync(ueSecurityToken Token, string RefNum, string Reason, object userState) {
            if ((this.overrideTransactionOperationCompleted == null)) {
                this.overrideTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnoverrideTransactionOperationCompleted);
            }
            this.InvokeAsync("overrideTransaction", new object[] {
                        Token,
                        RefNum,
                        Reason}, this.overrideTransactionOperationCompleted, userState);
        }
        
        private void OnoverrideTransactionOperationCompleted(object arg) {
            if ((this.overrideTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.overrideTransactionCompleted(this, new overrideTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
