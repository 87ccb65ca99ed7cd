namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSSettlementBatch
    {
        
        private WSReportEntryType entryTypeField;
        
        private string batchDescriptionField;
        
        private string reasonField;
        
        private decimal amountField;
        
        private WSTransactionDetail transactionDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public WSReportEntryType EntryType
        {
            get
            {
                return this.entryTypeField;
            }
            set
            {
                this.entryTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BatchDescription
        {
            get
            {
                return this.batchDescriptionField;
            }
            set
            {
                this.batchDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Reason
        {
            get
            {
                return this.reasonField;
            }
            set
            {
                this.reasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public WSTransactionDetail transactionDetails
        {
            get
            {
                return this.transactionDetailsField;
            }
            set
            {
                this.transactionDetailsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSCreditDebitReport
    {
        
        private string batchStatusField;
        
        private System.DateTime effectiveDateField;
        
        private long batchIdField;
        
        private string descriptionField;
        
        private decimal amountField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string BatchStatus
        {
            get
            {
                return this.batchStatusField;
            }
            set
            {
                this.batchStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDateField;
            }
            set
            {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long BatchId
        {
            get
            {
                return this.batchIdField;
            }
            set
            {
                this.batchIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Amount
        {
            get
            {
                return this.amountField;
            }
            set
            {
                this.amountField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WSEventWithTransactionDetailReport))]
    public class WSEventReport : WSTransactionReport
    {
        
        private System.DateTime eventDateTimeField;
        
        private string eventTypeField;
        
        private string eventDatastringField;
        
        private string noticeOfChangeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public System.DateTime EventDateTime
        {
            get
            {
                return this.eventDateTimeField;
            }
            set
            {
                this.eventDateTimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string EventType
        {
            get
            {
                return this.eventTypeField;
            }
            set
            {
                this.eventTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string EventDatastring
        {
            get
            {
                return this.eventDatastringField;
            }
            set
            {
                this.eventDatastringField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string NoticeOfChange
        {
            get
            {
                return this.noticeOfChangeField;
            }
            set
            {
                this.noticeOfChangeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="https://ssl.selectpayment.com/PV")]
    public class WSEventWithTransactionDetailReport : WSEventReport
    {
        
        private string sequenceIdField;
        
        private string batchNumberField;
        
        private string originatedAsField;
        
        private string isDuplicateField;
        
        private System.DateTime effectiveDateField;
        
        private string faceFeeTypeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SequenceId
        {
            get
            {
                return this.sequenceIdField;
            }
            set
            {
                this.sequenceIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string BatchNumber
        {
            get
            {
                return this.batchNumberField;
            }
            set
            {
                this.batchNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string OriginatedAs
        {
            get
            {
                return this.originatedAsField;
            }
            set
            {
                this.originatedAsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string IsDuplicate
        {
            get
            {
                return this.isDuplicateField;
            }
            set
            {
                this.isDuplicateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public System.DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDateField;
            }
            set
            {
                this.effectiveDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string FaceFeeType
        {
            get
            {
                return this.faceFeeTypeField;
            }
            set
            {
                this.faceFeeTypeField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class TransactionReportingSoapClient : System.ServiceModel.ClientBase<TransactionReportingSoap>, TransactionReportingSoap
    {

        public TransactionReportingSoapClient()
        {
        }

        public TransactionReportingSoapClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {
        }

        public TransactionReportingSoapClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public TransactionReportingSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public TransactionReportingSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public System.Data.DataSet TransactionReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount)
        {
            return base.Channel.TransactionReport(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, wsdateType, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> TransactionReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount)
        {
            return base.Channel.TransactionReportAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, wsdateType, fromAmount, toAmount);
        }

        public WSTransactionReport[] GetTransactionReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount)
        {
            return base.Channel.GetTransactionReport(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, wsdateType, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<WSTransactionReport[]> GetTransactionReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount)
        {
            return base.Channel.GetTransactionReportAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, wsdateType, fromAmount, toAmount);
        }

        public System.Data.DataSet HistoricalEventReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.HistoricalEventReport(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> HistoricalEventReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.HistoricalEventReportAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public WSEventReport[] GetHistoricalEventReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEventReport(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<WSEventReport[]> GetHistoricalEventReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEventReportAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public WSEventWithTransactionDetailReport[] GetHistoricalEventWithTransactionDetailReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, WSFaceFeeType wsfaceFeeType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEventWithTransactionDetailReport(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, wsfaceFeeType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<WSEventWithTransactionDetailReport[]> GetHistoricalEventWithTransactionDetailReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, WSFaceFeeType wsfaceFeeType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEventWithTransactionDetailReportAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvent, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, wsfaceFeeType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public WSEventReport[] GetHistoricalEvents(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent[] wstransEvents, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEvents(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvents, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public System.Threading.Tasks.Task<WSEventReport[]> GetHistoricalEventsAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent[] wstransEvents, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount)
        {
            return base.Channel.GetHistoricalEventsAsync(storeId, storeKey, entityId, wsdisplayFields, locationIds, wstransEvents, wstransStatus, wssettlementType, wspaymentType, wspaymentOrigin, wssettlementStatus, wsauthResponseCode, wsopType, beginTransDate, endTransDate, fromAmount, toAmount);
        }

        public System.Data.DataSet CreditandDebitReports(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate)
        {
            return base.Channel.CreditandDebitReports(storeId, storeKey, entityId, locationIds, beginDate, endDate);
        }

        public System.Threading.Tasks.Task<System.Data.DataSet> CreditandDebitReportsAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate)
        {
            return base.Channel.CreditandDebitReportsAsync(storeId, storeKey, entityId, locationIds, beginDate, endDate);
        }

        public WSCreditDebitReport[] GetCreditandDebitReports(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate)
        {
            return base.Channel.GetCreditandDebitReports(storeId, storeKey, entityId, locationIds, beginDate, endDate);
        }

        public System.Threading.Tasks.Task<WSCreditDebitReport[]> GetCreditandDebitReportsAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate)
        {
            return base.Channel.GetCreditandDebitReportsAsync(storeId, storeKey, entityId, locationIds, beginDate, endDate);
        }

        public WSSettlementBatch[] CreditsandDebitsTransactionDetailReport(long storeId, string storeKey, int entityId, long batchId)
        {
            return base.Channel.CreditsandDebitsTransactionDetailReport(storeId, storeKey, entityId, batchId);
        }

        public System.Threading.Tasks.Task<WSSettlementBatch[]> CreditsandDebitsTransactionDetailReportAsync(long storeId, string storeKey, int entityId, long batchId)
        {
            return base.Channel.CreditsandDebitsTransactionDetailReportAsync(storeId, storeKey, entityId, batchId);
        }

        public WSCollectionSetting[] GetCollectionSettings(long storeId, string storeKey, int entityId)
        {
            return base.Channel.GetCollectionSettings(storeId, storeKey, entityId);
        }

        public System.Threading.Tasks.Task<WSCollectionSetting[]> GetCollectionSettingsAsync(long storeId, string storeKey, int entityId)
        {
            return base.Channel.GetCollectionSettingsAsync(storeId, storeKey, entityId);
        }

        public WSCollection[] GetCollectionReportBuilder(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime returnedBeginDate, System.DateTime returnedEndDate)
        {
            return base.Channel.GetCollectionReportBuilder(storeId, storeKey, entityId, locationIds, returnedBeginDate, returnedEndDate);
        }

        public System.Threading.Tasks.Task<WSCollection[]> GetCollectionReportBuilderAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime returnedBeginDate, System.DateTime returnedEndDate)
        {
            return base.Channel.GetCollectionReportBuilderAsync(storeId, storeKey, entityId, locationIds, returnedBeginDate, returnedEndDate);
        }

        public WSCollectionDetail GetCollectionDetails(long storeId, string storeKey, int entityId, long collectionId)
        {
            return base.Channel.GetCollectionDetails(storeId, storeKey, entityId, collectionId);
        }

        public System.Threading.Tasks.Task<WSCollectionDetail> GetCollectionDetailsAsync(long storeId, string storeKey, int entityId, long collectionId)
        {
            return base.Channel.GetCollectionDetailsAsync(storeId, storeKey, entityId, collectionId);
        }
    }
}
