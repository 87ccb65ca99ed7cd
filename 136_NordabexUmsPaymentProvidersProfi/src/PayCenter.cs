namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    using System;
    
    
    /// <summary>
    ///  Represents details about the transaction.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSEventReport))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSEventWithTransactionDetailReport))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSTransactionReport {
        private string transactionStatusField;
        private string paymentTypeField;
        private string nameOnAccountField;
        private string transactionNumberField;
        private string referenceNumberField;
        private string customerNumberField;
        private string operationTypeField;
        private string locationNameField;
        private System.DateTime transactionDateTimeField;
        private decimal totalAmountField;
        private string authResponseField;
        private string paymentOriginField;
        private string settlementStatusField;
        private string accountNumberField;
        private string checkNumberField;
        private string customerField1Field;
        private string customerField2Field;
        private string customerField3Field;
        private string transactionField1Field;
        private string transactionField2Field;
        private string transactionField3Field;
        private string thirdPartyReferenceNumberField;
        private string auditUserNameField;
        private string ownerApplicationField;
        private string receivingApplicationField;
        private long ownerAppReferenceIdField;
        private string returnCodeField;
        
        /// <summary>
        ///  The current transaction status name,
        ///  such as &apos;Pending&apos; or
        ///  &apos;Rejected&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string TransactionStatus {
            get {
                return this.transactionStatusField;
            }
            set {
                this.transactionStatusField = value;
            }
        }
        
        /// <summary>
        ///  The method of payment, such as &apos;eCheck&apos; or &apos;VISA&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PaymentType {
            get {
                return this.paymentTypeField;
            }
            set {
                this.paymentTypeField = value;
            }
        }
        
        /// <summary>
        ///  The name on the account.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string NameOnAccount {
            get {
                return this.nameOnAccountField;
            }
            set {
                this.nameOnAccountField = value;
            }
        }
        
        /// <summary>
        ///  The transaction number, such as &apos;3757&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        /// <summary>
        ///  The reference number, such as &apos;40020570111735&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        /// <summary>
        ///  The customer number, such as &apos;1234567&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CustomerNumber {
            get {
                return this.customerNumberField;
            }
            set {
                this.customerNumberField = value;
            }
        }
        
        /// <summary>
        ///  The name of the operation type, such as &apos;Online Payment&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string OperationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }
        
        /// <summary>
        ///  The location name, such as &apos;Backend Location&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
        
        /// <summary>
        ///  The date and time of the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime TransactionDateTime {
            get {
                return this.transactionDateTimeField;
            }
            set {
                this.transactionDateTimeField = value;
            }
        }
        
        /// <summary>
        ///  The total amount of the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal TotalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        /// <summary>
        ///  Authorization response name, such as &apos;None&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string AuthResponse {
            get {
                return this.authResponseField;
            }
            set {
                this.authResponseField = value;
            }
        }
        
        /// <summary>
        ///  The name of the origin of the payment, such as &apos;Back Office&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string PaymentOrigin {
            get {
                return this.paymentOriginField;
            }
            set {
                this.paymentOriginField = value;
            }
        }
        
        /// <summary>
        ///  The name of the transaction settlement status, 
        ///  such as &apos;Settled&apos; or
        ///  &apos;Rejected&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string SettlementStatus {
            get {
                return this.settlementStatusField;
            }
            set {
                this.settlementStatusField = value;
            }
        }
        
        /// <summary>
        ///  The account number, if checking.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        /// <summary>
        ///  The check number, if a check, such as &apos;1001&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string CheckNumber {
            get {
                return this.checkNumberField;
            }
            set {
                this.checkNumberField = value;
            }
        }
        
        /// <summary>
        ///  The first customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string CustomerField1 {
            get {
                return this.customerField1Field;
            }
            set {
                this.customerField1Field = value;
            }
        }
        
        /// <summary>
        ///  The second customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string CustomerField2 {
            get {
                return this.customerField2Field;
            }
            set {
                this.customerField2Field = value;
            }
        }
        
        /// <summary>
        ///  The third customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string CustomerField3 {
            get {
                return this.customerField3Field;
            }
            set {
                this.customerField3Field = value;
            }
        }
        
        /// <summary>
        ///  The first transaction-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string TransactionField1 {
            get {
                return this.transactionField1Field;
            }
            set {
                this.transactionField1Field = value;
            }
        }
        
        /// <summary>
        ///  The second transaction-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string TransactionField2 {
            get {
                return this.transactionField2Field;
            }
            set {
                this.transactionField2Field = value;
            }
        }
        
        /// <summary>
        ///  The third transaction-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string TransactionField3 {
            get {
                return this.transactionField3Field;
            }
            set {
                this.transactionField3Field = value;
            }
        }
        
        /// <summary>
        ///  The third-party reference number
        ///  assigned by the PSn Partner.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string ThirdPartyReferenceNumber {
            get {
                return this.thirdPartyReferenceNumberField;
            }
            set {
                this.thirdPartyReferenceNumberField = value;
            }
        }
        
        /// <summary>
        ///  The name of the user responsible for the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string AuditUserName {
            get {
                return this.auditUserNameField;
            }
            set {
                this.auditUserNameField = value;
            }
        }
        
        /// <summary>
        ///  The name of the source application, such as &apos;BACKEND&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string OwnerApplication {
            get {
                return this.ownerApplicationField;
            }
            set {
                this.ownerApplicationField = value;
            }
        }
        
        /// <summary>
        ///  The name of the receiving application.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public string ReceivingApplication {
            get {
                return this.receivingApplicationField;
            }
            set {
                this.receivingApplicationField = value;
            }
        }
        
        /// <summary>
        ///  The reference number assigned by the source application.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public long OwnerAppReferenceId {
            get {
                return this.ownerAppReferenceIdField;
            }
            set {
                this.ownerAppReferenceIdField = value;
            }
        }
        
        /// <summary>
        ///  The return code associated with an error, if any,
        ///  such as &apos;ExtendedData:ACHCode,Value:XX&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string ReturnCode {
            get {
                return this.returnCodeField;
            }
            set {
                this.returnCodeField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents information about a scheduled collection attempt.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCollectionAttempt {
        private byte attemptField;
        private string collectionStatusField;
        private string originallyScheduledField;
        private string referenceNumberField;
        
        /// <summary>
        ///  The number of times the system has tried to collect this item (1-5).
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public byte Attempt {
            get {
                return this.attemptField;
            }
            set {
                this.attemptField = value;
            }
        }
        
        /// <summary>
        ///  The status of this collection attempt, such as
        ///  &apos;Attempted&apos; or &apos;Scheduled&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CollectionStatus {
            get {
                return this.collectionStatusField;
            }
            set {
                this.collectionStatusField = value;
            }
        }
        
        /// <summary>
        ///  The date and time the collection attempt is scheduled for.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OriginallyScheduled {
            get {
                return this.originallyScheduledField;
            }
            set {
                this.originallyScheduledField = value;
            }
        }
        
        /// <summary>
        ///  The retail provider processing system reference number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents details about a collection item in a group of collection items.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCollectionItem {
        private string collectionItemTypeField;
        private string amountField;
        private string statusField;
        private byte currentAttemptField;
        private byte attemptsRemainingField;
        private WSCollectionAttempt[] wsCollectionAttemptsField;
        
        /// <summary>
        ///  The type of collection item, such as &apos;Premium&apos; or &apos;Transaction Fee&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string CollectionItemType {
            get {
                return this.collectionItemTypeField;
            }
            set {
                this.collectionItemTypeField = value;
            }
        }
        
        /// <summary>
        ///  The amount of the item, such as &apos;100.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <summary>
        ///  Represents the status of the collection item,
        ///  such as &apos;Unscheduled&apos; or &apos;Scheduled&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        /// <summary>
        ///  The current collection attempt, such as &apos;2&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public byte CurrentAttempt {
            get {
                return this.currentAttemptField;
            }
            set {
                this.currentAttemptField = value;
            }
        }
        
        /// <summary>
        ///  The attempts remaining for this item, such as &apos;3&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public byte AttemptsRemaining {
            get {
                return this.attemptsRemainingField;
            }
            set {
                this.attemptsRemainingField = value;
            }
        }
        
        /// <summary>
        ///  The collection attempts for this collection item.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public WSCollectionAttempt[] WsCollectionAttempts {
            get {
                return this.wsCollectionAttemptsField;
            }
            set {
                this.wsCollectionAttemptsField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents detailed collection information about this collection.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCollectionDetail {
        private string returnDateField;
        private string collectionAmountField;
        private string referenceNumberField;
        private string transactionNumberField;
        private string originalAmountField;
        private string nameOnAccountField;
        private string effectiveDateField;
        private string field1Field;
        private string field2Field;
        private string field3Field;
        private WSCollectionItem[] wsCollectionItemsField;
        
        /// <summary>
        ///  This item&apos;s return date.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public String ReturnDate {
            get {
                return this.returnDateField;
            }
            set {
                this.returnDateField = value;
            }
        }
        
        /// <summary>
        ///  The collection amount, such as &apos;116.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CollectionAmount {
            get {
                return this.collectionAmountField;
            }
            set {
                this.collectionAmountField = value;
            }
        }
        
        /// <summary>
        ///  The retail processing system reference number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        /// <summary>
        ///  The retail transaction number, such as &apos;404269&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        /// <summary>
        ///  The original amount, such as &apos;116.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string OriginalAmount {
            get {
                return this.originalAmountField;
            }
            set {
                this.originalAmountField = value;
            }
        }
        
        /// <summary>
        ///  The name on the account for this location.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string NameOnAccount {
            get {
                return this.nameOnAccountField;
            }
            set {
                this.nameOnAccountField = value;
            }
        }
        
        /// <summary>
        ///  The effective date this collection item should start collecting.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string EffectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <summary>
        ///  The first customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Field1 {
            get {
                return this.field1Field;
            }
            set {
                this.field1Field = value;
            }
        }
        
        /// <summary>
        ///  The second customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Field2 {
            get {
                return this.field2Field;
            }
            set {
                this.field2Field = value;
            }
        }
        
        /// <summary>
        ///  The third customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Field3 {
            get {
                return this.field3Field;
            }
            set {
                this.field3Field = value;
            }
        }
        
        /// <summary>
        ///  Representing a group of collection items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute(Order=10)]
        public WSCollectionItem[] WsCollectionItems {
            get {
                return this.wsCollectionItemsField;
            }
            set {
                this.wsCollectionItemsField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents information about a collection operation.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCollection {
        private long collectionIdField;
        private string locationField;
        private string returnDateField;
        private string nameOnAccountField;
        private string transactionNumberField;
        private string field1Field;
        private string field2Field;
        private string field3Field;
        private string referenceNumberField;
        private string faceAmountField;
        private string collectionAmountField;
        
        /// <summary>
        ///  The unique collection id for this collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long CollectionId {
            get {
                return this.collectionIdField;
            }
            set {
                this.collectionIdField = value;
            }
        }
        
        /// <summary>
        ///  The PSn location Id.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <summary>
        ///  The date of the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ReturnDate {
            get {
                return this.returnDateField;
            }
            set {
                this.returnDateField = value;
            }
        }
        
        /// <summary>
        ///  The name on the account, such as &apos;TEST ACCOUNT&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string NameOnAccount {
            get {
                return this.nameOnAccountField;
            }
            set {
                this.nameOnAccountField = value;
            }
        }
        
        /// <summary>
        ///  The transaction number, such as &apos;223344&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        /// <summary>
        ///  The first customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Field1 {
            get {
                return this.field1Field;
            }
            set {
                this.field1Field = value;
            }
        }
        
        /// <summary>
        ///  The second customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Field2 {
            get {
                return this.field2Field;
            }
            set {
                this.field2Field = value;
            }
        }
        
        /// <summary>
        ///  The third customer-defined field.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Field3 {
            get {
                return this.field3Field;
            }
            set {
                this.field3Field = value;
            }
        }
        
        /// <summary>
        ///  The retail processing system 
        ///  reference number, such as &apos;1234567890&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        /// <summary>
        ///  The face amount of this collection, such as &apos;1.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string FaceAmount {
            get {
                return this.faceAmountField;
            }
            set {
                this.faceAmountField = value;
            }
        }
        
        /// <summary>
        ///  The collection amount of this collection, such as &apos;38.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string CollectionAmount {
            get {
                return this.collectionAmountField;
            }
            set {
                this.collectionAmountField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents information about a checks collection setting.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCollectionSetting {
        private string processingSystemField;
        private string locationField;
        private string collectionSettingsNameField;
        private bool enabledField;
        private byte principalAttemptsField;
        private string timeFinalPresentmentField;
        private string feeAttemptsField;
        private string stateFeeOverrideAmountField;
        private string minDaysFirstPresentmentField;
        private string minDaysLastPresentmentField;
        private string manualRepresentmentField;
        private byte daysBeforeClearField;
        
        /// <summary>
        ///  The retail provider processing system, such as &apos;PayCenter&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ProcessingSystem {
            get {
                return this.processingSystemField;
            }
            set {
                this.processingSystemField = value;
            }
        }
        
        /// <summary>
        ///  Shows the location for this checks collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <summary>
        ///  Collection settings name, such as &apos;SetupName&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CollectionSettingsName {
            get {
                return this.collectionSettingsNameField;
            }
            set {
                this.collectionSettingsNameField = value;
            }
        }
        
        /// <summary>
        ///  Represents whether this collection is enabled.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public bool Enabled {
            get {
                return this.enabledField;
            }
            set {
                this.enabledField = value;
            }
        }
        
        /// <summary>
        ///  Represents the number of collect attempts, such as &apos;1&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public byte PrincipalAttempts {
            get {
                return this.principalAttemptsField;
            }
            set {
                this.principalAttemptsField = value;
            }
        }
        
        /// <summary>
        ///  Represents the time the final presentment will take place, such as
        ///  &apos;15:30&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string TimeFinalPresentment {
            get {
                return this.timeFinalPresentmentField;
            }
            set {
                this.timeFinalPresentmentField = value;
            }
        }
        
        /// <summary>
        ///  Represents the number of collections to attempt before trying to
        ///  collect the transaction fee, such as &apos;1&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string FeeAttempts {
            get {
                return this.feeAttemptsField;
            }
            set {
                this.feeAttemptsField = value;
            }
        }
        
        /// <summary>
        ///  Represents a state fee override amount,
        ///  such as &apos;1.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string StateFeeOverrideAmount {
            get {
                return this.stateFeeOverrideAmountField;
            }
            set {
                this.stateFeeOverrideAmountField = value;
            }
        }
        
        /// <summary>
        ///  Represents the minimum number of days until the first presentment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string MinDaysFirstPresentment {
            get {
                return this.minDaysFirstPresentmentField;
            }
            set {
                this.minDaysFirstPresentmentField = value;
            }
        }
        
        /// <summary>
        ///  Represents the minimum number of days until the last presentment.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string MinDaysLastPresentment {
            get {
                return this.minDaysLastPresentmentField;
            }
            set {
                this.minDaysLastPresentmentField = value;
            }
        }
        
        /// <summary>
        ///  Represents minimum number of days between manual representments.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ManualRepresentment {
            get {
                return this.manualRepresentmentField;
            }
            set {
                this.manualRepresentmentField = value;
            }
        }
        
        /// <summary>
        ///  Represents the number of days before the transaction will clear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public byte DaysBeforeClear {
            get {
                return this.daysBeforeClearField;
            }
            set {
                this.daysBeforeClearField = value;
            }
        }
    }
    
    /// <summary>
    ///  Represents ACH transaction details.
    /// </summary>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSTransactionDetail {
        private int entityIdField;
        private int locationIdField;
        private string customerNumberField;
        private WSPaymentOrigin paymentOriginField;
        private WSAccountType accountTypeField;
        private WSReportOperationType operationTypeField;
        private WSReportTransactionStatus transactionStatusField;
        private WSSettlementStatus settlementStatusField;
        private System.DateTime effectiveDateField;
        private System.DateTime transactionDateField;
        private string descriptionField;
        private string sourceApplicationField;
        private WSReportSettlementType originatingAsField;
        private WSAuthResponseCode authResponseField;
        private decimal totalAmountField;
        private string referenceNumberField;
        private string transactionNumberField;
        private string field1Field;
        private string field2Field;
        private string field3Field;
        private string displayAccountNumberField;
        private string emailAddressField;
        private WSNotificationMethod notificationMethodField;
        
        private WSFaceFeeType faceFeeTypeField;
        
        /// <summary>
        ///  The unique EntityId,
        ///  such as &apos;10006&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
        
        /// <summary>
        ///  The location ID,
        ///  such as &apos;12345&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int LocationId {
            get {
                return this.locationIdField;
            }
            set {
                this.locationIdField = value;
            }
        }
        
        /// <summary>
        ///  The customer number, such as &apos;7654321&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CustomerNumber {
            get {
                return this.customerNumberField;
            }
            set {
                this.customerNumberField = value;
            }
        }
        
        /// <summary>
        ///  The origin of the payment, such as &apos;BackOffice&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public WSPaymentOrigin PaymentOrigin {
            get {
                return this.paymentOriginField;
            }
            set {
                this.paymentOriginField = value;
            }
        }
        
        /// <summary>
        ///  The type of account.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public WSAccountType AccountType {
            get {
                return this.accountTypeField;
            }
            set {
                this.accountTypeField = value;
            }
        }
        
        /// <summary>
        ///  The operation type, such as &apos;Sale&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public WSReportOperationType OperationType {
            get {
                return this.operationTypeField;
            }
            set {
                this.operationTypeField = value;
            }
        }
        
        /// <summary>
        ///  The current transaction status,
        ///  such as &apos;Problem&apos; or &apos;Canceled&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public WSReportTransactionStatus TransactionStatus {
            get {
                return this.transactionStatusField;
            }
            set {
                this.transactionStatusField = value;
            }
        }
        
        /// <summary>
        ///  The current transaction settlement status, such as &apos;Settled&apos; or
        ///  &apos;Rejected&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public WSSettlementStatus SettlementStatus {
            get {
                return this.settlementStatusField;
            }
            set {
                this.settlementStatusField = value;
            }
        }
        
        /// <summary>
        ///  The expected effective date of the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public System.DateTime EffectiveDate {
            get {
                return this.effectiveDateField;
            }
            set {
                this.effectiveDateField = value;
            }
        }
        
        /// <summary>
        ///  The date of the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public System.DateTime TransactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
        
        /// <summary>
        ///  The description of the transaction.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <summary>
        ///  The name of the source application, such as &apos;Back Office&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string SourceApplication {
            get {
                return this.sourceApplicationField;
            }
            set {
                this.sourceApplicationField = value;
            }
        }
        
        /// <summary>
        ///  The settlement type the transaction originated as.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public WSReportSettlementType OriginatingAs {
            get {
                return this.originatingAsField;
            }
            set {
                this.originatingAsField = value;
            }
        }
        
        /// <summary>
        ///  The authorization response code.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public WSAuthResponseCode AuthResponse {
            get {
                return this.authResponseField;
            }
            set {
                this.authResponseField = value;
            }
        }
        
        /// <summary>
        ///  The total amount of the transaction, such as &apos;15.00&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public decimal TotalAmount {
            get {
                return this.totalAmountField;
            }
            set {
                this.totalAmountField = value;
            }
        }
        
        /// <summary>
        ///  The reference number, such as &apos;123456789&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
        
        /// <summary>
        ///  The transaction number, such as &apos;3757&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string TransactionNumber {
            get {
                return this.transactionNumberField;
            }
            set {
                this.transactionNumberField = value;
            }
        }
        
        /// <summary>
        ///  The customer-defined Field1.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string Field1 {
            get {
                return this.field1Field;
            }
            set {
                this.field1Field = value;
            }
        }
        
        /// <summary>
        ///  The customer-defined Field2.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Field2 {
            get {
                return this.field2Field;
            }
            set {
                this.field2Field = value;
            }
        }
        
        /// <summary>
        ///  The customer-defined Field3.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string Field3 {
            get {
                return this.field3Field;
            }
            set {
                this.field3Field = value;
            }
        }
        
        /// <summary>
        ///  The display account number.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string DisplayAccountNumber {
            get {
                return this.displayAccountNumberField;
            }
            set {
                this.displayAccountNumberField = value;
            }
        }
        
        /// <summary>
        ///  The email address of the customer.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string EmailAddress {
            get {
                return this.emailAddressField;
            }
            set {
                this.emailAddressField = value;
            }
        }
        
        /// <summary>
        ///  The notification method.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public WSNotificationMethod NotificationMethod {
            get {
                return this.notificationMethodField;
            }
            set {
                this.notificationMethodField = value;
            }
        }
        
        /// <summary>
        ///  The FaceFeeType, such as &apos;Flat&apos; or &apos;Percentage&apos;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public WSFaceFeeType FaceFeeType {
            get {
                return this.faceFeeTypeField;
            }
            set {
                this.faceFeeTypeField = value;
            }
        }
    }
}
