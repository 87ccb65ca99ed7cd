/*
 * Declares the WCF service contract for batch-style operations: imports, exports, billing,
 * delinquency, deposits, refunds, payments, communications and related jobs. Most operations take
 * their limits either as an XML string or as a limit-option model, and return an int, a Guid or a
 * data table. Many int-returning jobs have companion lookups, such as QueryStatus, TotalRecords,
 * GetProcessErrorRecords, GetExportBillData and GetUsageGroupingData, that take a process ID to
 * read status, counts, errors or output afterward. The contract extends IProcessBase. It also
 * lists the known types the serializer may meet where a signature declares only a base type, an
 * interface collection or object.
 */
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ACH;
using NORDABEX.UMS.Shared.Models.Accounting;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.ExternalInterfaces.BillExport;
using NORDABEX.UMS.Shared.Models.Inventory;
using NORDABEX.UMS.Shared.Models.MassAddUDCWizard;
using NORDABEX.UMS.Shared.Models.Notifications;
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using NORDABEX.UMS.Shared.Models.Rates;
using NORDABEX.UMS.Shared.Models.RefundProcess;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.ServiceRequests;
using NORDABEX.UMS.Shared.Models.Transactions;
using NORDABEX.UMS.Shared.Models.UDCs;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    #region Process Interface
    // Changing this Namespace changes the XML names on the wire, so clients built against the
    // current contract would no longer match. The ServiceKnownType list tells the serializer which
    // concrete types may appear where a signature declares a base type, an IEnumerable or object.
    // A type sent that way but missing from the list fails serialization at runtime, so any new
    // result or error collection returned through such a slot must be added to the list.
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("process")]
    [ServiceKnownType(typeof(Shared.Models.Payments.RecurringPayments.CreditCardProcessResult))]
    [ServiceKnownType(typeof(SearchResultBase))]
    [ServiceKnownType(typeof(SearchResultBase[]))]
    [ServiceKnownType(typeof(SearchResultBundle))]
    [ServiceKnownType(typeof(CustomerLocationResult))]
    [ServiceKnownType(typeof(CustomerLocationResult[]))]
    [ServiceKnownType(typeof(ACHExportResult))]
    [ServiceKnownType(typeof(BatchEntryPayment))]
    [ServiceKnownType(typeof(ImportRecordsContainer))]
    [ServiceKnownType(typeof(BatchEntryPayment[]))]
    [ServiceKnownType(typeof(InvalidOperationException))]
    [ServiceKnownType(typeof(SearchProcessStatus))]
    [ServiceKnownType(typeof(FacadeException))]
    [ServiceKnownType(typeof(ModelCollection<RefundWarningsModel>))]
    [ServiceKnownType(typeof(Shared.Models.RefundProcess.RefundProcessResult))]
    [ServiceKnownType(typeof(DataTable))]
    [ServiceKnownType(typeof(DataSet))]
    [ServiceKnownType(typeof(PostTransactionResult))]
    [ServiceKnownType(typeof(ProcessDepositResult))]
    [ServiceKnownType(typeof(ModelCollection<ServiceLocationItemError>))]
    [ServiceKnownType(typeof(BatchProcessResult))]
    [ServiceKnownType(typeof(RefundChecksResult))]
    [ServiceKnownType(typeof(ModelCollection<AdjustmentItemError>))]
    [ServiceKnownType(typeof(ModelCollection<TransactionRecordError>))]
    [ServiceKnownType(typeof(ModelCollection<ReversibleTransactionErrorRecord>))]
    [ServiceKnownType(typeof(ModelCollection<UsageBasedRateChangeError>))]
    [ServiceKnownType(typeof(ModelCollection<CustomerContactWizardErrorRecord>))]
    [ServiceKnownType(typeof(ModelCollection<ExpiringRecurringCreditCard>))]
    [ServiceKnownType(typeof(ModelCollection<AmrDirectResponse>))]
    [ServiceKnownType(typeof(AccountingExportResult))]
    [ServiceKnownType(typeof(PostDepositTransactionLimitOption))]
    [ServiceKnownType(typeof(ModelCollection<ServiceRequest>))]
    [ServiceKnownType(typeof(ModelCollection<ServiceRequestProcessError>))]
    [ServiceKnownType(typeof(CommunicationBatchResult))]
    [ServiceKnownType(typeof(CommunicationResult))]
    [ServiceKnownType(typeof(SendableCommunication))]
    [ServiceKnownType(typeof(SendableCommunicationAccount))]
    [ServiceKnownType(typeof(CommunicationType))]
    [ServiceKnownType(typeof(SendableMessageAttachment))]
    [ServiceKnownType(typeof(SendableCommunicationCustomer))]
    [ServiceKnownType(typeof(SendableCommunicationLocation))]
    [ServiceKnownType(typeof(SendableCommunicationContact))]
    [ServiceKnownType(typeof(ExpiringRecurringCreditCardResult))]
    [ServiceKnownType(typeof(ModelCollection<CommunicationResult>))]
    [ServiceKnownType(typeof(TwilioSubscribeModel))]
    [ServiceKnownType(typeof(TwilioPhoneLookupList))]
    [ServiceKnownType(typeof(ModelCollection<MiscellaneousTransactionErrorRecord>))]
    [ServiceKnownType(typeof(ModelCollection<MandatoryCommunicationError>))]
    [ServiceKnownType(typeof(ModelCollection<MassAddUDCWizardErrorRecord>))]
    [ServiceKnownType(typeof(Dictionary<ExpiringRecurringCreditCard, string>))]
    [ServiceKnownType(typeof(Shared.Models.Billing.ExternalBillExport.OSG.OSGExportResult))]
    [ServiceKnownType(typeof(ModelCollection<TestResultImportWizardErrorRecord>))]
    [ServiceKnownType(typeof(ModelCollection<GenericTestResult>))]
    public interface IProcess : IProcessBase
    {
        // Takes a session ID and a process ID together. GetSessionID returns an int from a process
        // ID alone, so a caller that holds only the process ID can get the first argument from it.
        [OperationContract]
        int QueryStatus(int sessionID, int processID);

        // Identifies the job the same way as QueryStatus, with the session and process ID pair in
        // the same order.
        [OperationContract]
        int TotalRecords(int sessionID, int processID);

        // WCF requires operation names to be unique within a contract, so this is a separate
        // operation rather than an overload. It takes typed TransactionRecord models and returns a
        // Guid, while DeleteTransactions and DeleteTransactions2 take an XML string and return a
        // DataTable.
        [OperationContract]
        Guid DeleteUnpostedTransactions2(ModelCollection<TransactionRecord> transactionRecords, bool voidTrans);

        // The limit option arrives as a plain string, not as a limit-option model, so the contract
        // places no shape on it; only the implementation decides what it accepts.
        [OperationContract]
        int ProcessWorkOrdersFromShutoffs(string strLimitOption, string workOrderXml);

        [OperationContract]
        int ProcessMassChangeRateCode(string strXML);

        [OperationContract]
        int ProcessConservationAllocation(string strXML);

        [OperationContract]
        int ProcessMakeMeterReadCorrection(string strXML);

        [OperationContract]
        int ProcessBillingProcess(string strXML);

        // Five booleans follow the XML in a fixed order. Swapping two of them still compiles, so
        // callers should pass them by name or keep this order exactly.
        [OperationContract]
        int ProcessStatement(string statementXML, bool creditBalance, bool zeroBalance, bool autoPayment, bool blnPrintDuplicate, bool markAsPrinted);

        [OperationContract]
        int ProcessFinalBill(string FinalBillXML);

        [OperationContract]
        int ProcessDeposit(string DepositXML);

        // WCF uses parameter names as element names in the request message. Renaming DepositXML
        // here or on ProcessDeposit would still let C# callers compile, but it would break clients
        // that send the current names.
        [OperationContract]
        int ProcessRefundChecks(string DepositXML);

        // Takes the file contents as Data, while the ExportCassInterface variants take a FilePath
        // or report settings instead.
        [OperationContract]
        int ImportCassInterface(string Data, string ApplicationType, int CompanyId, int UserId);

        [OperationContract]
        int ExportCassInterface2(string FilePath, string ApplicationType, int CompanyId, int UserId);

        // Extends ExportCassInterface2 with a customer DataTable and a CommunicationActivity. It
        // is a separate numbered operation because WCF does not allow overloads that share a name.
        [OperationContract]
        int ExportCassInterface3(string FilePath, string ApplicationType, int CompanyId, int UserId, DataTable CustomerList, CommunicationActivity CommunicationActivity);

        // Unlike the numbered variants, this one takes no file path. It uses two MRTK integers and
        // a template name instead, alongside the same ApplicationType, company, user and customer
        // table.
        [OperationContract]
        int ExportCassInterface(int intMRTKReportDestination, int intMRTKMailingListOrder, string strTemplateName, string ApplicationType, int CompanyId, int UserId, DataTable CustomerList);

        // The raw-string form takes Data with an ApplicationType. The next operation takes an
        // ImportRecordsContainer, which is a declared known type. Both take the same company,
        // user, batch and machine IDs and return a Guid.
        [OperationContract]
        Guid VerifyLockBoxData2(string Data, string ApplicationType, int CompanyId, int UserId, int BatchId, int MachineID);

        [OperationContract]
        Guid VerifyLockBoxData(ImportRecordsContainer RecordsContainer, int CompanyId, int UserId, int BatchId, int MachineID);

        [OperationContract]
        Guid ImportLockBoxData2(string Data, string ApplicationType, int CompanyId, int UserId, int BatchId, int MachineID);

        // Parameter names here use CompanyID, UserID and BatchID, while VerifyLockBoxData uses
        // CompanyId, UserId and BatchId. Because names are wire element names, each must stay
        // exactly as declared.
        [OperationContract]
        Guid ImportLockBoxData(ImportRecordsContainer RecordsContainer, int CompanyID, int UserID, int BatchID, int MachineID);

        // Three of the eleven positional parameters are DataTables. A DataTable crosses WCF
        // serialized together with its schema, so message size grows with the export data and the
        // prefix and suffix tables.
        [OperationContract]
        int ExportACHInterface(string FilePath, int CheckStatus, int BatchId, int UserId, string ApplicationType, DataTable ExportData, DateTime dtPaymentDate, bool createFile, string xmlData, DataTable PrefixData, DataTable SuffixData);

        [OperationContract]
        int ProcessAutoPayment(string XmlDS);

        // selectedServices defaults to null. Default values are compiled into each calling site,
        // so they apply only to callers built against this interface. Clients generated from
        // service metadata get no default and send whatever value they pass.
        [OperationContract]
        int ProcessDelinquency(string ProcessDelinquencyXml, List<int> selectedServices = null);

        // Calculates the delinquency of the chosen type for the limits in xmlData; a null
        // selectedServices means no service filter. Returns the process ID.
        [OperationContract]
        int CreateDelinquency(List<int> selectedServices, string xmlData, int delinquencyType, DateTime dueDate, DateTime tranDate, DateTime disconnectDate, bool includeUnPostedPayments, bool includeSuppressed, bool excludeBankrupts, bool preCalculated);

        // Same session and process ID pair as GetProcessErrorRecords, but with PascalCase
        // parameter names that are part of the wire format.
        [OperationContract]
        DataTable GetAutoPaymentErrorRecords(int SessionID, int ProcessID);

        [OperationContract]
        DataTable GetProcessErrorRecords(int sessionID, int processID);

        [OperationContract]
        string GetEIExportData(int sessionID, int processID);

        [OperationContract]
        DataSet ListReview(string strLimitOptionXML, int TransType, bool IncludeDetails);

        // Inserts a TransactionsSortType between TransType and IncludeDetails. ListReview3 later
        // drops the XML string and takes a PostTransactionLimitOption model instead.
        [OperationContract]
        DataSet ListReview2(string strLimitOptionXML, int TransType, TransactionsSortType TransactionsSortType, bool IncludeDetails);

        [OperationContract]
        DataTable DeleteTransactions(string strXML);

        [OperationContract]
        DataTable DeleteTransactions2(string strXML, bool voidTrans);

        // Returns an int in place of the DataTable from DeleteTransactions. It is not a Task-based
        // method; Async is only part of the operation name.
        [OperationContract]
        int DeleteTransactionsAsync(string strXML);

        [OperationContract]
        int DeleteTransactionsAsync2(string strXML, bool voidTrans);

        [OperationContract]
        DataTable ListofRefundChecks(int CompanyID);

        [OperationContract]
        bool StartEndCheckNo(int startingCheckNo, int endingCheckNo, int CompanyID);

        [OperationContract]
        DataTable GetVoidChecks(string filterXML);

        // Returns void but is still request-reply, because IsOneWay is not set on the
        // OperationContract. The caller waits for the service to finish, and faults still reach
        // it.
        [OperationContract]
        void DeleteRefundCheck(string RefundCheckXML);

        [OperationContract]
        void VoidCheck(string VoidCheckXML, int CompanyID);

        [OperationContract]
        DataTable GetRePrintChecks(string RePrintCheckXML);

        [OperationContract]
        string GetFileModifier();

        // Shares applicationType, companyId, userId, readDate and reSeqOption with
        // ProcessImportAMR. It adds a nullable fileImportConfigId and returns a DataSet rather
        // than an int.
        [OperationContract]
        DataSet TestProcessImportAMR(string data, long? fileImportConfigId, string applicationType, int companyId, int userId, DateTime readDate, int reSeqOption);

        [OperationContract]
        DataTable PrintChecks(int Mode, string PrintCheckXML, bool IsRePrint, int CompanyID);
        
        [OperationContract]
        int ProcessExportAMR(string exportAmrXml, string filePath);
        
        [OperationContract]
        int ProcessImportAMR(string Data, string ApplicationType, int CompanyId, int UserId, DateTime readDate, int reSeqOption);
        
        // Adds an overwrite flag as a separately named operation, leaving ProcessImportAMR and its
        // callers unchanged.
        [OperationContract]
        int ProcessImportAMRWithOverwrite(string Data, string ApplicationType, int CompanyId, int UserId, DateTime readDate, int reSeqOption, bool overwrite);
        
        // Create Interest Letters
        [OperationContract]
        int ProcessDeliquencyIntrestExport(string xmldata, DateTime chargeDueBefore, bool printDuplicate, bool ServiceWiseBreakUp, string strFilePath, int userid, int companyid, string ApplicationType, DateTime disconnectDate);

        // Takes the same nine parameters in the same order as ProcessDeliquencyIntrestExport and
        // ProcessDeliquencyShutOffExport. ProcessDelinquencyExport takes these plus a type and a
        // minAmount.
        [OperationContract]
        int ProcessDeliquencyPenaltyExport(string xmldata, DateTime chargeDueBefore, bool printDuplicate, bool ServiceWiseBreakUp, string strFilePath, int userid, int companyid, string ApplicationType, DateTime disconnectDate);

        [OperationContract]
        int ProcessDeliquencyShutOffExport(string xmldata, DateTime chargeDueBefore, bool printDuplicate, bool ServiceWiseBreakUp, string strFilePath, int userid, int companyid, string ApplicationType, DateTime disconnectDate);

        // The last two parameters have defaults, so new parameters must be appended at the end to
        // keep positional callers working. externalBillExportType defaults to None (a plain bill export).
        [OperationContract]
        int ProcessExportBill(string exportBillXml, string serviceXml, DateTime fromDate, DateTime toDate, string sortOrder, string filePath, bool creditBalance, bool zeroBalance, bool autoPayment, bool printDuplicate, bool includeEmails, bool suppressedStatements, bool allowSuppression, bool markAsPrinted, int userId, bool autoPayOnly = false, ExternalBillExportType externalBillExportType = ExternalBillExportType.None);

        [OperationContract]
        int ProcessMoveInTransfer(string xmlData);

        // Takes the process ID alone, without the session ID that GetEmailStatementData and
        // GetProcessErrorRecords also require.
        [OperationContract]
        DataSet GetExportBillData(int processID);

        [OperationContract]
        int GetSessionID(int ProcessID);

        [OperationContract]
        DataTable ImportPropertyData(string Data, int UserId);

        [OperationContract]
        void UpdateExportData(string strXML);
        
        // Compared with ProcessExportBill, it has no serviceXml, printDuplicate, includeEmails,
        // autoPayOnly or externalBillExportType parameters, and none of its parameters are
        // optional.
        [OperationContract]
        int ProcessExportBillXML(string exportBillXml, DateTime fromDate, DateTime toDate, string sortOrder, string filePath, bool creditBalance, bool zeroBalance, bool autoPayment, bool suppressedStatements, bool allowSuppression, bool markAsPrinted, int userId);

        [OperationContract]
        DataTable GetEmailStatementData(int sessionID, int processID);

        #region  Mass Change Of Service

        [OperationContract]
        int ProcessMassChangeOfServiceStatus(string strXML);

        [OperationContract]
        DataSet GetAvailableSOC(string strLimitOptionXML, int ServiceID, DateTime FromDate, DateTime ToDate);

        [OperationContract]
        int ProcessSOCtoOC(string SOCXML);

        #endregion

        #region Read Schedule Report

        // Takes no arguments, so any input it processes comes from the service side rather than
        // from the request.
        [OperationContract]
        int ProcessImportRPDetails();

        [OperationContract]
        int ProcessExportRP(string processXML, string exportPath, DateTime fromDate, DateTime toDate, int companyID, bool isScheduler);

        #endregion

        #region FileExport

        [OperationContract]
        int FileExportInterface(string ProcessFileExportXml, string FilePath, string ApplicationType, int CompanyId, int UserId);

        #endregion

        #region Import Export Work Orders

        [OperationContract]
        int ProcessExportWorkOrders(string processXML, DateTime fromDate, DateTime toDate, bool reexport, string filePath);

        [OperationContract]
        int ProcessImportWorkOrders(string Data, string applicationType, string parserType, int companyID, int userId);

        #endregion

        #region Rate Generators

        [OperationContract]
        DataSet GetMassAddofServiceRecords(string strLimitOptionXML, int ModelServiceID, int ModelRateID, int NewServiceID, int NewRateID, bool IncludeVacant);

        // The first five arguments match GetMassAddofServiceRecords. IncludeVacant exists only on
        // that lookup, while this operation adds the service-on date, the fee exemption and item
        // strings, the altering user and utilizeAvailableRegisters.
        [OperationContract]
        int ProcessMassAddofService(string strLimitOptionXML, int ModelServiceID, int ModelRateID, int NewServiceID, int NewRateID, DateTime ServiceOnDate, string FeeExemptions, string MFItems, int UserAltered, bool utilizeAvailableRegisters);

        #endregion

        #region Operations Report

        [OperationContract]
        string GetCreatedOperationsReportID(int processID);

        #endregion

        #region Usage Grouping

        [OperationContract]
        int ProcessUsageGrouping(int companyId, string processXml, DateTime from, DateTime to, int usageGroupingId, int reportId, int reportQueryId, bool useActual);

        [OperationContract]
        DataTable GetUsageGroupingData(int processID);

        #endregion

        #region RateStudy

        // Same parameter list as ProcessUsageGrouping. Its output is read back by process ID
        // through GetRateStudyData, as usage grouping output is through GetUsageGroupingData.
        [OperationContract]
        int ProcessRateStudy(int companyId, string processXml, DateTime from, DateTime to, int usageGroupingId, int reportId, int reportQueryId, bool useActual);

        [OperationContract]
        DataTable GetRateStudyData(int processID);

        #endregion

        #region Batch Address Correction

        [OperationContract]
        int ProcessBatchAddressCorrection(string strXML);

        #endregion

        #region PostalPresortedBatch Address Correction / MoveUp / Canada Post

        [OperationContract]
        int UpdatePostalPresortedData(string strXML, int intUserID, string strApplicationType);

        #endregion

        #region Make Locations Inactive

        [OperationContract]
        int ProcessMakeLocationsInactive(string strXml);

        #endregion Make Locations Inactive

        #region Delinquency

        [OperationContract]
        int ProcessDelinquencyExport(string xmldata, DateTime chargeDueBefore, bool printDuplicate, bool serviceBreakup, string filePath, int userid, int companyid, string applicationType, DateTime disconnectDate, int type, decimal minAmount);
        #endregion Delinquency

        #region Customer Locations Search

        // Returns a Guid rather than results. CustomerLocationResult and its array are declared
        // known types, so values of those types can travel where a signature declares a base type
        // or object.
        [OperationContract]
        Guid ListCustomerLocationsAsync(CustomerLocationSearchCriterion SearchCriterion);

        #endregion

        #region "Batch Entry"
        // The entries are declared as IEnumerable, and the client serializer enumerates them when
        // the message is built. A deferred query is therefore evaluated at send time, and
        // BatchEntryPayment arrays are listed as a known type.
        [OperationContract]
        Guid ImportBatchEntryData(IEnumerable<BatchEntryPayment> Entries, int CompanyID, int UserID, int BatchID, int MachineID);

        [OperationContract]
        Guid DeleteBatchEntryData(IEnumerable<BatchEntryPayment> Entries, int CompanyID, int UserID, int BatchID, int MachineID);
        #endregion "Batch Entry"

        #region "ACH"

        // ExportACH and EmailACH take the same ACHExportParameters model, whose parameter name
        // matches its type name on the wire.
        [OperationContract]
        Guid ExportACH(ACHExportParameters ACHExportParameters);

        [OperationContract]
        Guid EmailACH(ACHExportParameters ACHExportParameters);
        #endregion "ACH"

        #region "CCP"

        [OperationContract]
        Guid ProcessCreditCardRecurringPayments(CreditCardParameters Parameters);

        #endregion "CCP"

        #region MRTK Export/Reprint
        // The whole result comes back as one byte array in a single message, so its size is
        // bounded by the binding's message size limits.
        [OperationContract]
        byte[] DownloadMRTKReports(int processId);


        [OperationContract]
        DataTable GetTransactionIDs(string strXML);

        [OperationContract]
        Guid ProcessRefundWarnings(string LimitOptions, DateTime refundDate, DateTime finalBilledBeforeDate, string comment, bool isCurrent, bool isFinal, bool isWatiting, decimal minimumCreditAmount);

        //Refund Process Revamp
        [OperationContract]
        RefundProcessRefundWarningsPrepopulate RefundProcessRefundWarningsPrepopulate(int companyID);

        [OperationContract]
        ModelCollection<RefundTransferBalanceModel> PopulateTransferAccounts(int customerID, int locationID);

        // The source customer and location come first and the transfer pair comes next.
        // PopulateTransferAccounts takes the same source pair to list transfer candidates.
        [OperationContract]
        RefundTransactionsModel ProcessRefundTransaction(int customerID, int locationID, int transferCustomerID, int transferLocationID, int processTypeID, DateTime tranDate, string comment, int userAltered);

        [OperationContract]
        Guid ProcessRefundTransactions(ModelCollection<ProcessRefundTranModel> RefundModels);

        #endregion

        #region Post Transactions

        /// <summary>
        /// Post Transactions
        /// </summary>
        [OperationContract]
        DataSet ListReview3(TransactionsSortType sortType, PostTransactionLimitOption o, bool includeDetails);

        #endregion

        #region Post Transactions, Deposits, and Refund Checks

        /// <summary>
        /// Post Transactions, new 2014 implementation
        /// </summary>
        [OperationContract]
        Guid PostTransactions(PostTransactionLimitOption o);

        [OperationContract]
        Guid DepositProcess(ProcessDepositLimitOption o);

        #endregion

        #region Mass Update

        // Returns a Guid and is not Task-based. Async is only part of the name, so WCF's
        // task-based asynchronous pattern does not pair it with another operation.
        [OperationContract]
        Guid SaveServiceLocationItemsAsync(ModelCollection<ServiceLocationItem> items, int userAltered);

        #endregion Mass Update
    
        #region Refund Checks (Add, Edit, Refund)

        [OperationContract]
        Guid ProcessRefundChecksEx(RefundChecksLimitOption o);

        #endregion

        #region Post Deposit Transactions

        /// <summary>
        /// Post Deposit Transactions, 2014 rewrite
        /// </summary>
        [OperationContract]
        Guid PostDepositTransactions(PostDepositTransactionLimitOption o);

        #endregion

        #region Adjustments
        /// <summary>
        /// Saves adjustment header, item, and individual balance records.
        /// </summary>
        /// <remarks>
        /// User altered occurs as a parameter and not a property of any of the sent classes in order to ensure accountability. Since most of the collections sent here
        /// can be generated using methods within this library, I wanted to avoid the potential for spoofing. Also, this way prevents a developer from accidentally
        /// forgetting to correct the user altered field for any particular model.
        /// </remarks>
        /// <param name="userAltered">Previously "intUserAltered" but since this method is randomly called by Action Manager for single adjustments, "user" was probably a better name as it connotes more semantic meaning.</param>
        [OperationContract]
        Guid SaveAdjustmentItemsAsync(ModelCollection<AdjustmentItem> items, int userAltered);
        #endregion

        // Takes the same BillProcessLimitOption as PostAndCreateStatements but returns an int
        // instead of a Guid. processXml is optional and defaults to null only for callers compiled
        // against this interface.
        [OperationContract]
        int PostBillsAndCreateStatementsLegacyWrapper(BillProcessLimitOption o, string processXml = null);

        #region Transaction Reversals

        /// <summary>
        /// Saves transaction reversal process parameters for later consumption by asynchronous process.
        /// </summary>
        [OperationContract]
        Guid ProcessTransactionReversals(TransactionReversalProcessDetail reversalDetail);
        #endregion

        #region Usage Based Rate Changes

        /// <summary>
        /// Saves usage-based rate changes for later application to their respective accounts.
        /// </summary>
        /// <param name="items">The rate changes.</param>
        /// <param name="userAltered">The altering user.</param>
        [OperationContract()]
        Guid SaveUsageBasedRateChangesAsync(ModelCollection<UsageBasedRateChange> items, int userAltered);

        #endregion

        #region Customer Contact Wizard

        /// <summary>
        /// Sends Customer Contact Wizard communications to customers + generates a CSV file for letter mail merge communications.
        /// </summary>
        /// <param name="customersToContact">Email contact selections + Letter generation selections.</param>
        /// <param name="mailFrom">Sender</param>
        /// <param name="subject">Subject for communications to send.</param>
        /// <param name="messageBody">Message body for communications to send.</param>
        /// <param name="attachments">Attachments to send.</param>
        /// <param name="userIDNo">User altering these records.</param>
        /// <param name="saveNote">True to save note, false otherwise.</param>
        /// <returns>Process ID tracking the request.</returns>
        [OperationContract]
        Guid SendCustomerContactWizardCommunication(ModelCollection<CustomerContactWizardReviewModel> customersToContact, string mailFrom, string subject, string messageBody, ModelCollection<AttachmentModel> attachments, int userIDNo, bool saveNote, CommunicationType communicationType = CommunicationType.Email, int? messageTemplateID = null, string processLimits = null);

        #endregion

        #region Test Result Import

        /// <summary>
        /// Reads a iTronImportExport formated imported file
        /// </summary>
        /// <param name="data">string containing the values of the file</param>
        /// <returns>a structured format of a testresult import</returns>
        [OperationContract]
        System.Data.DataTable ReadInventoryItemImportRecords(string data, string applicationType);

        /// <summary>
        /// Reads a configuration for test result imports.
        /// </summary>
        /// <param name="applicationType">the type of configuration to fetch for</param>
        /// <returns>datatable of settings for import imethod</returns>
        [OperationContract]
        System.Data.DataTable ReadInventoryItemImportConfig(string applicationType);

        #endregion
        #region Expiring Recurring Credit Cards

        [OperationContract]
        Guid FetchExpiringRecurringCreditCardsListAsync(ExpiringRecurringCreditCardsProcessLimitOption limits);

        #endregion

        #region AMR Direct

        // ModelCollection<AmrDirectResponse> is a declared known type, so responses of that type
        // can be returned through base-typed or object slots.
        [OperationContract]
        Guid AmrDirectImportAsync(int companyID, AmrDirectProvider provider, string filterXml, int userAltered);

        #endregion AMR Direct

        #region Email Statement Error Records

        // Differs from GetEmailStatementData in the capitalization of EMail. WCF operation names
        // are case-sensitive, so the two are distinct operations and neither may be renamed to
        // match the other.
        [OperationContract]
        DataTable GetEMailStatementErrorRecords(int sessionID, int processID);

        #endregion Email Statement Error Records
        #region File Exchange

        [OperationContract]
        Guid ProcessFileExchange(int FileExchangeID);

        #endregion

        #region Accounting Interfaces

        [OperationContract]
        Guid ProcessAccountingInterface(AccountingExportParameter parameter);

        #endregion


        #region QuickBooks Online Configuration

        [OperationContract]
        QBOStatus CheckQBOStatus(int configID, int userAltered);

        // Both arguments are optional and nullable. Called with no arguments from a compiled
        // caller, both are sent as null; GetDefaultQBOConfiguration is a separate parameterless
        // operation.
        [OperationContract]
        QBOConfiguration GetQBOConfiguration(int? configID = null, int? companyID = null);

        [OperationContract]
        QBOConfiguration GetDefaultQBOConfiguration();

        [OperationContract]
        bool ExchangeQBOAuthCodeForTokens(QBOConfiguration config, int userIdNo);

        [OperationContract]
        bool DisconnectQBOApplication(QBOConfiguration config, int userIdNo);

        [OperationContract]
        int PersistQBOConfiguration(QBOConfiguration config);

        [OperationContract]
        ModelCollection<QBOConfiguration> GetQBOConfigurations(int companyID);

        // Void but request-reply, like DeleteRefundCheck, so faults still reach the caller.
        [OperationContract]
        void DeleteQBOConfiguration(QBOConfiguration config, int userIdNo);

        // Looks configurations up by a string company identifier, while GetQBOConfigurations takes
        // the integer companyID.
        [OperationContract]
        ModelCollection<QBOConfiguration> GetQBOConfigurationsForQBOCompany(string qboCompanyID);

        #endregion QuickBooks Online Configuration

        #region Automated Message System

        [OperationContract]
        Guid ProcessAMSByID(int ScheduledBroadcastID);

        #endregion

        #region Gateway Payments

        /// <summary>
        /// Performs a background process that reconciles all unreconciled Gateway Payments
        /// </summary>
        /// <returns>Async process ID</returns>
        [OperationContract]
        Guid AutoReconcile(int gatewaySettingsID);

        #endregion Gateway Payments

        #region Broadcasts

        [OperationContract]
        Guid UpdateBroadcast(int broadcastID);

        #endregion Broadcasts

        #region Service Requests

        [OperationContract]
        Guid ListServiceRequests(ServiceRequestProcessParameter filter);

        // Takes a User model rather than an int user ID, and has the same shape as
        // ProcessServiceRequests.
        [OperationContract]
        Guid UpdateServiceRequestStatuses(ModelCollection<ServiceRequest> requests, User user);

        [OperationContract]
        Guid ProcessServiceRequests(ModelCollection<ServiceRequest> requests, User user);

        #endregion Service Requests

        #region Create Communication Batches

        /// <summary>
        /// Process and send a general statement seeds.
        /// </summary>
        /// <param name="seeds">The seeds.</param>
        /// <param name="companyId">The company id.</param>
        /// <param name="userAltered">The user altered.</param>
        /// <param name="isMailingRun">if set to <c>true</c> [is mailing run].</param>
        /// <returns>Async process id for controlling this process.</returns>
        [OperationContract]
        Guid ProcessStatementCommunicationBatch(IEnumerable<CommunicationSeedStatement> seeds, int companyId, int userAltered, bool markAsPrinted, ReportList statementReport, IEnumerable<MessageTemplateTypeSelection> templates = null, string processLimits = null, bool sendCommsToContacts = true);

        // sendCommstoContacts defaults to true and the templates and processLimits default to
        // null. The defaults take effect only at compiled call sites.
        [OperationContract]
        Guid ProcessDelinquencyCommunicationBatch(DataSet reportData, int companyId, int userAltered, ReportList delinquencyNotice, IEnumerable<MessageTemplateTypeSelection> templates = null, string processLimits = null, bool sendCommstoContacts = true);

        [OperationContract]
        Guid PostAndCreateStatements(BillProcessLimitOption o);

        #endregion Create Communication Batches

        #region Send Communications

        // Every Sendable type the collection may contain (communication, account, customer,
        // location, contact, attachment) is a declared known type. A new subtype would need the
        // same entry.
        [OperationContract]
        Guid SendCommunication(IEnumerable<SendableCommunication> sendables, int companyId, int userAltered, ModelCollection<AttachmentModel> attachments);

        #endregion

        #region Miscellaneous Transactions

        /// <summary>
        /// Processes related miscellaneous transactions.
        /// </summary>
        /// <param name="miscellaneousTransactionDetail">Miscellaneous transaction details to import.</param>
        /// <returns>The Process ID for this operation.</returns>
        [OperationContract]
        Guid ProcessMiscellaneousTransactions(MiscellaneousTransactionProcessDetail miscellaneousTransactionDetail);

        #endregion Miscellaneous Transactions

        #region High Usage Notification Communications

        /// <summary>
        /// Processes the high usage notificatiions communication batch.
        /// </summary>
        /// <param name="reportData">The report data.</param>
        /// <param name="companyId">The company identifier.</param>
        /// <param name="userAltered">The user altered.</param>
        [OperationContract]
        Guid ProcessHighUsageNotificationsCommunicationBatch(DataSet reportData, int companyId, int userAltered, string processLimits = null);

        #endregion High Usage Notification Communications

        // Takes a FileExchange model plus the export date, whereas ProcessFileExchange takes only
        // an integer ID.
        [OperationContract]
        Guid ReprocessScheduledAch(FileExchange fileExchange, DateTime dateExported);

        #region Communications Preferences

        /// <summary>
        /// Save customer or location communication preferences async
        /// </summary>
        [OperationContract]
        Guid SaveCommunicationPreferencesAsync(ModelCollection<CommunicationPreference> items, int userAltered, int personType);

        #endregion Communication Preferences

        #region Mass Edit of UDC
        [OperationContract()]
        Guid MassAddUDCs(MassAddUDCModel UDCs, int companyId, int userAltered, UDCTypes uDCType);
        #endregion

        // Takes a List where other recurring-card results use ModelCollection. Both element types
        // serialize as ExpiringRecurringCreditCard, which is covered by the known-type entries.
        [OperationContract]
        Guid BulkDeleteRecurringPayments(List<ExpiringRecurringCreditCard> expiringRCCs);

        // Declared as object, so the concrete result must be a known type. OSGExportResult is one
        // that is listed, and any other result type returned here must be added to the list.
        [OperationContract]
        System.Object GetExternalBillExportResult(int processID);

        [OperationContract]
        Guid DeleteStaleSoftwareUpdateFiles();

        #region ImportTestResult
        // ModelCollection<GenericTestResult> is among the declared known types, alongside the
        // error-record collection for test result imports.
        [OperationContract]
        Guid ImportTestResults(ModelCollection<GenericTestResult> genericTestResults);
        #endregion ImportTestResult
    }
    #endregion
}
