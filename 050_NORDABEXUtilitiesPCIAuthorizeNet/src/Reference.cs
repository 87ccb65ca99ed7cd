namespace NORDABEX.Utilities.PCI.AuthorizeNet {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class TransactionDetailsType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string transIdField;
        
        private string refTransIdField;
        
        private long splitTenderIdField;
        
        private bool splitTenderIdFieldSpecified;
        
        private System.DateTime submitTimeUTCField;
        
        private System.DateTime submitTimeLocalField;
        
        private string transactionTypeField;
        
        private string transactionStatusField;
        
        private int responseCodeField;
        
        private int responseReasonCodeField;
        
        private string responseReasonDescriptionField;
        
        private string authCodeField;
        
        private string aVSResponseField;
        
        private string cardCodeResponseField;
        
        private string cAVVResponseField;
        
        private string fDSFilterActionField;
        
        private FDSFilterType[] fDSFiltersField;
        
        private BatchDetailsType batchField;
        
        private OrderExType orderField;
        
        private decimal requestedAmountField;
        
        private bool requestedAmountFieldSpecified;
        
        private decimal authAmountField;
        
        private decimal settleAmountField;
        
        private ExtendedAmountType taxField;
        
        private ExtendedAmountType shippingField;
        
        private ExtendedAmountType dutyField;
        
        private LineItemType[] lineItemsField;
        
        private decimal prepaidBalanceRemainingField;
        
        private bool prepaidBalanceRemainingFieldSpecified;
        
        private string currencyCodeField;
        
        private bool taxExemptField;
        
        private bool taxExemptFieldSpecified;
        
        private PaymentMaskedType paymentField;
        
        private CustomerDataType customerField;
        
        private CustomerAddressType billToField;
        
        private NameAndAddressType shipToField;
        
        private bool recurringBillingField;
        
        private bool recurringBillingFieldSpecified;
        
        private string customerIPField;
        
        private string marketTypeField;
        
        private string productField;
        
        private string mobileDeviceIdField;
        
        private subscriptionPaymentType subscriptionField;
        
        private returnedItem[] returnedItemsField;
        
        private solutionInfo solutionField;
        
        private customerProfileIdType profileField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string transId {
            get {
                return this.transIdField;
            }
            set {
                this.transIdField = value;
                this.RaisePropertyChanged("transId");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string refTransId {
            get {
                return this.refTransIdField;
            }
            set {
                this.refTransIdField = value;
                this.RaisePropertyChanged("refTransId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long splitTenderId {
            get {
                return this.splitTenderIdField;
            }
            set {
                this.splitTenderIdField = value;
                this.RaisePropertyChanged("splitTenderId");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool splitTenderIdSpecified {
            get {
                return this.splitTenderIdFieldSpecified;
            }
            set {
                this.splitTenderIdFieldSpecified = value;
                this.RaisePropertyChanged("splitTenderIdSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public System.DateTime submitTimeUTC {
            get {
                return this.submitTimeUTCField;
            }
            set {
                this.submitTimeUTCField = value;
                this.RaisePropertyChanged("submitTimeUTC");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime submitTimeLocal {
            get {
                return this.submitTimeLocalField;
            }
            set {
                this.submitTimeLocalField = value;
                this.RaisePropertyChanged("submitTimeLocal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string transactionType {
            get {
                return this.transactionTypeField;
            }
            set {
                this.transactionTypeField = value;
                this.RaisePropertyChanged("transactionType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string transactionStatus {
            get {
                return this.transactionStatusField;
            }
            set {
                this.transactionStatusField = value;
                this.RaisePropertyChanged("transactionStatus");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int responseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
                this.RaisePropertyChanged("responseCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int responseReasonCode {
            get {
                return this.responseReasonCodeField;
            }
            set {
                this.responseReasonCodeField = value;
                this.RaisePropertyChanged("responseReasonCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string responseReasonDescription {
            get {
                return this.responseReasonDescriptionField;
            }
            set {
                this.responseReasonDescriptionField = value;
                this.RaisePropertyChanged("responseReasonDescription");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string authCode {
            get {
                return this.authCodeField;
            }
            set {
                this.authCodeField = value;
                this.RaisePropertyChanged("authCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string AVSResponse {
            get {
                return this.aVSResponseField;
            }
            set {
                this.aVSResponseField = value;
                this.RaisePropertyChanged("AVSResponse");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string cardCodeResponse {
            get {
                return this.cardCodeResponseField;
            }
            set {
                this.cardCodeResponseField = value;
                this.RaisePropertyChanged("cardCodeResponse");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string CAVVResponse {
            get {
                return this.cAVVResponseField;
            }
            set {
                this.cAVVResponseField = value;
                this.RaisePropertyChanged("CAVVResponse");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string FDSFilterAction {
            get {
                return this.fDSFilterActionField;
            }
            set {
                this.fDSFilterActionField = value;
                this.RaisePropertyChanged("FDSFilterAction");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=15)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FDSFilter", IsNullable=false)]
        public FDSFilterType[] FDSFilters {
            get {
                return this.fDSFiltersField;
            }
            set {
                this.fDSFiltersField = value;
                this.RaisePropertyChanged("FDSFilters");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public BatchDetailsType batch {
            get {
                return this.batchField;
            }
            set {
                this.batchField = value;
                this.RaisePropertyChanged("batch");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public OrderExType order {
            get {
                return this.orderField;
            }
            set {
                this.orderField = value;
                this.RaisePropertyChanged("order");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public decimal requestedAmount {
            get {
                return this.requestedAmountField;
            }
            set {
                this.requestedAmountField = value;
                this.RaisePropertyChanged("requestedAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool requestedAmountSpecified {
            get {
                return this.requestedAmountFieldSpecified;
            }
            set {
                this.requestedAmountFieldSpecified = value;
                this.RaisePropertyChanged("requestedAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public decimal authAmount {
            get {
                return this.authAmountField;
            }
            set {
                this.authAmountField = value;
                this.RaisePropertyChanged("authAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public decimal settleAmount {
            get {
                return this.settleAmountField;
            }
            set {
                this.settleAmountField = value;
                this.RaisePropertyChanged("settleAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public ExtendedAmountType tax {
            get {
                return this.taxField;
            }
            set {
                this.taxField = value;
                this.RaisePropertyChanged("tax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public ExtendedAmountType shipping {
            get {
                return this.shippingField;
            }
            set {
                this.shippingField = value;
                this.RaisePropertyChanged("shipping");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public ExtendedAmountType duty {
            get {
                return this.dutyField;
            }
            set {
                this.dutyField = value;
                this.RaisePropertyChanged("duty");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=24)]
        [System.Xml.Serialization.XmlArrayItemAttribute("lineItem", IsNullable=false)]
        public LineItemType[] lineItems {
            get {
                return this.lineItemsField;
            }
            set {
                this.lineItemsField = value;
                this.RaisePropertyChanged("lineItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public decimal prepaidBalanceRemaining {
            get {
                return this.prepaidBalanceRemainingField;
            }
            set {
                this.prepaidBalanceRemainingField = value;
                this.RaisePropertyChanged("prepaidBalanceRemaining");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prepaidBalanceRemainingSpecified {
            get {
                return this.prepaidBalanceRemainingFieldSpecified;
            }
            set {
                this.prepaidBalanceRemainingFieldSpecified = value;
                this.RaisePropertyChanged("prepaidBalanceRemainingSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string currencyCode {
            get {
                return this.currencyCodeField;
            }
            set {
                this.currencyCodeField = value;
                this.RaisePropertyChanged("currencyCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public bool taxExempt {
            get {
                return this.taxExemptField;
            }
            set {
                this.taxExemptField = value;
                this.RaisePropertyChanged("taxExempt");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool taxExemptSpecified {
            get {
                return this.taxExemptFieldSpecified;
            }
            set {
                this.taxExemptFieldSpecified = value;
                this.RaisePropertyChanged("taxExemptSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public PaymentMaskedType payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
                this.RaisePropertyChanged("payment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public CustomerDataType customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
                this.RaisePropertyChanged("customer");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public CustomerAddressType billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public NameAndAddressType shipTo {
            get {
                return this.shipToField;
            }
            set {
                this.shipToField = value;
                this.RaisePropertyChanged("shipTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public bool recurringBilling {
            get {
                return this.recurringBillingField;
            }
            set {
                this.recurringBillingField = value;
                this.RaisePropertyChanged("recurringBilling");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recurringBillingSpecified {
            get {
                return this.recurringBillingFieldSpecified;
            }
            set {
                this.recurringBillingFieldSpecified = value;
                this.RaisePropertyChanged("recurringBillingSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public string customerIP {
            get {
                return this.customerIPField;
            }
            set {
                this.customerIPField = value;
                this.RaisePropertyChanged("customerIP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public string marketType {
            get {
                return this.marketTypeField;
            }
            set {
                this.marketTypeField = value;
                this.RaisePropertyChanged("marketType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public string product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
                this.RaisePropertyChanged("product");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string mobileDeviceId {
            get {
                return this.mobileDeviceIdField;
            }
            set {
                this.mobileDeviceIdField = value;
                this.RaisePropertyChanged("mobileDeviceId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public subscriptionPaymentType subscription {
            get {
                return this.subscriptionField;
            }
            set {
                this.subscriptionField = value;
                this.RaisePropertyChanged("subscription");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=38)]
        public returnedItem[] returnedItems {
            get {
                return this.returnedItemsField;
            }
            set {
                this.returnedItemsField = value;
                this.RaisePropertyChanged("returnedItems");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public solutionInfo solution {
            get {
                return this.solutionField;
            }
            set {
                this.solutionField = value;
                this.RaisePropertyChanged("solution");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public customerProfileIdType profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
                this.RaisePropertyChanged("profile");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class PaymentMaskedType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private object itemField;

        [System.Xml.Serialization.XmlElementAttribute("bankAccount", typeof(BankAccountMaskedType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("creditCard", typeof(CreditCardMaskedType), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("tokenInformation", typeof(TokenMaskedType), Order=0)]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
                this.RaisePropertyChanged("Item");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CreditCardMaskedType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string cardNumberField;
        
        private string expirationDateField;
        
        private string cardTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string cardNumber {
            get {
                return this.cardNumberField;
            }
            set {
                this.cardNumberField = value;
                this.RaisePropertyChanged("cardNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
                this.RaisePropertyChanged("expirationDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string cardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
                this.RaisePropertyChanged("cardType");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class TokenMaskedType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string tokenSourceField;
        
        private string tokenNumberField;
        
        private string expirationDateField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string tokenSource {
            get {
                return this.tokenSourceField;
            }
            set {
                this.tokenSourceField = value;
                this.RaisePropertyChanged("tokenSource");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string tokenNumber {
            get {
                return this.tokenNumberField;
            }
            set {
                this.tokenNumberField = value;
                this.RaisePropertyChanged("tokenNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string expirationDate {
            get {
                return this.expirationDateField;
            }
            set {
                this.expirationDateField = value;
                this.RaisePropertyChanged("expirationDate");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerPaymentProfileListItemType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long customerPaymentProfileIdField;
        
        private long customerProfileIdField;
        
        private CustomerAddressType billToField;
        
        private PaymentMaskedType paymentField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long customerPaymentProfileId {
            get {
                return this.customerPaymentProfileIdField;
            }
            set {
                this.customerPaymentProfileIdField = value;
                this.RaisePropertyChanged("customerPaymentProfileId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long customerProfileId {
            get {
                return this.customerProfileIdField;
            }
            set {
                this.customerProfileIdField = value;
                this.RaisePropertyChanged("customerProfileId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CustomerAddressType billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public PaymentMaskedType payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
                this.RaisePropertyChanged("payment");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerPaymentProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerPaymentProfileExType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerPaymentProfileMaskedType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerPaymentProfileBaseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CustomerTypeEnum customerTypeField;
        
        private bool customerTypeFieldSpecified;
        
        private CustomerAddressType billToField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CustomerTypeEnum customerType {
            get {
                return this.customerTypeField;
            }
            set {
                this.customerTypeField = value;
                this.RaisePropertyChanged("customerType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool customerTypeSpecified {
            get {
                return this.customerTypeFieldSpecified;
            }
            set {
                this.customerTypeFieldSpecified = value;
                this.RaisePropertyChanged("customerTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CustomerAddressType billTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
                this.RaisePropertyChanged("billTo");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerPaymentProfileExType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerPaymentProfileType : CustomerPaymentProfileBaseType {
        
        private PaymentType paymentField;
        
        private DriversLicenseType driversLicenseField;
        
        private string taxIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public PaymentType payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
                this.RaisePropertyChanged("payment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DriversLicenseType driversLicense {
            get {
                return this.driversLicenseField;
            }
            set {
                this.driversLicenseField = value;
                this.RaisePropertyChanged("driversLicense");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string taxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
                this.RaisePropertyChanged("taxId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerPaymentProfileExType : CustomerPaymentProfileType {
        
        private long customerPaymentProfileIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long customerPaymentProfileId {
            get {
                return this.customerPaymentProfileIdField;
            }
            set {
                this.customerPaymentProfileIdField = value;
                this.RaisePropertyChanged("customerPaymentProfileId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerPaymentProfileMaskedType : CustomerPaymentProfileBaseType {
        
        private long customerProfileIdField;
        
        private long customerPaymentProfileIdField;
        
        private PaymentMaskedType paymentField;
        
        private DriversLicenseMaskedType driversLicenseField;
        
        private string taxIdField;
        
        private string[] subscriptionIdsField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long customerProfileId {
            get {
                return this.customerProfileIdField;
            }
            set {
                this.customerProfileIdField = value;
                this.RaisePropertyChanged("customerProfileId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long customerPaymentProfileId {
            get {
                return this.customerPaymentProfileIdField;
            }
            set {
                this.customerPaymentProfileIdField = value;
                this.RaisePropertyChanged("customerPaymentProfileId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PaymentMaskedType payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
                this.RaisePropertyChanged("payment");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DriversLicenseMaskedType driversLicense {
            get {
                return this.driversLicenseField;
            }
            set {
                this.driversLicenseField = value;
                this.RaisePropertyChanged("driversLicense");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string taxId {
            get {
                return this.taxIdField;
            }
            set {
                this.taxIdField = value;
                this.RaisePropertyChanged("taxId");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public string[] subscriptionIds {
            get {
                return this.subscriptionIdsField;
            }
            set {
                this.subscriptionIdsField = value;
                this.RaisePropertyChanged("subscriptionIds");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerProfileExType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerProfileMaskedType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerProfileType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubscriptionCustomerProfileType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerProfileBaseType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string merchantCustomerIdField;
        
        private string descriptionField;
        
        private string emailField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string merchantCustomerId {
            get {
                return this.merchantCustomerIdField;
            }
            set {
                this.merchantCustomerIdField = value;
                this.RaisePropertyChanged("merchantCustomerId");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("email");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        [System.Diagnostics.DebuggerStepThrough()]
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CustomerProfileMaskedType))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerProfileExType : CustomerProfileBaseType {
        
        private long customerProfileIdField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long customerProfileId {
            get {
                return this.customerProfileIdField;
            }
            set {
                this.customerProfileIdField = value;
                this.RaisePropertyChanged("customerProfileId");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerProfileMaskedType : CustomerProfileExType {
        
        private CustomerPaymentProfileMaskedType[] paymentProfilesField;
        
        private CustomerAddressExType[] shipToListField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public CustomerPaymentProfileMaskedType[] paymentProfiles {
            get {
                return this.paymentProfilesField;
            }
            set {
                this.paymentProfilesField = value;
                this.RaisePropertyChanged("paymentProfiles");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public CustomerAddressExType[] shipToList {
            get {
                return this.shipToListField;
            }
            set {
                this.shipToListField = value;
                this.RaisePropertyChanged("shipToList");
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3062.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://api.authorize.net/soap/v1/")]
    public class CustomerProfileType : CustomerProfileBaseType {
        
        private CustomerPaymentProfileType[] paymentProfilesField;
        
        private CustomerAddressType[] shipToListField;

        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        public CustomerPaymentProfileType[] paymentProfiles {
            get {
                return this.paymentProfilesField;
            }
            set {
                this.paymentProfilesField = value;
                this.RaisePropertyChanged("paymentProfiles");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        public CustomerAddressType[] shipToList {
            get {
                return this.shipToListField;
            }
            set {
                this.shipToListField = value;
                this.RaisePropertyChanged("shipToList");
            }
        }
    }
}
