namespace Nordabex.Ums.PaymentProviders.ProfitStars.Client {
    using System.Data;
    using System.Threading.Tasks;
    
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.ServiceModel.ServiceContractAttribute(Namespace="https://ssl.selectpayment.com/PV", ConfigurationName="Nordabex.Ums.PaymentProviders.ProfitStars.Client.TransactionReportingSoap")]
	public interface TransactionReportingSoap
	{
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/TransactionReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		System.Data.DataSet TransactionReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/TransactionReport", ReplyAction="*")]
		System.Threading.Tasks.Task<System.Data.DataSet> TransactionReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetTransactionReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSTransactionReport[] GetTransactionReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetTransactionReport", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSTransactionReport[]> GetTransactionReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, WSReportDateType wsdateType, string fromAmount, string toAmount);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/HistoricalEventReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		System.Data.DataSet HistoricalEventReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/HistoricalEventReport", ReplyAction="*")]
		System.Threading.Tasks.Task<System.Data.DataSet> HistoricalEventReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEventReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventReport[] GetHistoricalEventReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEventReport", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventReport[]> GetHistoricalEventReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEventWithTransactionDetailReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventWithTransactionDetailReport[] GetHistoricalEventWithTransactionDetailReport(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, WSFaceFeeType wsfaceFeeType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEventWithTransactionDetailReport", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventWithTransactionDetailReport[]> GetHistoricalEventWithTransactionDetailReportAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent wstransEvent, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, WSFaceFeeType wsfaceFeeType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEvents", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventReport[] GetHistoricalEvents(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent[] wstransEvents, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetHistoricalEvents", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSEventReport[]> GetHistoricalEventsAsync(long storeId, string storeKey, int entityId, WSDisplayFields[] wsdisplayFields, int[] locationIds, WSTransactionEvent[] wstransEvents, WSTransactionStatus[] wstransStatus, WSSettlementType[] wssettlementType, WSPaymentType wspaymentType, WSPaymentOrigin[] wspaymentOrigin, WSSettlementStatus[] wssettlementStatus, WSAuthResponseCode wsauthResponseCode, WSOperationType wsopType, System.DateTime beginTransDate, System.DateTime endTransDate, string fromAmount, string toAmount);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/CreditandDebitReports", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		System.Data.DataSet CreditandDebitReports(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/CreditandDebitReports", ReplyAction="*")]
		System.Threading.Tasks.Task<System.Data.DataSet> CreditandDebitReportsAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCreditandDebitReports", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCreditDebitReport[] GetCreditandDebitReports(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate);

		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCreditandDebitReports", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCreditDebitReport[]> GetCreditandDebitReportsAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime beginDate, System.DateTime endDate);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/CreditsandDebitsTransactionDetailReport", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSSettlementBatch[] CreditsandDebitsTransactionDetailReport(long storeId, string storeKey, int entityId, long batchId);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/CreditsandDebitsTransactionDetailReport", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSSettlementBatch[]> CreditsandDebitsTransactionDetailReportAsync(long storeId, string storeKey, int entityId, long batchId);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionSettings", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollectionSetting[] GetCollectionSettings(long storeId, string storeKey, int entityId);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionSettings", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollectionSetting[]> GetCollectionSettingsAsync(long storeId, string storeKey, int entityId);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionReportBuilder", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollection[] GetCollectionReportBuilder(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime returnedBeginDate, System.DateTime returnedEndDate);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionReportBuilder", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollection[]> GetCollectionReportBuilderAsync(long storeId, string storeKey, int entityId, int[] locationIds, System.DateTime returnedBeginDate, System.DateTime returnedEndDate);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionDetails", ReplyAction="*")]
		[System.ServiceModel.XmlSerializerFormatAttribute]
		Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollectionDetail GetCollectionDetails(long storeId, string storeKey, int entityId, long collectionId);
		
		[System.ServiceModel.OperationContractAttribute(Action="https://ssl.selectpayment.com/PV/GetCollectionDetails", ReplyAction="*")]
		System.Threading.Tasks.Task<Nordabex.Ums.PaymentProviders.ProfitStars.Client.WSCollectionDetail> GetCollectionDetailsAsync(long storeId, string storeKey, int entityId, long collectionId);
	}
}
