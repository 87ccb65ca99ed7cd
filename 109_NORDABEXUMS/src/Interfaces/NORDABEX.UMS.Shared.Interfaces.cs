#pragma warning disable 1591

namespace NORDABEX.UMS.Interfaces {
    using System.Data;
    using NORDABEX.UMS.Shared.Models;
    /// <summary>
    /// Namespace sets the XML namespace of the messages and metadata for this contract, so clients
    /// built against it must use the same value, and changing it breaks them. Both contracts carry
    /// the same two further attributes and differ only in the path string passed to the last one.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehaviorAttribute()]
    [Nordabex.Ums.Wcf.Infrastructure.Shared.WcfServicePathAttribute("codelibrary")]
    public interface ICodeLibrary {
        
        /// <summary>
        /// Each operation's wire name defaults to its method name, so renaming a method renames the
        /// operation and breaks existing callers. A returned DataTable carries its own schema, so
        /// the contract does not fix which columns the client gets.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListAdjReason(int companyId);
        
        /// <summary>
        /// Unlike the plain bool on ListRates and ListServices, this flag is nullable, so callers
        /// may pass no value at all. What null selects is up to the implementation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListBillCycle(int companyId, bool? isActive);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListBillRoute(int companyId);
        
        /// <summary>
        /// Takes no company id, unlike the list operations around it, so nothing in the call scopes
        /// its result to one company.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListBillPeriod();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListWorkOrderType();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListWorkOrderCode(int companyId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListTestingCompanies();
        
        /// <summary>
        /// Takes the same testing company key as FetchTestingCertificates further down; the two are
        /// separate operations that share an input.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListTestingCompanyCertificates(int testingCompanyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListMultipleFixedItems(int companyId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListCountries();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListStates();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListCounties();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListLocationRevenueTypes();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUnitsofMeasure();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListBanks();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListMeterSituationCodes(int companyID);
        
        /// <summary>
        /// Returns a typed collection, while ListGLAccounts and its numbered variants below return
        /// a DataTable for the same company key.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<GLAccount> ListCompanyGLAccounts(int companyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLAccounts(int companyId);
        
        /// <summary>
        /// The numbered suffixes give each variant its own operation name, which a plain overload
        /// could not get without an explicit Name. This one adds a filter string, and the contract
        /// does not define what null or empty means.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLAccounts2(int companyID, string filter);
        
        /// <summary>
        /// Adds a keyword string on top of the filter. Both strings are passed through as they are.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLAccounts3(int companyID, string filter, string keyWord);
        
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<GLCode> ListCompanyGLCodes(int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLCodes(int companyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLCodes2(int companyID, string filter);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLCodes3(int companyID, string filter, string keyWord);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUDC(int companyId);
        
        /// <summary>
        /// The UDC id comes before the company id here, the reverse of the other two-argument
        /// operations that take a company, so callers must keep that order.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUDCType(int udcId, int companyId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUDCValue(int udcId, string filter);
        
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<NORDABEX.UMS.Shared.Models.CCM> ListCCMs();
        
        /// <summary>
        /// Returns an int, while CreateBillRoute and most other XML-based creates return nothing,
        /// so only some create operations hand a value back to the caller.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int CreateBillCycle(string xmlString);
        
        /// <summary>
        /// As with every XML-string operation, the contract only says "string". The element layout
        /// the service expects is an agreement between caller and implementation that the contract
        /// cannot check.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CreateBillRoute(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateMeterSituationCode(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateMultipleFixedItem(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateWorkOrder(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateWorkOrderCode(string xmlWorkOrderCodeString);
        
        /// <summary>
        /// Creates the company and its certificates in a single call from two XML strings.
        /// CreateTestingCompany2 takes only the company string, and certificates can be added
        /// separately through CreateTestingCompanyCertificate.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CreateTestingCompany(string xmlCompanyString, string xmlCertificateString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateTestingCompany2(string xmlCompanyString);
        
        /// <summary>
        /// The parameter keeps the name xmlCompanyString, although it is the only input to a
        /// certificate operation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CreateTestingCompanyCertificate(string xmlCompanyString);
        
        /// <summary>
        /// A second delete operation for certificates alongside DeleteCertificate; both take a
        /// single XML string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CertificateDeletion(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateAdjustmentReason(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateCountry(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateState(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateCounty(string xmlString);
        
        /// <summary>
        /// Sends the GL code and its account links as two XML strings and returns nothing.
        /// CreateGLCode2 takes only the code string and returns an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CreateGLCode(string xmlGlCode, string xmlGlCodeAccount);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateGLCode2(string xmlGlCode);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateGLAccount(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void CreateWorkOrderType(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        int CreateLocationRevenueType(string xmlString);

        [System.ServiceModel.OperationContractAttribute()]
        int CreateUnitofMeasure(string xmlString);

        [System.ServiceModel.OperationContractAttribute()]
        int CreateBank(string xmlString);
        
        /// <summary>
        /// Same two-string pattern as CreateGLCode: the UDC and its values go in one call, while
        /// CreateUDC2 takes only the UDC string and returns an int.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void CreateUDC(string xmlUDC, string xmlUDCVal);

        [System.ServiceModel.OperationContractAttribute()]
        int CreateUDC2(string xmlUDC);
        
        /// <summary>
        /// These deletes take an XML string rather than an id, so whatever identifies the row must
        /// travel inside the payload.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteBillCycle(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteMeterSituationCode(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteBillRoute(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteMultipleFixedItem(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteWorkOrderCode(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteTestingCompany(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteCertificate(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteAdjustmentReason(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteCountry(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteState(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteCounty(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteGLCode(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteWorkOrderType(string xmlString);
        
        /// <summary>
        /// Create and Fetch for this entity spell it LocationRevenueType while Delete and Edit
        /// spell it LocatinRevenueType. Clients must call each operation by its exact name.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteLocatinRevenueType(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUnitofMeasure(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteBank(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteGLAccount(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUDC(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUDCVal(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditBank(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditMeterSituationCode(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditUnitofMeasure(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditLocatinRevenueType(string xmlString);
        
        /// <summary>
        /// Edits a GL code together with its account links, matching the two-string CreateGLCode.
        /// EditGLCode2 and EditGLCode3 are separate single-input variants.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void EditGLCode(string xmlGlCode, string xmlGlCodeAccount);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditGLCode2(string xmlGlCode);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditCounty(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditState(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditCountry(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditAdjustmentReason(string xmlString);
        
        /// <summary>
        /// The third string carries the certificates to remove, so one call can update the company,
        /// add or change certificates and delete others.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void EditTestingCompany(string xmlCompanyString, string xmlCertificateString, string xmlCertificateDelete);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditTestingCompany2(string xmlCompanyString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditTestingCompanyCertificate(string xmlCompanyString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditWorkOrderType(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditWorkOrderCode(string xmlWorkOrderCodeString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditMultipleFixedItem(string xmlString);
        
        /// <summary>
        /// Bill periods can be listed, fetched and edited through this contract, but it offers no
        /// create or delete for them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void EditBillPeriod(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditBillRoute(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditBillCycle(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditGLAccount(string xmlString);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditUDC(string xmlUDC, string xmlUDCVal);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditUDC2(string xmlUDC);
        
        [System.ServiceModel.OperationContractAttribute()]
        void EditUDCVal(string xmlUDCVal);
        
        /// <summary>
        /// Fetch operations take one integer key and return a DataTable. FetchGLCode returns a
        /// DataSet, so its result can hold more than one table.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchMeterSituationCode(int meterSituationId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchAdjustmentReason(int adjReasonID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchBank(int bankID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchUnitofMeasure(int measureID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchLocationRevenueType(int revenueTypeID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchCounty(int countyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchState(int stateID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchCountry(int countryID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchMultipleFixedItem(int testingCompanyIDtID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchTestingCompany(int testingCompanyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchTestingCertificates(int testingCompanyID);
        
        /// <summary>
        /// Looks certificates up by their number as a string rather than by an integer id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchCertificateNo(string certNo);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchWorkOrderType(int workOrderTypeID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchWorkOrderCode(int workOrderCodeID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchBillPeriod(int billPeriodID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchBillRoute(int routeID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchBillCycle(int cycleID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchGLAccount(int glAccountID);
        
        /// <summary>
        /// Returns a DataSet rather than a DataTable, so callers must pick the table they need out
        /// of its Tables collection.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet FetchGLCode(int glCodeId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchUDC(int udcId);

        /// <summary>
        /// Needs both the company and the rate id, so neither alone is enough to select usage
        /// factors.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchUsageFactors(int companyID, int rateID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUsageFactorTypes(int intCompanyID);

        /// <summary>
        /// Rounding data comes back as an untyped DataSet here, while directions and increments
        /// have typed list operations of their own below.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet ListRounding();

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<RoundDirection> ListRoundDirections();

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<RoundIncrement> ListRoundIncrements();

        /// <summary>
        /// The usage factor type can be created and edited, but its only delete operation,
        /// DeleteUsageFactor, takes an XML string named for the factor.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int CreateUsageFactorType(string xmlString);

        [System.ServiceModel.OperationContractAttribute()]
        void EditUsageFactorType(string xmlString);

        /// <summary>
        /// Detail rows come back as a DataSet for one usage factor id. Their create, edit and
        /// delete operations each take one XML string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet ListUsageFactorDetails(int intUsageFactorID);

        [System.ServiceModel.OperationContractAttribute()]
        void CreateUsageFactorDetails(string xmlUsageFactorDetail);

        [System.ServiceModel.OperationContractAttribute()]
        void EditUsageFactorDetails(string xmlUsageFactorDetail);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUsageFactor(string xmlUsageFactor);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUsageFactorDetail(string xmlUsageFactorDetail);
        
        /// <summary>
        /// Returns a DataTable rather than a bool, so the caller reads the outcome from the rows it
        /// gets back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ValidateGLCodeAssoc(int GLCodeID, int CompanyID);

        [System.ServiceModel.OperationContractAttribute()]
        void UpdateUsageGroupingReportConfig(string xmlString);

        /// <summary>
        /// These deletes take a plain integer id, unlike the XML-string deletes earlier in the
        /// contract, while their Update counterparts take XML.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteUsageGrouping(int usageGroupingId);

        [System.ServiceModel.OperationContractAttribute()]
        void UpdateRateStudyConfig(string xmlString);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteRateStudy(int rateStudyId);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ValidateGLAccountAssoc(int intGlAccountID, int intCompanyID);

        /// <summary>
        /// Returns every work order list for the company as a DataSet in a single call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet FetchAllWorkOrderList(int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteServiceOrderTemplate(string xmlString);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListServiceOrderTemplates(int companyId);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListServiceOrderTemplateTasks(int ServiceOrderTemplateID);

        /// <summary>
        /// Templates can be created, edited, listed and deleted. Their tasks can be listed, edited
        /// and deleted, but the contract has no separate create operation for a task.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int CreateServiceOrderTemplate(string xmlSOT);

        [System.ServiceModel.OperationContractAttribute()]
        void EditServiceOrderTemplate(string xmlSOT);

        [System.ServiceModel.OperationContractAttribute()]
        void EditServiceOrderTemplateTask(string xmlSOTTask);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteServiceOrderTemplateTask(string xmlString);

        /// <summary>
        /// Shares its name with ICodeLibraryUtils.ListServices. That causes no clash, since
        /// operation names only need to be unique within one contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListServices(int companyID, bool isAvailable);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListServiceOrderCodeTaxAmountList(int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable FetchBillCyclePeriod(int billCycleID);

        /// <summary>
        /// Returns an int for a single cycle period id. What the number means is defined by the
        /// implementation.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int CheckCyclePeriodTransaction(int intCyclePeriodID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUnBilledCyclePeriod(int cycleID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListBilledCyclePeriod(int cycleID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListCyclePeriodCycle(int CompanyID);

        /// <summary>
        /// The cycle id travels as a separate argument beside the XML string, so it is not taken
        /// from the payload.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void EditBillCyclePeriod(string xmlString, int CycleID);

        /// <summary>
        /// Typed-model operations like this one take the editing user's id as a separate
        /// UserAltered argument. Every model passed across the service boundary must be
        /// serializable by the configured WCF serializer.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int PersistAdvancedAccountingGLCode(AdvancedAccountingGLCode GLCode, int UserAltered);

        /// <summary>
        /// Removes the code by id alone, whereas DeleteGLEntryRule below sends the whole model
        /// object.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DestroyAdvancedAccountingGLCode(int GLCodeID);

        [System.ServiceModel.OperationContractAttribute()]
        AdvancedAccountingGLCode GetAdvancedAccountingGLCode(int GLCodeID);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<GLAccount> GetActiveGLAccounts(int CompanyID);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<GLCodeScenario> GetGLCodeScenarios();

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteGLEntryRule(GLEntryRule GLEntryRule);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<TranType> GetTranTypes();

        /// <summary>
        /// A third GL code edit, this one taking the typed model and a user id and returning an
        /// int, unlike the void XML-based EditGLCode and EditGLCode2.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        int EditGLCode3(GLCode GLCode, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        int EditGLCodeScenario(GLCodeScenario GLCodeScenario, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        int EditGLEntryRule(GLEntryRule GLEntryRule, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        AccountingType GetAccountingType(int CompanyID);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<NORDABEX.UMS.Shared.Models.Common.NORDABEXConstantEntry> GetAdvancedAccountingConstants();

        /// <summary>
        /// Account statuses can be listed as a typed collection or, through the next operation, as
        /// a DataTable.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<NORDABEX.UMS.Shared.Models.AccountStatus> ListAccountStatuses();

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListAccountStatusesAsTable();

        [System.ServiceModel.OperationContractAttribute()]
        AccountStatus GetAccountStatus(int AccountStatusID);

        /// <summary>
        /// WCF serializes the argument, so the service works on its own copy. Any values it sets
        /// reach the caller only through the returned AccountStatus, so callers should use that
        /// result and not the object they passed in.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        AccountStatus CreateNewAccountStatus(AccountStatus NewAccountStatus, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        AccountStatus UpdateExistingAccountStatus(AccountStatus AccountStatus, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteAccountStatus(AccountStatus AccountStatus);

        /// <summary>
        /// Returns the account after the change, for the same reason: the Account the caller passed
        /// in is not updated across the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        Account ChangeAccountStatus(Account Account, AccountStatus NewAccountStatus, int UserAltered);

        /// <summary>
        /// Looks up an account by one customer-location id, while the next operation takes the
        /// customer and location ids as a pair.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        Account FetchAccount(int CustomerLocationID);

        [System.ServiceModel.OperationContractAttribute()]
        Account FetchAccountByCustomerLocation(int customerID, int locationID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable GetAccountStatusHistoryDetails(int customerID, int locationID);

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable GetAccountStatusDetails(int customerID, int locationID);

        /// <summary>
        /// The dictionary is serialized as a list of key/value pairs and rebuilt on the service
        /// side with newly deserialized Account keys. Lookups there therefore depend on how Account
        /// compares for equality, not on object identity.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<Account> ChangeMultipleAccountStatuses(System.Collections.Generic.IDictionary<Account, AccountStatus> AccountsAndNewStatuses, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<ExportConfiguration> ListExportConfigurationsOfContext(ExportContext exportContext);

        /// <summary>
        /// WCF requires operation names to be unique within a contract, so the two overloads get
        /// explicit names. Clients built from metadata see FetchDataAndBuildExportFile1 and
        /// FetchDataAndBuildExportFile2, and changing either Name breaks them.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="FetchDataAndBuildExportFile1")]
        string FetchDataAndBuildExportFile(ExportConfiguration exportConfiguration, string filterXML);

        /// <summary>
        /// The dictionary values are typed as object, so each runtime type must be known to the
        /// serializer; primitive values such as numbers and strings need nothing extra.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="FetchDataAndBuildExportFile2")]
        string FetchDataAndBuildExportFile(ExportConfiguration exportConfiguration, string filterXML, System.Collections.Generic.Dictionary<string, object> extraParameters);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<DeferredCharge> ListDeferredCharges(int companyID);

        /// <summary>
        /// Returns the saved charge, so the caller gets any values set during the save from the
        /// result rather than from the object it sent.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        DeferredCharge SaveDeferredCharge(DeferredCharge deferredCharge, int userAltered);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteDeferredCharge(DeferredCharge deferredCharge);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<DeferredChargeSignupType> ListDeferredChargeSignupTypes();

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<DeferredChargeTriggerType> ListDeferredChargeTriggerTypes();

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<DeferredChargeCalculationType> ListDeferredChargeCalculationTypes();

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<DeferredChargeOpt> ListDeferredChargeOpts(int customerLocationID);

        /// <summary>
        /// Unlike SaveDeferredCharge, this save returns nothing, so the caller gets no updated copy
        /// back.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void SaveDeferredChargeOpt(DeferredChargeOpt deferredChargeOpt, int userAltered);

        /// <summary>
        /// Named like the export overloads above: the one-argument form is exposed as
        /// GetPendingDeferredCharges1 and the two-argument form as GetPendingDeferredCharges2.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Name="GetPendingDeferredCharges1")]
        ModelCollection<StatementDeferredCharge> GetPendingDeferredCharges(int customerLocationID);

        [System.ServiceModel.OperationContractAttribute(Name="GetPendingDeferredCharges2")]
        ModelCollection<StatementDeferredCharge> GetPendingDeferredCharges(int customerID, int locationID);

        /// <summary>
        /// Returns the edited charge and takes the user id as a separate argument, as the other
        /// typed saves do.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        StatementDeferredCharge EditStatementDeferredCharge(StatementDeferredCharge statementDeferredCharge, int UserAltered);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<ChallengeQuestion> ListChallengeQuestions(int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        ChallengeQuestion SaveChallengeQuestion(ChallengeQuestion challengeQuestion, int userAltered);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<ChallengeAnswer> ListChallengeAnswers(int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteChallengeQuestion(ChallengeQuestion challengeQuestion);

        /// <summary>
        /// Needs both customer and company, while the question and answer lists above take only the
        /// company.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<ChallengeQA> ListCustomerChallengeQAs(int customerID, int companyID);

        [System.ServiceModel.OperationContractAttribute()]
        CustomerControlPanelConfig GetCCPTabConfig(int companyID);

        /// <summary>
        /// Takes no user id, unlike the other typed save operations in this contract, and returns
        /// the saved configuration.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        CustomerControlPanelConfig SaveCCPTabConfig(CustomerControlPanelConfig CCPconfig);

        /// <summary>
        /// Returns the Company the service saved; the instance the caller passed in is not updated
        /// by the call.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        Company SaveChallengeQuestionCompanyOptions(Company company, int userAltered);

        [System.ServiceModel.OperationContractAttribute()]
        Rate GetRate(int rateID);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<Rate> ListRates(int companyID, bool isActive);

        /// <summary>
        /// The enum argument is serialized by the WCF serializer, so caller and service must share
        /// the same RateTypeEnum members.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<Rate> ListRatesForRateType(int companyID, bool isActive, RateTypeEnum rateType);

        [System.ServiceModel.OperationContractAttribute()]
        ContractRate GetContractRate(int rateID);

        /// <summary>
        /// Filters by company, active flag, service and bill period together. All four are plain
        /// values, so none can be left out.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<ContractRate> ListContractRates(int companyID, bool isActive, int serviceID, int billPeriodID);

        [System.ServiceModel.OperationContractAttribute()]
        Property GetCommunity(int communityID);

        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<Property> ListCommunities(int companyID);

        /// <summary>
        /// The user, activity and minimum permission ids restrict the list to communities that user
        /// can reach, unlike ListCommunities, which takes only the company.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        ModelCollection<NORDABEX.UMS.Shared.Models.Property> ListCommunitiesUserAccessible(int companyID, int userIdNo, int activityID, int minimumPermissionID);

        /// <summary>
        /// A typed counterpart to the DataTable-based FetchCountry. PersistCountry and
        /// DeleteCountry2 likewise take a model or an id instead of an XML string.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        Country FetchCountry2(int CountryID);

        [System.ServiceModel.OperationContractAttribute()]
        Country PersistCountry(Country Country);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteCountry2(int countryID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.CountryAddress.StandardAddressField> ListAllStandardAddressFields();

        /// <summary>
        /// Returns a DataTable scoped by company and user, while the typed community lists above
        /// return Property models.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListAllCommunities(int companyID, int userID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.MFItem GetMFItem(int multipleFixedItemID);
        
        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.MFItem> ListMFItemsForService(int serviceID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.MFItem> ListMFItems();

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ServiceLocationItem GetServiceLocationItem(int serviceLocationItemID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.ServiceLocationItem> ListServiceLocationItemsForServiceLocation(int serviceLocationID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.ServiceLocationItem> ListServiceLocationItemsForMFItem(int multipleFixedItemID);

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ServiceLocationItem SaveServiceLocationItem(NORDABEX.UMS.Shared.Models.ServiceLocationItem serviceLocationItem, int userAltered);

        /// <summary>
        /// Saves a batch in one call and returns the collection as the service saved it.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.ServiceLocationItem> SaveServiceLocationItems(NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.ServiceLocationItem> serviceLocationItems, int userAltered);

        [System.ServiceModel.OperationContractAttribute()]
        void DeleteServiceLocationItem(NORDABEX.UMS.Shared.Models.ServiceLocationItem serviceLocationItem, int userAltered);

        /// <summary>
        /// The batch delete takes a user id, as the single-item delete above does.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        void DeleteServiceLocationItems(NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.ServiceLocationItem> serviceLocationItems, int userAltered);

        /// <summary>
        /// A typed list of bill periods beside the DataTable-based ListBillPeriod near the top of
        /// the contract.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.BillPeriod> ListBillPeriods();

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.BillDate> ListBillDates();

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.EstimateOption> ListEstimateOptions();

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.Rates.NoUsageOption> ListNoUsageOptions();

        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.NoEstimateOption> ListNoEstimateOptions();

        /// <summary>
        /// The only operation here keyed by a long, so callers must pass a 64-bit transaction id.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        NORDABEX.UMS.Shared.Models.Accounting.TranMasterLedgerEntriesPreview PreviewLedgerEntries(long tranMasterId, bool isDeposit);
    }
    
    /// <summary>
    /// A second contract in the same XML namespace with a different path string. Every operation in
    /// it only reads, returning a DataTable or a DataSet.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(Namespace="NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehaviorAttribute()]
    [Nordabex.Ums.Wcf.Infrastructure.Shared.WcfServicePathAttribute("codelibraryutils")]
    public interface ICodeLibraryUtils {
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLAccountsFilter();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGLCodeFilter();
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListUDCFilter();
        
        /// <summary>
        /// Takes both a GL code id and a code type id; there is no company argument.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListGlAccountDetails(int GLCodeID, int GLCodeTypeID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListServices(int id);
        
        /// <summary>
        /// The Prepopulate operations return a DataSet, so one call can deliver several tables at
        /// once.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet PrepopulateEditGLCodeDetail(int companyId);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet PrepopulateWorkOrderCode(int companyID);
        
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet PrepopulateSetupName();

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet PrepopulateAddress();

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataSet PrePopulateTestingCompany();

        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListMeasureUnitType();

        /// <summary>
        /// Takes the company id, and like the rest of this contract it only returns data.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute()]
        System.Data.DataTable ListMeterReadAutomationDetails(int CompanyID);
    }
}

#pragma warning restore 1591
