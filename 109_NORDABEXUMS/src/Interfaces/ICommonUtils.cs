/*
 * Declares the WCF service contract for a broad set of request-reply operations. Most read
 * operations return a DataTable or DataSet. Most others take or return model objects and
 * ModelCollection lists, and save or delete calls usually carry an int userAltered. Because WCF
 * passes every argument and result by value, the caller does not see changes the service makes to
 * an argument unless the operation returns the object. The contract holds no state and declares no
 * call order, so each operation stands alone. The four known types registered on the interface
 * apply to every operation in it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Data;
using System.Data.SqlClient;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.EmailTemplates;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using NORDABEX.UMS.Shared.Models.FileTransfers;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using NORDABEX.UMS.Shared.Models.MassAddUDCWizard;


namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// These attributes register the four Formula* types with the serializer for every operation in
    /// the contract. Without them, an instance of one of these types sent where its declared member
    /// type is a base or object type would fail to deserialize.
    /// </summary>
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Common.FormulaVariable))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Common.FormulaDemographicItem))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Common.FormulaExpression))]
    [ServiceKnownType(typeof(NORDABEX.UMS.Shared.Models.Common.FormulaItemFormula))]

    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions.ExceptionMarshallingBehavior]
    [WcfServicePath("commonutils")]
    public interface ICommonUtils
    {
        /// <summary>
        /// The DataSet is sent with its schema, so the client receives every table and column the
        /// implementation fills. Callers must find tables by the names or positions the service
        /// produces.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateCodeFilter(int companyID);

        [OperationContract]
        DataSet PrePopulateLimitOptions(int companyID);

        /// <summary>
        /// The contract can't hold a second operation named PrePopulateLimitOptions unless it sets
        /// a distinct OperationContract Name, because WCF operation names must be unique in a
        /// contract. The suffixed name meets that rule, as GetWorkOrder2, ListNoteTypes2 and
        /// ListNotePrintOn2 do.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateLimitOptions2(int companyID, string selectLimitOption);

        /// <summary>
        /// A DataTable returned over WCF must have a TableName set, or serialization throws before
        /// the reply is sent. This holds for every DataTable operation in this contract.
        /// </summary>
        [OperationContract]
        DataTable GetRateCode(int ServiceID);

        [OperationContract]
        DataTable GetUDCValue(int UDCID);

        [OperationContract]
        DataTable ListCustomer(int companyID, string accountNo, int locationID);

        [OperationContract]
        DataTable ListLocation(int companyID, string locationNo, int customerID);

        [OperationContract]
        PrepopulateSearch PrepopulateSearch();

        [OperationContract]
        DataTable ListLocationByCustomerAssociation(int UserID);

        /// <summary>
        /// The result is a bool, not a number, so callers get only a yes or no answer for the given
        /// customer and location numbers.
        /// </summary>
        [OperationContract]
        bool CountUserLocationAssociations(string CustomerNo, string LocationNo);

        [OperationContract]
        void DeleteUserAccountLocationAssociation(int UserAccountID);

        [OperationContract]
        DataTable CommonSearchFilter();

        [OperationContract]
        DataTable ListCustomerForLocation(int companyID, string locationNo);

        [OperationContract]
        DataTable ListLocationForCustomer(int companyID, string accountNo);

        /// <summary>
        /// The filter arrives as one string, so WCF does not check its structure. The caller must
        /// build whatever format the implementation parses.
        /// </summary>
        [OperationContract]
        DataTable ListInvSearch(string xmlInvSearch);

        [OperationContract]
        DataTable ListCompanyPostDaterange(int CompanyID);
        
        [OperationContract]
        DataTable GetBillGroupCustomer(int locationId);
        
        [OperationContract]
        bool IsOwnerForLocation(int customerId, int locationId);

        [OperationContract]
        bool IsPersonSMSSubscribed(int personId, int personType);
        
        /// <summary>
        /// All three arguments are free-form strings. Nothing in the contract limits which table or
        /// column names a caller sends.
        /// </summary>
        [OperationContract]
        bool IsRecordExist(string tablename, string columnname, string xml);

        [OperationContract]
        DataTable GetMDISearchList();

        [OperationContract]
        DataTable GetSetupNoteFilter();

        [OperationContract]
        DataTable Getlocations(int CompanyID);

        /// <summary>
        /// UtilityStatus is a string, so accepted values are set by the implementation, not by the
        /// contract.
        /// </summary>
        [OperationContract]
        DataTable GetCustomer(string AccountNo, string LocationNo, int CompanyID, string UtilityStatus);

        [OperationContract]
        bool GetCustomerLocationHasWorkOrder(int customerID, int locationID, int companyID);

        [OperationContract]
        DataTable GetWorkOrder(int CustomerID, int CompanyID, int LocationID);

        /// <summary>
        /// Unlike GetWorkOrder, this overload takes its criteria as a single filterData string
        /// instead of separate ids.
        /// </summary>
        [OperationContract]
        DataTable GetWorkOrder2(int companyID, string filterData);

        [OperationContract]
        DataTable GetLocationWorkOrder(int CompanyID, int LocationID);

        [OperationContract]
        DataTable getAccountHistorydtls(int CustomerID, int LocationID);

        [OperationContract]
        DataSet getCusInfo(int CustomerID, int LocationID, int CompanyID);

        [OperationContract]
        DataTable GetMessage(int CustomerID, int LocationID, int CompanyID);

        /// <summary>
        /// AsOfDate is a string while ListServiceDetails takes a DateTime. The caller must format
        /// the date the way the implementation expects.
        /// </summary>
        [OperationContract]
        DataTable GetAgedRecievables(int CustomerID, int LocationID, bool Includetax, string AsOfDate, int Agingpd, int CompanyID, int AgedDateBase);

        [OperationContract]
        DataTable getBudgetHistoryDtls(int CustomerID);

        /// <summary>
        /// The DataContractSerializer sends a DateTime with its Kind. A Local value carries its
        /// offset and an Unspecified one carries no zone, so the Kind the caller chooses affects
        /// the moment the service receives.
        /// </summary>
        [OperationContract]
        DataTable ListServiceDetails(int CustomerID, int LocationID, int CompanyID, DateTime CurrDate);

        [OperationContract]
        DataTable GetCustomerDetails(string AccountNo, string LocationNo, int CompanyID);

        /// <summary>
        /// CustomerID is a string here, while other operations take customer ids as int.
        /// </summary>
        [OperationContract]
        DataTable GetCustomerEmailAddress(string CustomerID, int CompanyID);

        [OperationContract]
        DataSet PrePopulateBankListLimitOptions(int companyID);

        [OperationContract]
        DataSet PrepopulateControlPanel();

        [OperationContract]
        DataTable GetMeteredServices(int LocationID);
        
        [OperationContract]
        DataSet GetUsageDetails(int customerID, int locationID, int serviceID);

        [OperationContract]
        DataTable GetChartDetails(int customerID, int locationID, int serviceID);

        [OperationContract]
        DataSet GetBudgetBillingDetails(int customerID, int locationID);

        [OperationContract]
        DataTable GetDepositHistoryDetails(int customerID, int locationID);

        [OperationContract]
        DataTable GetAMSHistoryDetails(int companyID, int customerID);

        [OperationContract]
        DataTable GetDocumentImagingHistoryDetails(int customerID);

        [OperationContract]
        DataTable GetAccountLevelBudgetDetails(int customerID, int locationID);

        [OperationContract]
        DataTable GetEmailHistoryDetails(int customerID, int locationID);
        
        /// <summary>
        /// Task resolves to a type from the imported model namespaces, not to
        /// System.Threading.Tasks.Task, because that namespace is not imported.
        /// </summary>
        [OperationContract]
        ModelCollection<Task> TaskListForUser(int UserIDNo);
        /// <summary>
        /// The Task returned is a new deserialized object. Callers should use it in place of the
        /// instance they passed, since the argument is not updated in place.
        /// </summary>
        [OperationContract]
        Task TaskPersist(Task task);
        [OperationContract]
        Event EventPersist(Event oEvent);
        /// <summary>
        /// Callers must keep the returned Event, because the isDisplayed change is not reflected in
        /// the oEvent object the client sent.
        /// </summary>
        [OperationContract]
        Event SetEventIsDisplayed(Event oEvent, bool isDisplayed);
        [OperationContract]
        EditEventPrepopulate EditEventPrepopulate();
        [OperationContract]
        ModelCollection<Event> EventListForUser(int UserIDNo, DateTime FromDate, DateTime ToDate, bool ShowAllUsers);
        /// <summary>
        /// The whole user collection is sent in one message together with the NoteID key. The void
        /// return means failure reaches the caller only as a fault.
        /// </summary>
        [OperationContract]
        void AssociateUsersToEvent(ModelCollection<User> oUsers, int NoteID, int UserAltered);
        [OperationContract]
        void AssociateRolesToEvent(ModelCollection<Role> oRoles, int NoteID, int UserAltered);
        [OperationContract]
        ModelCollection<User> ReadAssociatedUsersForEvent(int NoteID);
        [OperationContract]
        ModelCollection<Role> ReadAssociatedRolesForEvent(int NoteID);

        [OperationContract]
        DataTable GetDistinctServices(string strLimitOptionXML);

        [OperationContract]
        DataTable GetCustomerAndLocationDetails(int CustomerID, int LocationID, int CompanyID);
        /// <summary>
        /// This and the next operation return a plain int count, not a result table.
        /// </summary>
        [OperationContract]
        int GetCustomerCountAtLocation(int LocationID);
        [OperationContract]
        int GetLocationCountForCustomer(int CustomerID);

        
        [OperationContract]
        DataTable GetMFItemsForService(int ServiceID);
        
        [OperationContract]
        DataTable GetMFItemsForRate(int RateID);

        /// <summary>
        /// The whole byte array travels in one message. A file larger than the binding's
        /// maxReceivedMessageSize or array-length reader quota is rejected before the
        /// implementation runs.
        /// </summary>
        [OperationContract]
        string SaveTemporaryFile(byte[] bytIn);

        [OperationContract]
        DataTable ListConstantsByType(string constantType);

        /// <summary>
        /// Only a bool comes back, so the caller learns whether the named DLL exists but not where
        /// it is.
        /// </summary>
        [OperationContract]
        bool DLLExists(string DLLName);

        /// <summary>
        /// Results are declared as SearchResultBase. Any derived result type must be made known to
        /// the serializer, for example with KnownType on the data contract, because only the four
        /// Formula* types are registered on this interface.
        /// </summary>
        [OperationContract]
        ModelCollection<SearchResultBase> ListCustomerLocations(CustomerLocationSearchCriterion SearchCriterion);

        [OperationContract]
        ModelCollection<CustomerLocationResult> ListCustomerLocationByID(CustomerLocationIDSearchCriterion SearchCriterion);

        [OperationContract]
        ModelCollection<Tester> GetTesters();
        
        [OperationContract]
        Tester GetTesterInfo(int testerId);
        
        [OperationContract]
        ModelCollection<Title> GetTitles();

        [OperationContract]
        ModelCollection<CommunicationPreference> GetCommunicationPreferences(int personID, int personType);

        [OperationContract]
        ModelCollection<DisallowedPaymentMethod> GetCustomerDisallowedPaymentMethods(int customerID);

        [OperationContract]
        ModelCollection<CommunicationPreferenceActivity> GetCommunicationActivities();
        
        [OperationContract]
        ModelCollection<CommunicationPreferenceType> GetCommunicationTypes();

        [OperationContract]
        CommunicationPreferenceType GetCommunicationType(int CommunicationTypeID);

        [OperationContract]
        CommunicationPreferenceActivity GetCommunicationActivity(int communicationActivityID);

        /// <summary>
        /// The full preference collection, the User object and personType travel together. Nothing
        /// is returned, so the caller must re-read preferences to see the stored state.
        /// </summary>
        [OperationContract]
        void SaveCommunicationPreferences(ModelCollection<CommunicationPreference> preferences, User user, int personType);

        /// <summary>
        /// isAllChecked travels alongside the collection, so the service receives both the
        /// individual items and a single overall flag.
        /// </summary>
        [OperationContract]
        void SaveCustomerDisabledPaymentMethods(ModelCollection<DisallowedPaymentMethod> disallowedPaymentMethods, User user, bool isAllChecked);

        [OperationContract]
        ModelCollection<PhoneType> GetPhoneTypes();

        [OperationContract]
        PhoneType GetPhoneType(int phoneTypeID);

        [OperationContract]
        void DeletePhoneType(PhoneType PhoneType);

        [OperationContract]
        DataTable ListPhoneTypes();

        /// <summary>
        /// Only an Int32 is returned, so the PhoneType argument on the client stays unchanged.
        /// </summary>
        [OperationContract]
        Int32 SavePhoneType(PhoneType PhoneType);

        [OperationContract]
        ModelCollection<EmailType> GetEmailTypes();

        [OperationContract]
        ModelCollection<AddressType> GetAddressTypes();

        [OperationContract]
        ContactType GetContactType(int contactTypeId);

        [OperationContract]
        ModelCollection<ContactTypeDefaultCommPref> GetContactTypeDefaultCommPref(int contactTypeId);

        [OperationContract]
        ModelCollection<Country> GetCountriesStatesAndCounties();

        [OperationContract]
        ModelCollection<County> GetCounties();

        [OperationContract]
        Tester SaveTester(Tester t, int userAltered);

        [OperationContract]
        System.Collections.Generic.List<FileProtocol> GetFileExchangeMethods();

        [OperationContract]
        void DeleteTester(Tester t);

        /// <summary>
        /// The person and the address are sent as full objects, not ids. The void return gives no
        /// confirmation beyond the absence of a fault.
        /// </summary>
        [OperationContract]
        void DeletePersonAddress(Person p, Address a, int UserAltered);

        [OperationContract]
        void DeletePersonEmail(Person p, Email e, int UserAltered);

        [OperationContract]
        void DeletePersonPhone(Person p, Phone ph, int UserAltered);

        [OperationContract]
        void SaveTesterTestingCompany(TesterTestingCompany companyTesterLinker);

        [OperationContract]
        void SaveTesterCertificate(Certificate testerCert);

        [OperationContract]
        void DeleteTesterCertificate(Certificate destoryCert);

        /// <summary>
        /// Like SaveTester and SaveCalibration, this returns the object, so the returned copy is
        /// the one reflecting any service-side changes.
        /// </summary>
        [OperationContract]
        TestKit SaveTestKit(TestKit kit);

        [OperationContract]
        void DeleteTestKit(TestKit deleteKit);

        [OperationContract]
        ModelCollection<Calibration> GetCalibrations(TestKit kit);

        [OperationContract]
        Calibration SaveCalibration(Calibration cal);

        [OperationContract]
        void DeleteCalibration(Calibration cal);

        [OperationContract]
        ModelCollection<TestingCompany> ListTestingCompanies();

        [OperationContract]
        ModelCollection<NoteType> ListNoteTypes();

        [OperationContract]
        ModelCollection<NoteType> ListNoteTypes2(int NoteForID);

        [OperationContract]
        ModelCollection<NotePrintOn> ListNotePrintOn();

        [OperationContract]
        ModelCollection<NotePrintOn> ListNotePrintOn2(int PrintOnFor);

        /// <summary>
        /// SaveContact returns nothing, so any change the service makes to contactToSave is not
        /// visible to the caller.
        /// </summary>
        [OperationContract]
        void SaveContact(Contact contactToSave, int userAltered);

        [OperationContract]
        void DeleteContact(Contact contactToDelete, int userAltered);

        [OperationContract]
        ModelCollection<Contact> ListContacts(int customerId, int locationId);

        [OperationContract]
        ModelCollection<State> GetStates();

        [OperationContract]
        ModelCollection<ConditionAttribute> ListConditions();

        [OperationContract]
        ModelCollection<LogicalOperator> ListLogicalOperators();

        [OperationContract]
        ModelCollection<Person> ListSimilarPeople(Person PersonToMatch);

        [OperationContract]
        Person GetPerson(int personID);

        [OperationContract]
        void SaveNoteType(NoteType NoteType, int UserAltered);

        [OperationContract]
        void DeleteNoteType(NoteType NoteType, int UserAltered);

        [OperationContract]
        ModelCollection<ContactType> ListContactTypes();

        [OperationContract]
        void SaveContactType(ContactType contactType, int userAltered);

        [OperationContract]
        void DeleteContactType(ContactType contactType);

        [OperationContract]
        PaymentMethod GetPayMethod(int PayMethodID);

        [OperationContract]
        ModelCollection<PaymentMethod> GetPayMethods();

        [OperationContract]
        PaymentMethod UpdatePaymentMethod(PaymentMethod PayMethod, int UserAltered);

        [OperationContract]
        void DeletePaymentMethod(PaymentMethod PayMethod, int UserAltered);

        /// <summary>
        /// With a void return, the only way this operation can report a failed connection test is
        /// an exception, which the client receives as a fault.
        /// </summary>
        [OperationContract]
        void TestDatabaseConnection(DatabaseConfiguration configuration);


        [OperationContract]
        ModelCollection<Proxy> ListProxyModels();

        [OperationContract]
        Proxy GetProxyModel(Int32 proxyID);
        
        /// <summary>
        /// includeAllmonths changes what the list contains, so callers that need a fixed set of
        /// entries must pass the same value each time.
        /// </summary>
        [OperationContract]
        ModelCollection<PickListItem> ListMonths(bool includeAllmonths);

        [OperationContract]
        ModelCollection<Variable> ListVariables(Int32 companyID);

        [OperationContract]
        Variable GetVariable(Int32 variableID);

        /// <summary>
        /// SaveVariable and SaveFormula return an Int32 instead of the saved object, so the
        /// caller's copy is not refreshed.
        /// </summary>
        [OperationContract]
        Int32 SaveVariable(Variable variable, Int32 userAltered);

        [OperationContract]
        void DeleteVariable(Variable variable);

        [OperationContract]
        ModelCollection<Formula> ListFormulas(Int32 companyID);

        [OperationContract]
        Formula GetFormula(Int32 formulaID);

        /// <summary>
        /// A Formula graph may carry the four Formula* types registered on the interface, which
        /// lets them deserialize where a base type is declared.
        /// </summary>
        [OperationContract]
        Int32 SaveFormula(Formula formula, Int32 userAltered);

        [OperationContract]
        void DeleteFormula(Formula formula);

        /// <summary>
        /// Both ids are nullable, so a caller may send null for either. The serializer sends null
        /// as a nil element, not as zero.
        /// </summary>
        [OperationContract]
        ModelCollection<PopupNote> FetchPopupNotes(int? CompanyID, int? LocationID);

        [OperationContract]
        EmailTemplate FetchCompanyEbillEmailTemplate(Int32 companyID);
        
        [OperationContract]
        EmailTemplate UpdateCompanyEbillEmailTemplate(EmailTemplate emailTemplate, Int32 userAltered, Int32 companyId);
        
        [OperationContract]
        ModelCollection<MessageTemplateMergeField> ListMessageTemplateMergeFields();

        [OperationContract]
        ModelCollection<MessageTemplateMergeField> ListMessageTemplateMergeFieldsForCommActivity(Int32 communicationActivityID);

        /// <summary>
        /// propertyID and messageTemplateID may be null, while includeForAllProperties is always
        /// sent, so the service receives every combination of these three.
        /// </summary>
        [OperationContract]
        ModelCollection<CommunicationPreferenceMessageTemplate> ListCommunicationPreferenceMessageTemplates(Int32 companyID, int? propertyID, bool includeForAllProperties, int? messageTemplateID);
        
        [OperationContract]
        ModelCollection<FileExchange> ListFileExchanges(Int32 companyID);

        [OperationContract]
        void DeleteFileExchange(FileExchange fileExchange);

        [OperationContract]
        FileExchange GetFileExchange(Int32 fileExchangeId);

        [OperationContract]
        void SaveFileExchange(FileExchange fileExchange, Int32 userAltered);

        [OperationContract]
        ModelCollection<FileExchangeType> ListFileExchangeTypes();
        
        /// <summary>
        /// The enum is serialized by member name. A value that is not a defined member of
        /// FileConfigContextEnum makes serialization throw.
        /// </summary>
        [OperationContract]
        ModelCollection<FileConfig> ListFileConfigs(FileConfigContextEnum fileConfigContext);

        /// <summary>
        /// File configuration ids are Int64 across save, get and the delete operations, so callers
        /// must keep them as 64-bit values.
        /// </summary>
        [OperationContract]
        Int64 SaveFileConfig(FileConfig fileConfig, Int32 userAltered);
        
        [OperationContract]
        ModelCollection<AvailableFileConfigField> ListAvailableFileConfigFields(FileConfigContextEnum context);

        [OperationContract]
        FileConfig GetFileConfig(Int64 fileConfigID);

        [OperationContract]
        ModelCollection<FileConfigType> ListFileConfigTypes();

        [OperationContract]
        void DeleteFileConfigSection(Int64 fileConfigSectionID, Int32 userAltered);
        
        [OperationContract]
        ModelCollection<FileConfigContext> ListFileConfigContexts();

        [OperationContract]
        void DeleteFileConfig(Int64 fileConfigID);

        [OperationContract]
        void DeleteFileConfigField(Int64 fileConfigFieldID);

        [OperationContract]
        ModelCollection<Preprocessor> ListPreprocessors();

        [OperationContract]
        void DeleteConfigPreprocessor(Int64 configPreprocessorID);

        /// <summary>
        /// Connection details are passed on every call as separate strings rather than as a
        /// FileExchange object. Only a bool comes back, so the caller receives no failure detail in
        /// the return value.
        /// </summary>
        [OperationContract]
        bool TestFileExchangeConnection(string hostname, string username, string password, FileProtocol fileProtocol);
        
        [OperationContract]
        ModelCollection<ScheduledBroadcast> ListScheduledBroadcasts(Int32 companyID);

        [OperationContract]
        void DeleteScheduledBroadcast(ScheduledBroadcast scheduledBroadcast);

        [OperationContract]
        ScheduledBroadcast GetScheduledBroadcast(Int32 scheduledBroadcastId);

        [OperationContract]
        void SaveScheduledBroadcast(ScheduledBroadcast scheduledBroadcast, Int32 userAltered);
        
        [OperationContract]
        ModelCollection<SqlStoredProcedure> GetSqlStoredProcedures();
        
        /// <summary>
        /// Stored procedure parameters come back as an untyped DataTable, unlike the typed
        /// collection returned by GetSqlStoredProcedures.
        /// </summary>
        [OperationContract]
        DataTable GetStoredProcedureParams(int storedProcedureId);
                
        /// <summary>
        /// ListConstantsByType also takes a constant type string but returns a DataTable. This
        /// operation returns the same kind of lookup as typed model entries.
        /// </summary>
        [OperationContract]
        ModelCollection<NORDABEXConstantEntry> ListConstants(string constType);

        [OperationContract]
        ModelCollection<TrackingType> ListTrackingTypes();

        [OperationContract]
        ModelCollection<DataType> ListDataTypes();

        [OperationContract]
        ModelCollection<CryptoProvider> ListCryptoProviders();

        [OperationContract]
        ModelCollection<ContactTypeEntity> ListContactTypeEntities();

        // "User" saved reports

        [OperationContract]
        ModelCollection<UserReport> GetUserReports();

        [OperationContract]
        void DeleteUserReport(UserReport userReport);

        /// <summary>
        /// Only an int comes back, so the caller's UserReport object is not updated by the save.
        /// </summary>
        [OperationContract]
        int SaveUserReport(UserReport userReport);

        [OperationContract]
        UserReport GetUserReport(int userReportID);

        /// <summary>
        /// The whole option object is serialized into the request, and the review rows come back as
        /// one collection in a single reply.
        /// </summary>
        [OperationContract]
        ModelCollection<MassAddUDCWizardReviewModel> PopulateMassAddUDCWizard(MassAddUDCWizardReviewLimitOption options);

    }
}
