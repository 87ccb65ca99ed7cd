/*
 * Declares the WCF service contracts that clients use for location lookups, payments and batches,
 * payment-gateway calls and payment utilities, plus one plain interface that holds the settings of
 * an outside database connection. Each contract carries ServiceContract with the same XML
 * namespace, an OperationContract on every method, and the ExceptionMarshallingBehavior and
 * WcfServicePath attributes. IPayment and IPayment2 are both given the path "payment". IPayment2
 * extends IPayment and ISharedService, so a service that implements it also exposes all IPayment
 * operations. Every argument and result crosses the wire through WCF serialization, so parameter
 * and return types must stay serializable.
 */
namespace NORDABEX.UMS.Interfaces
{
    //Location
    using NORDABEX.UMS.Shared;
    using NORDABEX.UMS.Shared.Models;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
    using Models = NORDABEX.UMS.Shared.Models;
    using WcfExtensions = NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

    /// <summary>
    /// Changing the Namespace string renames every operation's XML elements and breaks clients
    /// built against the current value; this holds for every contract here. Operations that return
    /// a DataTable need the implementation to set its TableName, because WCF cannot serialize a
    /// DataTable that has no name.
    /// </summary>
    [WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("locationutils")]
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    public interface ILocationUtils
    {
        [OperationContract]
        DataSet PrePopulateLocation(int companyID);
        [OperationContract]
        DataTable ListUDC(int udcTypeID, int companyId);
        [OperationContract]
        DataTable ListUDCValue(int udcID);
        [OperationContract]
        DataTable ListMFIItems(int serviceLocationID1, int serviceLocationID2);
        [OperationContract]
        DataTable ListMeterOp();
        [OperationContract]
        DataTable LocationNo(int customerID);
        [OperationContract]
        DataTable CustomerAccountNo(int locationID);
        [OperationContract]
        DataTable ListMeterModel(int manufacturerID, int inventoryItemTypeID);
        [OperationContract]
        DataTable ListTransmitterModel(int manufacturerID);
        /// <summary>
        /// WCF rejects two operations with the same name in one contract unless OperationContract
        /// sets Name. Variants with extra parameters, such as ListLocationService2 and
        /// ListLocationService3 next to ListLocationService, therefore each use a distinct method
        /// name.
        /// </summary>
        [OperationContract]
        DataTable ListLocationService2(int locationID, int companyID);
        [OperationContract]
        DataTable ListLocationService3(int propertyID, int locationID, int companyID);
        [OperationContract]
        DataTable ListLocationService(int companyID);
        [OperationContract]
        DataTable GetLocationOwner(string accountNo, int companyID);
        [OperationContract]
        DataTable ListRate(int billPeriodID);
        [OperationContract]
        DataTable ListRate2(int propertyID, int billPeriodID);
        [OperationContract]
        DataTable ListContractTypes();
        [OperationContract]
        DataTable FetchLocationDetails(string locationNo, int companyID);
        [OperationContract]
        DataTable FetchRateInterest(int rateID);
        [OperationContract]
        DataTable ListRateContract(int companyID);
        [OperationContract]
        DataTable UtilityExists(int UtilityID);
        [OperationContract]
        DataTable GetLocationBasicInfo(int locationID);
        [OperationContract]
        DataTable GetLocationBasicInfo2(int locationID, bool checkDelete);
        /// <summary>
        /// The contract puts no range on direction; it is a plain int, and only the implementation
        /// decides which values are valid.
        /// </summary>
        [OperationContract]
        DataTable NavigateThroughLocation(string locationNo, int companyID, int direction);
        [OperationContract]
        DataTable GetLocationStreetNames(int companyID);
        [OperationContract]
        DataTable GetLocationRegions(int companyID);
        [OperationContract]
        DataSet ListCycleRoutes(int companyID, int propertyID);
        [OperationContract]
        DataSet ListCycleRoutesForCompany(int companyID);
        [OperationContract]
        DataTable GetBillPeriodDays(int locationID, int companyID);
        [OperationContract]
        DataTable GetLocationStreetNames2(int companyID, int propertyID);
        [OperationContract]
        DataTable GetLocationDescriptions(int companyID);
        [OperationContract]
        DataTable GetLocationDescriptions2(int companyID, int propertyID);
        [OperationContract]
        ServiceTypeModel GetServiceType(int serviceLocationID);
        /// <summary>
        /// The ServiceLocation argument is deserialized into a new object on the service side, so
        /// any change the service makes to it never reaches the caller; only the returned Service
        /// comes back.
        /// </summary>
        [OperationContract]
        Service GetServiceForServiceLocation(ServiceLocation serviceLocation);
        [OperationContract]
        string GetLocationNo(int locationID);
        [OperationContract]
        DataTable NavigateThroughLocationRoute(int customerID, int locationID, int companyID, int direction, int readSequence);
        /// <summary>
        /// A void return does not make this one-way, because OperationContract leaves IsOneWay
        /// false. The caller still waits for the reply and receives any fault that the deletion
        /// raises.
        /// </summary>
        [OperationContract]
        void DeleteLocation(int locationID, byte[] rowVersion, int userAltered);
        [OperationContract]
        DataTable ListContractStatuses();
        /// <summary>
        /// The default of null for utilityStatusID only applies to C# callers compiled against this
        /// interface. Default values are not carried in WCF metadata, so proxies generated from it
        /// must pass the argument.
        /// </summary>
        [OperationContract]
        DataTable GetLocationsForCustomer(int customerID, int? utilityStatusID = null);
        [OperationContract]
        DataTable GetInactiveServiceLocation(int locationID, int serviceID);
    }

    /// <summary>
    /// Carries no ServiceContract, so WCF never exposes it as an endpoint; it only describes
    /// connection settings as get/set properties. Nothing in the interface links
    /// UseSqlAuthentication to Username or Password, so implementers decide which fields are used.
    /// </summary>
    public interface INonUmsDataConnection
    {
        bool IsTested { get; set; }

        Int32 ProxyID { get; set; }

        String Server { get; set; }

        String Database { get; set; }

        bool UseSqlAuthentication { get; set; }

        String Username { get; set; }

        String Password { get; set; }

        String UserPasswordCipher { get; set; }
    }

    /// <summary>
    /// Shares its Namespace and "payment" path with IPayment2, which derives from it. Any operation
    /// added here also becomes part of IPayment2.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("payment")]
    public interface IPayment
    {
        /// <summary>
        /// WCF sends the out serviceResult back in the reply message next to the returned Payment.
        /// C# requires the implementation to assign it on every normal return, since no input value
        /// arrives for an out parameter.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Payment CreatePayment(NORDABEX.UMS.Shared.Models.Payment oPayment, out NORDABEX.UMS.Shared.ServiceResult serviceResult);
        [OperationContract]
        DataSet FetchPaymentDetails2(string accountNumber);
        [OperationContract]
        void DeleteUnpostedPayment(Models.Payments.UnpostedPayment UnpostedPayment);
        /// <summary>
        /// Has the same input as DeleteUnpostedPayment plus the voidPayment flag. It has its own
        /// name because WCF does not allow overloaded operation names.
        /// </summary>
        [OperationContract]
        void DeleteUnpostedPayment2(Models.Payments.UnpostedPayment UnpostedPayment, bool voidPayment);
        /// <summary>
        /// Input arrives as an XML string, so the contract checks nothing about its shape;
        /// malformed content only shows up inside the implementation.
        /// </summary>
        [OperationContract]
        void ProcessAutoPayDraft(string autoPayXML);
        [OperationContract]
        Payment FetchPayment(Int64 PayMasterID);

        /// <summary>
        /// batchDate is nullable and defaults to null, so C# callers may leave it out. Generated
        /// proxies still have to send it, because defaults are not in the metadata.
        /// </summary>
        [OperationContract]
        DataTable ListBatches(string filterXML, DateTime? batchDate = null);
        [OperationContract]
        Int32 CreateBatch(Models.Batch oBatch);

        [OperationContract]
        void DeleteBatch(Batch oBatch);
        /// <summary>
        /// Unlike DeleteBatch, takes its input as an XML string and returns a DataTable instead of
        /// nothing.
        /// </summary>
        [OperationContract]
        DataTable DeleteBatch2(string strDeleteXML);
        [OperationContract]
        ModelCollection<Models.Payments.BatchPayment> ListBatchPayments(Int32 batchID);
        [OperationContract]
        ModelCollection<Models.Payments.RecurringPayments.CreditCardPaymentEntry> PreviewCreditCardRecurringPayments(
          NORDABEX.UMS.Shared.Models.Payments.RecurringPayments.CreditCardParameters Parameters);
        [OperationContract]
        void EditBatch(Batch oBatch);


        [OperationContract]
        DataTable ApplyByPercentage(string paymentXML);
        [OperationContract]
        DataTable ApplyByPayoffOrder(string paymentXML);
        [OperationContract]
        ModelCollection<Models.Payments.PaymentSystemNote> FetchSystemNotes(
          Int32 CompanyID, Int32 CustomerID, Int32 LocationID, DateTime PaymentDate);

        [OperationContract]
        void CloseBatch(Models.Batch oBatch);

        [OperationContract]
        ModelCollection<Models.Payments.UnpostedPayment> ListUnpostedPayments3(long PayMasterID);

        [OperationContract]
        ModelCollection<Models.Payments.UnpostedPayment> ListUnpostedPayments(Int32 CustomerID, Int32 LocationID);

        /// <summary>
        /// Takes one more argument than ListUnpostedPayments, excludedPayMasterID, which
        /// HasUnpostedPayment2 also takes.
        /// </summary>
        [OperationContract]
        ModelCollection<Models.Payments.UnpostedPayment> ListUnpostedPayments2(Int32 customerID, Int32 locationID, Int64 excludedPayMasterID);

        [OperationContract]
        Boolean HasUnpostedPayment(int CustomerID, int LocationID);

        [OperationContract]
        Boolean HasUnpostedPayment2(Int32 customerID, Int32 locationID, Int64 excludedPayMasterID);

        [OperationContract]
        Boolean HasUnpostedPaymentWithInterest(int CustomerID, int LocationID);

        /// <summary>
        /// The container is deserialized into a new object on the service side, so the caller must
        /// use the returned container; the instance it passed in is left unchanged.
        /// </summary>
        [OperationContract]
        Models.PaymentImport.ImportRecordsContainer VerifyLockBoxData(
            Models.PaymentImport.ImportRecordsContainer RecordsContainer, Int32 CompanyId, Int32 UserId, Int32 BatchId, Int32 MachineID);

        [OperationContract]
        ModelCollection<Models.PaymentImport.BatchEntryPayment> VerifyBatchEntryData(
            ModelCollection<Models.PaymentImport.BatchEntryPayment> Payments, Int32 CompanyId, Int32 UserId, Int32 BatchId, Int32 MachineID);

        /// <summary>
        /// Takes the same arguments as VerifyBatchEntryData and returns the same collection type.
        /// Callers must read the returned collection for results, because WCF never updates the
        /// caller's original instances.
        /// </summary>
        [OperationContract]
        ModelCollection<Models.PaymentImport.BatchEntryPayment> ImportBatchEntryData(
            ModelCollection<Models.PaymentImport.BatchEntryPayment> Entries, Int32 CompanyID, Int32 UserID, Int32 BatchID, Int32 MachineID);

        [OperationContract]
        void DeleteBatchEntryData(NORDABEX.UMS.Shared.Models.PaymentImport.BatchEntryPayment payment);

        [OperationContract]
        Batch FetchBatchModel(Int32 BatchID);

        [OperationContract]
        DataSet FetchPaymentDetails(Models.Payments.PaymentDetailsParameters PaymentDetailsParameters);

        [OperationContract]
        Models.ModelCollection<Models.Payments.ServiceBalanceEntry> FetchServiceBalanceDetails(Models.Payments.PaymentDetailsParameters PaymentDetailsParameters);

        [OperationContract]
        Models.Payments.RecurringPayments.RecurringPaymentToken CreatePaymentToken(
          Models.Payments.RecurringPayments.RecurringPaymentToken PaymentToken);

        [OperationContract]
        void DeletePaymentToken(Models.Payments.RecurringPayments.RecurringPaymentToken PaymentToken);

        [OperationContract]
        void DeactivateRecurringPayment(Models.Payments.RecurringPayments.RecurringPayment recurringPayment);

        [OperationContract]
        Boolean HasRecurringPayment(Int32 customerID);

        [OperationContract]
        Models.Payments.RecurringPayments.RecurringPaymentToken FetchPaymentToken(Int32 PaymentTokenID);

        [OperationContract]
        Models.Payments.RecurringPayments.RecurringPayment FetchRecurringPayment2(
          Int32 RecurPayID);
        [OperationContract]
        Models.Payments.RecurringPayments.RecurringPayment FetchRecurringPayment(Models.Customer Customer);
        [OperationContract]
        Models.Payments.RecurringPayments.RecurringPayment PersistRecurringPayment(
          Models.Payments.RecurringPayments.RecurringPayment RecurringPayment);

        [OperationContract]
        Boolean HasPaymentToken(Models.Customer Customer);

        [OperationContract]
        Models.ModelCollection<Models.Payments.AccountPaymentPriority> FetchMultiAccountPaymentPriorities(
          Models.ModelCollection<Account> Accounts, DateTime AsOfDate);

        /// <summary>
        /// TransferPaymentForDeposit takes the same arguments plus the nullable fromCustomerID and
        /// fromLocationID. Both need their own names because WCF operations cannot be overloaded.
        /// </summary>
        [OperationContract]
        void TransferPayment(long tranMasterID, int toCustomerID, int toLocationID, DateTime transferDate, int userIDNo, bool isDeposit);
        [OperationContract]
        void TransferPaymentForDeposit(Int64 tranMasterID, Int32 toCustomerID, Int32 toLocationID, DateTime transferDate, Int32 userIDNo, Boolean isDeposit, Int32? fromCustomerID, Int32? fromLocationID);


        [OperationContract]
        DataTable ListPayment(Int64 intPayMasterID);

        [OperationContract]
        ModelCollection<Models.Payments.TranBalanceEntry> FetchTranBalanceDetails(Models.Payments.PaymentDetailsParameters parameter);

        [OperationContract]
        DataTable GetTransactionID(Int64 TranMasterID);
        [OperationContract]
        DataTable GetPayMethodID(Int64 TranMasterID);

        [OperationContract]
        Models.ModelCollection<Models.Payments.RecurringPayments.RecurringPayOption>
          ListRecurringPayOptions();

        /// <summary>
        /// CheckBatchForUnpostedPayment takes the same three arguments and returns a bool, while
        /// this operation returns nothing.
        /// </summary>
        [OperationContract]
        void ChangeBatchForUnpostedPayment(Models.Payment payment, Int32 newBatchID, Int32 userIDNo);

        [OperationContract]
        bool CheckBatchForUnpostedPayment(Models.Payment payment, Int32 newBatchID, Int32 userIDNo);

        [OperationContract]
        ModelCollection<Models.Payments.GatewaySettledStatus> GetGatewaySettledStatuses();
    }

    /// <summary>
    /// ServiceContractAttribute is not inherited by derived interfaces, so it must be repeated here
    /// for WCF to treat IPayment2 as a contract. A channel typed on IPayment2 can call every
    /// IPayment operation as well as its own.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("payment")]
    public interface IPayment2 : IPayment, ISharedService
    {
        /// <summary>
        /// Reports its outcome through the returned ServiceResult rather than through an out
        /// parameter as CreatePayment does.
        /// </summary>
        [OperationContract]
        ServiceResult MakePayment(Payment payment, int userIDNo);

        [OperationContract]
        ServiceResult MakePaymentBackwardsCompatible(Models.Payment payment, Int32 userIDNo);

        [OperationContract]
        Models.PaymentBalance GetPaymentBalance(Int32 companyID,
            string accountNo,
            string locationNo,
            CorePayMethod payMethod,
            decimal paymentAmount);

        /// <summary>
        /// Identifies the account by customerID and locationID rather than by the account and
        /// location number strings that GetPaymentBalance takes. It also adds the payment date, a
        /// transaction ID and a distribution.
        /// </summary>
        [OperationContract]
        Models.PaymentBalance FetchPaymentBalance(Int32 companyID,
            Int32 customerID,
            Int32 locationID,
            CorePayMethod payMethod,
            decimal paymentAmount,
            DateTime paymentDate,
            Int64 payTranID,
            PayDistribution paymentDistribution);

        [OperationContract]
        Int32 GetGraceNoteQuantity(Int32 companyID, string accountNo, Int32 months);

        /// <summary>
        /// Returns a ServiceResult instead of nothing, so the caller learns the outcome from the
        /// reply and not only through faults.
        /// </summary>
        [OperationContract]
        ServiceResult CreateGraceNote(Int32 companyID, string accountNo, string locationNo, Int32 userIDNo, DateTime graceDate, string noteText, string subjectText);

        [OperationContract]
        ServiceResult UpdateCustomerPhone(Int32 companyID, string accountNo, string phoneNo);

        [OperationContract]
        Payment FetchPaymentDetails3(Int64 PayMasterID);

        [OperationContract]
        Models.Contract SaveNewContract(Models.Contract contract, Int32 userAltered);

        /// <summary>
        /// IList results are serialized as collections. A client reading the contract metadata may
        /// see them as arrays or lists, depending on how its proxy was generated.
        /// </summary>
        [OperationContract]
        IList<Models.Payments.GatewayTransaction> ReconcileGatewayTransactions(Models.Payments.GatewayReportParameter parameter);

        [OperationContract]
        Batch FetchBatchPaymentInfo(Int32 batchID);

        [OperationContract]
        IList<Models.Payments.ScheduledPayment> FetchScheduledPayments(int companyID);

        /// <summary>
        /// Takes and returns lists of different element types, so results are read from the
        /// returned ScheduledPaymentDeleteResult list rather than from the entries that were passed
        /// in.
        /// </summary>
        [OperationContract]
        IList<Models.Payments.ScheduledPaymentDeleteResult> DeleteScheduledPayments(IList<Models.Payments.ScheduledPayment> scheduledPayments);
    }

    /// <summary>
    /// Uses its own "paymentgateway" path and the same Namespace as the other contracts.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("paymentgateway")]
    public interface IPaymentGateway
    {
        [OperationContract]
        DataTable FetchPaymentGateWayConfig(int intCompanyID, int intLocationID, int intGatewayType);

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Payments.GatewayReconciliationSettings GetGatewayReconciliationSettings(Int32 intCompanyID);

        /// <summary>
        /// Takes the settings as separate values instead of the GatewayReconciliationSettings model
        /// that GetGatewayReconciliationSettings returns. The caller must supply rowVersion and
        /// every field itself; emailList travels as one string.
        /// </summary>
        [OperationContract]
        void PersistGatewayReconciliationSettings(Int32 gatewayReconciliationSettingsID, Int32 intCompanyID, Boolean isActive, string emailList, DateTime batchDate, Int32 userAltered, byte[] rowVersion);

        [OperationContract]
        Models.Payments.ECheckPaymentResult AuthorizeECheck(Models.Payments.ECheckPaymentParameters Parameters);

        /// <summary>
        /// Reports the refund outcome only as a bool, so any detail beyond success or failure
        /// cannot reach the caller through the return value.
        /// </summary>
        [OperationContract]
        Boolean RefundTransaction(Models.Payments.Authorization authorization, Models.Gateway gateway);

        [OperationContract]
        IList<Models.Payments.GatewayTransaction> GetGatewayTransactions(Models.Payments.GatewayReportParameter parameter);
    }

    /// <summary>
    /// Uses the "paymentutils" path. Several operations here come in pairs: one takes an XML string
    /// and returns a DataTable or DataSet, the other takes typed arguments.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("paymentutils")]
    public interface IPaymentsUtils
    {
        [OperationContract]
        DataTable FetchCustomerInfo(string CustomerInfoXML);

        [OperationContract]
        NORDABEX.UMS.Shared.Models.Payments.NewPaymentPrePopulate PrePopulateNewPayment(int companyID);

        [OperationContract]
        DataSet PrePopulateAutoPayment(int companyID, int userID);

        [OperationContract]
        DataSet PrePopulateNewBatch(int userID);

        [OperationContract]
        DataTable ListBatchFilter();

        [OperationContract]
        DataTable ListPaymentFilter();

        [OperationContract]
        Boolean IsBillGroupForTheLocation(int customerId, int locationId);

        [OperationContract]
        Boolean IsCreditCardProcessing(int companyId);

        [OperationContract]
        Boolean HasDisallowedPayMethod(int customerId);

        [OperationContract]
        Boolean HasOpenServiceOrder(int companyId, int locationId);

        [OperationContract]
        DataTable ListDraftProcessAction();

        [OperationContract]
        DataTable ListCardProcessAction();

        [OperationContract]
        DataTable FetchPaymentNotes(string sysNotesXml);

        [OperationContract]
        DataTable GetBillStatusAndBillCycle(int customerID, int locationID);

        [OperationContract]
        DataSet GetReceiptData(Int64 payMasterID, int reportQueryID);
        
        /// <summary>
        /// Int64 and long are the same type, so payMasterID and payMethodDetailID are both 64-bit
        /// integers. EndtTypeID picks the endorsement kind.
        /// </summary>
        [OperationContract]
        string GetReceiptPrinterEndorsement(Int64 payMasterID, long payMethodDetailID, EndtTypeID endorsementType);

        /// <summary>
        /// Takes the same arguments as GetReceiptPrinterEndorsement plus accountID.
        /// </summary>
        [OperationContract]
        string GetPaymentStubPrinterEndorsement(Int64 payMasterID, long payMethodDetailID, EndtTypeID endorsementType, int accountID);

        [OperationContract]
        DataSet GetConvenienceFee2(string strXml);

        /// <summary>
        /// The typed counterpart of GetConvenienceFee2; money is passed as decimal, so no binary
        /// floating-point rounding enters the amount.
        /// </summary>
        [OperationContract]
        ConvFee GetConvenienceFee(Int32 CompanyID, Int32 CustomerID, Int32 LocationID, Int32 PayMethodID, decimal Amount, Int32 PaymentSourceID);

        [OperationContract]
        DataTable GetTaxOnConvenienceFee2(string strXml);

        /// <summary>
        /// Returns the tax as a bare decimal, where GetTaxOnConvenienceFee2 returns a DataTable
        /// built from an XML request.
        /// </summary>
        [OperationContract]
        decimal GetTaxOnConvenienceFee(Int32 CompanyID, Int32 CustomerID, Int32 LocationID, Int32 PayMethodID, decimal FeeAmount);

        [OperationContract]
        Boolean IsConvFeeOnECheck(int companyId);

        [OperationContract]
        Boolean IsCustomerCashOnly(Int32 CustomerID, Int32 LocationID);

        [OperationContract]
        Models.ModelCollection<Models.Payments.PaymentDistribution>
          GetPayDistribution();

        /// <summary>
        /// An IEnumerable result is enumerated while WCF serializes the reply, after the method
        /// body has returned. A lazily built sequence therefore throws during serialization,
        /// outside any try block in the implementation.
        /// </summary>
        [OperationContract]
        IEnumerable<Models.Payments.UserBatchEntryColumnOrder> GetUserBatchEntryColumnOrder(int UserIDNo);

        /// <summary>
        /// The sequence arrives already deserialized into a concrete collection, so the
        /// implementation can enumerate it more than once.
        /// </summary>
        [OperationContract]
        void SetUserBatchEntryColumnOrder(IEnumerable<Models.Payments.UserBatchEntryColumnOrder> UserBatchEntryColumnOrders);
        [OperationContract]
        IEnumerable<Models.Common.NORDABEXConstantEntry> ListPaymentWizardTypes();

        [OperationContract]
        IEnumerable<Models.Common.NORDABEXConstantEntry> ListAutoPaymentPaymentTypes();

        [OperationContract]
        IEnumerable<Models.Common.NORDABEXConstantEntry> ListDraftProcessActions();

        [OperationContract]
        IEnumerable<Models.Common.NORDABEXConstantEntry> ListDraftCustomersToInclude();

        [OperationContract]
        IEnumerable<Models.Common.NORDABEXConstantEntry> ListCreditCardProcessActions();

        /// <summary>
        /// The returned PaymentReceipt is a new deserialized copy. Callers who need the updated
        /// state must use it instead of the instance they sent; UpdateReceiptIsEmailed works the
        /// same way.
        /// </summary>
        [OperationContract]
        PaymentReceipt UpdateReceiptIsPrinted(PaymentReceipt PaymentReceipt);

        [OperationContract]
        PaymentReceipt UpdateReceiptIsEmailed(PaymentReceipt PaymentReceipt);

        [OperationContract]
        Models.Payments.PrePopulateEditBatch PrePopulateEditBatch(int companyID, int userIDNo);
    }
}
