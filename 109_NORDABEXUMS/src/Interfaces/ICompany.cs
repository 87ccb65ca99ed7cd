using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;

using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Companies;
using NORDABEX.UMS.Shared.Models.ConfigureStatements;
using NORDABEX.UMS.Shared.Models.Delinquency;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Discounts;
using NORDABEX.UMS.Shared.Models.Portal;
using NORDABEX.UMS.Shared.Models.ServiceRequests;

using Nordabex.Ums.Wcf.Infrastructure.Shared;

using NORDABEX.Shared.WcfExtensions.ExceptionHandling;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;

//----------------------------------------------------------------------------------------------
/// <summary>
///     Interface to define the Company Methods
/// </summary>
//----------------------------------------------------------------------------------------------

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// The Namespace value becomes part of every message's XML namespace and the generated WSDL, so
    /// changing it breaks clients built against the current contract even if no operation changes.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("company")]
    public interface ICompany
    {
        /// <summary>
        /// Each operation's wire name defaults to its method name, so renaming a method here breaks
        /// existing clients just as removing it would.
        /// </summary>
        [OperationContract]
        int CreateCompany(string xmlString);

        [OperationContract]
        void DeleteCompany(string xmlString);

        /// <summary>
        /// DataTable and DataSet results go over the wire with their schema, so adding, removing or
        /// renaming columns on the service side changes what clients read without any change to
        /// this signature.
        /// </summary>
        [OperationContract]
        DataTable ListCompanies();

        /// <summary>
        /// This returns a typed collection, while the operation above returns a DataTable; the two
        /// cannot be merged without changing callers of both.
        /// </summary>
        [OperationContract]
        ModelCollection<Company> ListCompaniesInfo();

        [OperationContract]
        DataSet FetchCompany(int companyId);

        [OperationContract]
        DataTable FetchCompanyDetails(int CompanyID);

        /// <summary>
        /// The bool travels separately from the two XML strings, so a caller can send a second XML
        /// string that the flag tells the service not to use.
        /// </summary>
        [OperationContract]
        void EditCompany(string xmlCompanyInfo, string xmlDeletedArrangementWarnings, bool blnDeleteArrangementWarnings);

        /// <summary>
        /// The company goes as a full serialized model while the gateway goes as a bare integer, so
        /// every member the model exposes is sent on each call.
        /// </summary>
        [OperationContract]
        void PersistCompanyGatewayAssociation(Company company, int gatewayID);

        /// <summary>
        /// This takes a gateway type ID, while the persist call above takes a gateway ID; the two
        /// integers are not interchangeable.
        /// </summary>
        [OperationContract]
        void DeleteCompanyGatewayAssociation(Company company, int gatewayTypeID);

        [OperationContract]
        void CreateService(string xmlString);

        [OperationContract]
        void DeleteService(string xmlString);

        [OperationContract]
        ModelCollection<Service> ListServiceDetails(int companyID);

        [OperationContract]
        DataTable ListServices(int companyId);

        [OperationContract]
        DataTable FetchServices(int serviceId, int companyId);

        [OperationContract]
        void EditServices(string xmlString);

        [OperationContract]
        void CreateCollection(string xmlString);

        [OperationContract]
        DataTable ListCollections(int companyId);

        [OperationContract]
        DataTable ListCollectionCodes(int companyId);

        [OperationContract]
        DataTable FetchCollectionCode(int collectionCodeId);

        [OperationContract]
        DataTable FetchCollection(int companyId);

        [OperationContract]
        void EditCollection(string xmlString);

        [OperationContract]
        void CreateDiscount(string xmlString);

        [OperationContract]
        void DeleteDiscount(string xmlString);

        [OperationContract]
        DataTable ListDiscounts(int companyId);

        [OperationContract]
        void EditDiscount(string xmlString);

        [OperationContract]
        DataTable FetchDiscount(int discountId);

        /// <summary>
        /// WCF does not allow two operations with the same name in one contract, so this
        /// seven-argument form needs its own name alongside CreateDeposit.
        /// </summary>
        [OperationContract]
        void CreateDeposit2(string xmlDeposit, string xmlNewList, string xmlDepositService, string xmlRefundList,
            string xmlDelRefundList, string xmlInterestList, string xmlDelInterestList);

        [OperationContract]
        void CreateDeposit(string xmlDeposit);

        [OperationContract]
        void DeleteDeposit(string xmlString);

        [OperationContract]
        DataTable FetchDeposit(int serviceId, int depositId);

        /// <summary>
        /// Takes the same seven XML arguments in the same order as CreateDeposit2; keep the two
        /// signatures aligned so clients can build both calls the same way.
        /// </summary>
        [OperationContract]
        void EditDeposit2(string xmlDeposit, string xmlNewList, string xmlDepositService, string xmlRefundList,
            string xmlDelRefundList, string xmlInterestList, string xmlDelInterestList);

        [OperationContract]
        void EditDeposit(string xmlDeposit);

        [OperationContract]
        void CreateRefundException(string xmlString);

        [OperationContract]
        void DeleteRefundException(string xmlString);

        [OperationContract]
        void EditRefundException(string xmlString);

        [OperationContract]
        void CreateInterestException(string xmlString);

        /// <summary>
        /// The lowercase "exception" in this name is the wire name; correcting its case changes the
        /// operation clients call.
        /// </summary>
        [OperationContract]
        void DeleteInterestexception(string xmlString);

        [OperationContract]
        void EditInterestException(string xmlString);

        [OperationContract]
        void CreateNSF(string xmlStringNSFTaxString);

        [OperationContract]
        DataTable ListNSFs(int companyId);

        [OperationContract]
        DataTable FetchNSF(int companyID);

        [OperationContract]
        void EditNSF(string xmlNSFString);

        [OperationContract]
        void CreatePayment(string xmlString);

        /// <summary>
        /// This operation is keyed by a bill plan ID and a DateTime, not by an XML string like the
        /// other payment operations. DateTime is a value type, so a caller cannot send null here.
        /// </summary>
        [OperationContract]
        void DeletePayment(int billPlanId, DateTime dateAltered);

        [OperationContract]
        DataTable ListPayments();

        [OperationContract]
        DataTable FetchPayment(int companyId, int billPlanId);

        [OperationContract]
        void EditPayment(string xmlString);

        [OperationContract]
        void CreateBillPlanExcpt(string xmlString);

        /// <summary>
        /// A third bill plan create that takes three XML strings; it returns nothing, while
        /// CreateBillPlan returns an int.
        /// </summary>
        [OperationContract]
        void CreateBillPlan2(string xmlString, string xmlStringChild, string xmlStringDelExceptions);

        [OperationContract]
        int CreateBillPlan(string xmlString);

        [OperationContract]
        void DeleteBillPlanExcpt(string xmlString);

        [OperationContract]
        void DeleteBillPlan(string xmlString);

        [OperationContract]
        DataTable ListBillPlanException();

        [OperationContract]
        DataTable FetchBillPlanException(int exceptionId);

        [OperationContract]
        DataTable FetchBillPlan(int bllPlanID);

        [OperationContract]
        void EditBillPlan(string inXML);

        [OperationContract]
        void EditBillPlanException(string xmlString);

        /// <summary>
        /// The misspelled "Penality" names here, and "Intrest" below, are the wire names;
        /// correcting them is a breaking change for clients.
        /// </summary>
        [OperationContract]
        void DeletePenality(string xmlStringSlipCode, string xmlStringSlipTax);

        [OperationContract]
        DataTable ListPenalities(int companyId, int slipTypeID);

        [OperationContract]
        DataTable FetchPenality(int companyId, int slipTypeID);

        [OperationContract]
        void DeleteIntrest(string xmlStringSlipCode, string xmlStringSlipTax);

        [OperationContract]
        DataTable ListInterests(int companyId, int slipTypeID);

        [OperationContract]
        DataTable FetchInterest(int companyId, int slipCodeID);

        /// <summary>
        /// IEnumerable&lt;SLIPTier&gt; is sent as a serialized sequence, so the service receives a
        /// materialized copy; lazy evaluation on the client does not carry over. The caller passes
        /// the user number directly; this contract has no separate user context.
        /// </summary>
        [OperationContract]
        int CreateShutoff(string xmlString, IEnumerable<SLIPTier> tierDelqList, int userIDNo);

        [OperationContract]
        void DeleteShutoff(string xmlStringSlipCode);

        [OperationContract]
        DataTable ListShutoffs(int companyId, int slipTypeID);

        [OperationContract]
        DataTable FetchShutoff(int companyId, int slipCodeID);

        [OperationContract]
        void EditShutoff(string xmlString);

        /// <summary>
        /// "Deliquency" is spelled this way in both this name and FetchDeliquency; the spelling is
        /// the wire contract.
        /// </summary>
        [OperationContract]
        void EditDeliquency(string xmlSlipString, IEnumerable<SLIPTier> tierDelqList, int userIDNo);

        [OperationContract]
        void CreateLien(string xmlString);

        [OperationContract]
        void DeleteLien(string xmlString);

        [OperationContract]
        DataTable ListLiens(int companyID);

        [OperationContract]
        DataTable FetchLien(int slipCodeID);

        [OperationContract]
        void EditLien(string xmlString);

        [OperationContract]
        void CreateMiscFee(string strMiscFee);

        [OperationContract]
        void DeleteMiscFee(string xmlStringMiscCode);


        [OperationContract]
        DataTable ListMiscFees(int companyID);

        [OperationContract]
        void EditMiscFee(string xmlMiscString);

        [OperationContract]
        DataTable FetchMiscFee(int MiscCodeId);


        [OperationContract]
        DataTable FetchDeliquency(int slipCodeID);

        [OperationContract]
        int CreateTax(string xmlString, string xmlStringCol);

        [OperationContract]
        void DeleteTax(string xmlString);

        /// <summary>
        /// Unlike most lookups here, companyID arrives as a string, so the service receives
        /// whatever text the caller formats, including an empty string.
        /// </summary>
        [OperationContract]
        DataTable ListTaxes(string companyID, string taxCode, string tax, bool isActive);

        [OperationContract]
        DataTable FetchTax(int taxId);

        /// <summary>
        /// With WCF, a ref parameter is sent to the service and the value the service assigns comes
        /// back to the caller, so the table travels in both directions on each call.
        /// </summary>
        [OperationContract]
        bool FetchTaxBracket2(int taxId, ref DataTable taxBracketDetail);

        [OperationContract]
        void EditTax(string xmlString);

        [OperationContract]
        void CreatePayoffOrder(string xmlString);

        /// <summary>
        /// This delete takes only a DateTime and no company or record identifier.
        /// </summary>
        [OperationContract]
        void DeletePayoffOrder(DateTime dateAltered);

        [OperationContract]
        DataTable ListPayoffOrder();

        [OperationContract]
        DataTable ListDeposit(int companyid);

        [OperationContract]
        void EditPayoffOrder(string xmlCompany, string xmlServiceDetails, string xmlSelectedPriority, string xmlServiceTypeDetails);

        /// <summary>
        /// Same XML arguments as EditPayoffOrder, plus a trailing company ID; the two operations
        /// cannot share a name under WCF, which is why each has its own.
        /// </summary>
        [OperationContract]
        void EditPropertyPayoffOrder(string xmlCompany, string xmlServiceDetails, string xmlSelectedPriority,
            string xmlServiceTypeDetails, int CompanyID);

        [OperationContract]
        DataTable GetCompanyTaxesAndFees(int companyID);

        [OperationContract]
        void UpdateRateCodes(string xmlRateCode);

        [OperationContract]
        void EditTaxBracket(string inXML);

        [OperationContract]
        void CreateTaxBracket(string inXML);

        [OperationContract]
        void DeleteTaxBracket(string inXML);

        [OperationContract]
        DataTable FetchTaxBracket(int taxId);

        [OperationContract]
        DataTable FetchLogo(int companyID);

        /// <summary>
        /// Returns the raw image bytes, while FetchLogo returns them wrapped in a DataTable; large
        /// images count against the binding's maximum message size in either form.
        /// </summary>
        [OperationContract]
        byte[] FetchLogoBytes(int companyID);

        /// <summary>
        /// The image is sent whole in one message, so its size is limited by the binding's
        /// configured message quota.
        /// </summary>
        [OperationContract]
        void SaveLogo(int companyID, byte[] image);

        [OperationContract]
        void DeleteLogo(int companyID);

        /// <summary>
        /// From here to FetchConvFeeService the operations have no blank lines between them; the
        /// order of declarations does not affect the contract.
        /// </summary>
        [OperationContract]
        void EditServiceApplyOrder(string strServiceOrderXml);
        [OperationContract]
        void CreateConvenienceFee(string inXML);
        [OperationContract]
        void EditConvenienceFee(string inXML, int intConvFeeID);
        [OperationContract]
        void DeleteConvenienceFee(string inXML);
        [OperationContract]
        void DeleteConvFeeServiceOrder(string inXML);
        /// <summary>
        /// "Tempature" in this delete name differs from the Edit and Create spellings, and each
        /// spelling is part of the wire contract.
        /// </summary>
        [OperationContract]
        void DeleteTempature(string inXML);
        [OperationContract]
        void EditTemperature(string inXML);
        [OperationContract]
        void CreateTemperature(string inXML);
        [OperationContract]
        DataTable FetchConvFeeService(int ConvFeeID);

        /// <summary>
        /// Creates company notes.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        void CreateCompanyNotes (String inXML);

        /// <summary>
        /// Edits the company notes.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        void EditCompanyNotes (String inXML);

        /// <summary>
        /// Deletes the company notes.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        void DeleteCompanyNotes (String inXML);

        /// <summary>
        /// Fetches the company notes.
        /// </summary>
        /// <param name="noteID">The note unique identifier.</param>
        [OperationContract]
        DataTable FetchCompanyNotes ( int noteID );

        /// <summary>
        /// Creates the company note category.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        int CreateCompanyNoteCategory(String inXML);

        /// <summary>
        /// Edits the company note category.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        void EditCompanyNoteCategory(String inXML);

        /// <summary>
        /// Deletes the company note category.
        /// </summary>
        /// <param name="inXML">The input XML.</param>
        [OperationContract]
        void DeleteCompanyNoteCategory(String inXML);

        /// <summary>
        /// Fetches the company note category.
        /// </summary>
        /// <param name="companyID">The company unique identifier.</param>
        [OperationContract]
        DataTable FetchCompanyNoteCategory ( int companyID );

		/// <summary>
		/// Lists the company notes.
		/// </summary>
		/// <param name="companyID">The company unique identifier.</param>
		/// <param name="level">The level.</param>
		/// <param name="category">The category.</param>
		/// <param name="printsOn">The prints on.</param>
		[OperationContract]
        DataTable ListCompanyNotes ( String companyID, String level, String category, String printsOn );

        /// <summary>
        /// This method gets the note level.
        /// </summary>
        /// <param name="noteForID">The note for unique identifier.</param>
        [OperationContract]
        DataTable ListNoteType ( NoteForID noteForID );

        /// <summary>
        /// Lists the company note categories for a users company.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <returns>Collection of all note categories for the id</returns>
        [OperationContract]
        DataTable ListNoteCategory ( String companyID );

        /// <summary>
        /// This method lists possbile note prints on settings.
        /// </summary>
        /// <param name="printOnFor">The print on for unique identifier.</param>
        /// <returns>Return the possbile note prints ons</returns>
        [OperationContract]
        DataTable ListNotePrintsOn ( int printOnFor );

        /// <summary>
        /// Lists the type of the service.
        /// </summary>
        [OperationContract]
        DataTable ListServiceType();

        /// <summary>
        /// Creates the type of the service.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        [OperationContract]
        void CreateServiceType(string xmlString);

        /// <summary>
        /// Edits the type of the service.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        [OperationContract]
        void EditServiceType(string xmlString);

        /// <summary>
        /// Deletes the type of the service2.
        /// </summary>
        /// <param name="xmlString">The XML string.</param>
        [OperationContract]
        void DeleteServiceType2(string xmlString);

        /// <summary>
        /// Lists the type of the service combo.
        /// </summary>
        [OperationContract]
        DataTable ListServiceTypeCombo();

        /// <summary>
        /// Fetches the ACH prefix.
        /// </summary>
        /// <param name="CompanyID">The company unique identifier.</param>
        [OperationContract]
        DataTable FetchACHPrefix(int CompanyID);

        /// <summary>
        /// Fetches the ACH suffix.
        /// </summary>
        /// <param name="CompanyID">The company unique identifier.</param>
        [OperationContract]
        DataTable FetchACHSuffix(int CompanyID);

        /// <summary>
        /// Fee operations for NSF are separate from the ListNSFs, FetchNSF and EditNSF set above;
        /// FetchNSFFee is keyed by an NSF ID, while FetchNSF takes a company ID.
        /// </summary>
        [OperationContract]
        DataTable ListNSFFees(int companyID);

        [OperationContract]
        void DeleteNSFFee(string inXMLNSF);

        [OperationContract]
        DataTable FetchNSFFee(int nsfID);

        [OperationContract]
        void DeleteCollectionCode(string inXMLCollectionCode);

        [OperationContract]
        DataTable ListProxies();

        [OperationContract]
        void CreateProxy(string xmlProxyDetails);

        /// <summary>
        /// Pairs with EditCompany, which can delete arrangement warnings when its flag is set.
        /// </summary>
        [OperationContract]
        DataTable FetchCompanyArrangement(int CompanyID);

        [OperationContract]
        DataTable ListDocumentType(int companyID);

        /// <summary>
        /// Returns a typed collection for the same company, while ListDocumentType returns a
        /// DataTable.
        /// </summary>
        [OperationContract]
        ModelCollection<DocumentType> ListAllDocumentTypes(int companyID);

        [OperationContract]
        void DeleteDocumentType(string xmlDeleteDocumentType);

        /// <summary>
        /// A single operation both creates and edits, so the XML string itself must tell the
        /// service which case applies.
        /// </summary>
        [OperationContract]
        void CreateOrEditDocumentType(string xmlCreateDocumentType);


        /// <summary>
        /// Method to get the list of preferred date.
        /// </summary>
        [OperationContract]
        DataTable ListPreferredDate(int companyId, bool isActiveOnly);

        /// <summary>
        /// Method to get the list of preferred date terms.
        /// </summary>
        [OperationContract]
        DataTable ListPreferredDateTerms();

        /// <summary>
        /// Method to get the list of preferred date types.
        /// </summary>
        [OperationContract]
        DataTable ListPreferredDateTypes();

        /// <summary>
        /// Method to get a preferred date
        /// </summary>
        [OperationContract]
        DataTable FetchPreferredDate(int preferredDateID);

        /// <summary>
        /// Method to get the list of associated preferred dates.
        /// </summary>
        [OperationContract]
        DataTable GetAssoicatedPreferredDates(int companyID, int preferredDateType);

        /// <summary>
        /// To create preferred date.
        /// </summary>
        [OperationContract]
        void CreatePreferredDate(string xmlString);

        /// <summary>
        /// To edit  preferred date.
        /// </summary>
        [OperationContract]
        void EditPreferredDate(string xmlString);

        /// <summary>
        /// To delete  preferred date.
        /// </summary>
        [OperationContract]
        void DeletePreferredDate(string xmlString);

        /// <summary>
        /// Method to get the statement preferred date
        /// </summary>
        [OperationContract]
        System.DateTime GetStatementPreferredDate(int preferredDateID, DateTime statementDate);

        /// <summary>
        /// Method to get the preferred date id for the asked date type.
        /// </summary>
        [OperationContract]
        int GetCompanyPreferredDate(int companyID, int preferredDateType);

        /// <summary>
        /// Method to get the list of message template.
        /// </summary>
        [OperationContract]
        DataTable ListMessageTemplate(int companyId);

        /// <summary>
        /// Create Statement Message
        /// </summary>
        [OperationContract]
        void CreateMessageTemplate(MessageTemplate messageTemplate);

        /// <summary>
        /// Method to get a message template
        /// </summary>
        [OperationContract]
        DataTable FetchMessageTemplate(int messageTemplateID);

        /// <summary>
        /// Method to delete a message template
        /// </summary>
        [OperationContract]
        void DeleteMessageTemplate(string xmlString);

        /// <summary>
        /// Method to Fetch Broadcasts
        /// </summary>
        [OperationContract]
        DataTable FetchBroadcasts(int companyID);

        /// <summary>
        /// Method to Edit Broadcasts
        /// </summary>
        [OperationContract]
        void EditBroadcasts(string xmlString);
    
        /// <summary>
        /// Lists the rate usage services.
        /// </summary>
        /// <param name="companyID">The company unique identifier.</param>
        [OperationContract]
        ModelCollection<Service> ListRateUsageServices(int companyID);

		/// <summary>
		/// Retrieves model for Edit Customer Recurring Item Report
		/// </summary>
		[OperationContract]
        EditCustomerRecurringItemPrepopulate EditCustomerRecurringItemPrepopulate(int companyID);

        /// <summary>
        /// Retrieves model for Edit Recurring Item Report
        /// </summary>
        [OperationContract]
        EditRecurringItemPrepopulate EditRecurringItemPrepopulate(int companyID);

        /// <summary>
        /// Persists a recurring item 
        /// </summary>
        [OperationContract]
        RecurringItem PersistRecurringItem(RecurringItem Item);

        /// <summary>
        /// Deletes a recurring item
        /// </summary>
        [OperationContract]
        void DeleteRecurringItem(RecurringItem Item);

        /// <summary>
        /// Gets a recurring item by its ID
        /// </summary>
        [OperationContract]
        RecurringItem GetRecurringItem(int recurringItemID);

        /// <summary>
        /// Returns the list of recurring items
        /// </summary>
        [OperationContract]
        ModelCollection<RecurringItem> ListRecurringItems(int CompanyID);

        /// <summary>
        /// Creates the recurring item association
        /// </summary>
        [OperationContract]
        RecurringItemAssociation CreateRecurringItemAssociation(RecurringItemAssociation ItemAssoc);

        /// <summary>
        /// Edits the recurring item association
        /// </summary>
        [OperationContract]
        RecurringItemAssociation UpdateRecurringItemAssociation(RecurringItemAssociation ItemAssoc);

        /// <summary>
        /// Deletes the recurring item association
        /// </summary>
        [OperationContract]
        void DeleteRecurringItemAssociation(RecurringItemAssociation ItemAssoc);

        /// <summary>
        /// Determines if a recurring item association exists for the customer/location combination
        /// </summary>
        [OperationContract]
        bool GetRecurringItemAssociationExists(int customerID, int locationID);

        /// <summary>
        /// Returns the list of recurring item associations by customer and location
        /// </summary>
        [OperationContract]
        ModelCollection<RecurringItemAssociation> GetRecurringItemAssociations(int CustomerID, int LocationID);

        /// <summary>
        /// Method to get the list of priorities.
        /// </summary>
        [OperationContract]
        DataTable ListPriorities();

        /// <summary>
        /// Returns a list of Broadcast Messages
        /// </summary>
        [OperationContract]
        ModelCollection<BroadcastMessage> GetBroadcastMessagesForUser(int userIdNo);

        /// <summary>
        /// Returns the company as a typed model; FetchCompanyDetails returns a DataTable for the
        /// same ID.
        /// </summary>
        [OperationContract]
        Company GetCompanyDetails(int CompanyID);

        /// <summary>
        /// Lists the list of ACH definitions.
        /// </summary>
        /// <param name="CompanyID">The company unique ID.</param>
        [OperationContract]
        ModelCollection<ACH> FetchACHDefinitions(int CompanyID, int UserID);

        /// <summary>
        /// Fetches the information for a particular ACH schedule
        /// </summary>
        /// <param name="ACHID">The ACH ID.</param>
        [OperationContract]
        ACH FetchACHDefinition(int ACHID);

        /// <summary>
        /// Updates the ACH.
        /// </summary>
        /// <param name="ACH">The ACH.</param>
        [OperationContract]
        ACH UpdateACH(ACH ACH);
        
        /// <summary>
        /// Deletes the ACH.
        /// </summary>
        /// <param name="ACH">The ACH.</param>
        [OperationContract]
        void DeleteACH(ACH ACH);

        /// <summary>
		/// Method to fetch service type for company.
		/// </summary>
        [OperationContract]
        ModelCollection<ServiceTypeModel> ListServiceTypes(int companyID);

        /// <summary>
        /// Determines if find is enabled for Multiple Meter Readings
        /// </summary>
        [OperationContract]
        bool CanChangeMultipleReadings(int serviceTypeID);

        /// <summary>
        /// Returns the list of read exceptions to ignore during meter read imports
        /// </summary>
        [OperationContract]
        ModelCollection<ReadExceptionModel> GetReadExceptionSuppressions(int companyID);

        /// <summary>
        /// Loads the data for the read exception suppression screen as a single DataSet, one round
        /// trip.
        /// </summary>
        [OperationContract]
        DataSet ReadExceptionPrepopulate(int companyID);

        /// <summary>
        /// readExceptionID is a string and consecutiveNo is a short, unlike the integer IDs used
        /// elsewhere; values outside the short range fail on the client before the call is sent.
        /// </summary>
        [OperationContract]
        void EditCompanyReadExceptionSuppression(int companyID, string readExceptionID,
            short consecutiveNo, int mode, int userAltered);

        /// <summary>
        /// Deletes by passing the whole model rather than an ID.
        /// </summary>
        [OperationContract]
        void DeleteExceptionSuppression(ReadExceptionModel readException);
    
        /// <summary>
        /// Loads the setup data for the special condition screens as one DataSet.
        /// </summary>
        [OperationContract]
        DataSet SpecialConditionPrepopulate(int companyID);

        /// <summary>
        /// Gets the Special Condition trigger types.
        /// </summary>
        /// <param name="specialConditionID">The special condition identifier.</param>
        [OperationContract]
        ModelCollection<TriggerTypeModel> GetSpecialConditionTriggerTypes(int specialConditionID);

        /// <summary>
        /// The mode integer selects the kind of edit, and the caller sends the trigger types with
        /// it as a List in the same call.
        /// </summary>
        [OperationContract]
        void EditSpecialCondition(int CompanyID, SpecialConditionModel NewSpecialCondition, int UserAltered, int Mode, List<TriggerTypeModel> TriggerTypes);

        /// <summary>
        /// Typed list of a company's special conditions.
        /// </summary>
        [OperationContract]
        ModelCollection<SpecialConditionModel> GetSpecialConditions(int companyID);

        /// <summary>
        /// Takes the whole model plus the altering user's ID.
        /// </summary>
        [OperationContract]
        void DeleteSpecialCondition(SpecialConditionModel SpecialCondition, int UserAltered);

        /// <summary>
        /// Get Special condition image
        /// </summary>
        [OperationContract]
        DataSet GetSpecialConditionImageInformation(int imageResourceID);

        /// <summary>
        /// Returns the prepopulate model used to edit a customer's special conditions.
        /// </summary>
        [OperationContract]
        EditCustomerSpecialConditionsPrepopulate EditCustomerSpecialConditionsPrepopulate(int companyID);

        /// <summary>
        /// Keyed by customer and location together.
        /// </summary>
        [OperationContract]
        ModelCollection<CustomerLocationSpecialConditionModel> GetCustomerLocationSpecialConditions(int CustomerID, int LocationID);

        /// <summary>
        /// Update a Customer Location Special Condition
        /// </summary>
        [OperationContract]
        CustomerLocationSpecialConditionModel UpdateCustomerLocationSpecialCondition(CustomerLocationSpecialConditionModel ItemAssoc, int Mode);

        /// <summary>
        /// Delete a Customer Location Special Condition
        /// </summary>
        [OperationContract]
        void DeleteCustomerLocationSpecialCondition(CustomerLocationSpecialConditionModel ItemAssoc);

        /// <summary>
        /// Checks existence for a customer and location pair; GetCustomerLocationConditionsExist
        /// below checks by special condition ID instead.
        /// </summary>
        [OperationContract]
        bool GetCustomerSpecialConditionExists(int customerID, int locationID);

        /// <summary>
        /// Keyed by special condition ID, not by customer.
        /// </summary>
        [OperationContract]
        bool GetCustomerLocationConditionsExist(int specialConditionID);
        
        /// <summary>
        /// Returns an int rather than a bool, so the result can carry more than a yes or no.
        /// </summary>
        [OperationContract]
        int GetHasSpecialConditionDuplicates(int companyID, int specialConditionID, string specialConditionCode, string specialConditionDesc);

        /// <summary>
        /// Persists a service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        [OperationContract]
        void PersistServiceType(ServiceTypeModel serviceType);

        /// <summary>
        /// Deletes a service type.
        /// </summary>
        /// <param name="serviceType">Type of the service.</param>
        [OperationContract]
        void DeleteServiceType(ServiceTypeModel serviceType);

        /// <summary>
        /// Fetches the company backflow for contract configuration dialog.
        /// </summary>
        /// <param name="companyId">The company identifier.</param>
        [OperationContract]
        DataTable FetchCompanyBackflow(int companyId);

        /// <summary>
        /// Gets the active tax provider configurations for a specified company.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        [OperationContract]
        ExternalTaxProvider GetActiveExternalTaxProviderConfiguration(int companyID);

        /// <summary>
        /// Gets the tax provider configurations for a specified company.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="providerName">The provider name.</param>
        [OperationContract]
        ExternalTaxProvider GetExternalTaxProviderConfiguration(int companyID, string providerName);

        /// <summary>
        /// Saves the external tax provider configuration.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="user">The user.</param>
        [OperationContract]
        void SaveExternalTaxProviderConfiguration(ExternalTaxProvider provider, User user);

        /// <summary>
        /// The four statement configuration reads below supply the pieces that
        /// PersistStatementConfiguration takes back in one call.
        /// </summary>
        [OperationContract]
        ModelCollection<CompanyStatementServiceConfig> ListCompanyStatementServiceConfigs(int CompanyID);

        /// <summary>
        /// Returns a single configuration object per company.
        /// </summary>
        [OperationContract]
        CompanyStatementConfig GetCompanyStatementConfig(int CompanyID);

        /// <summary>
        /// Takes no company ID; the tag list is the same for every company.
        /// </summary>
        [OperationContract]
        ModelCollection<TotalChargesCalculationTag> ListAllTotalChargesCalculationTags();

        /// <summary>
        /// Custom fields are listed per company.
        /// </summary>
        [OperationContract]
        ModelCollection<CompanyStatementCustomFields> ListCompanyStatementCustomFields(int CompanyID);

        /// <summary>
        /// Returns a DataSet where the neighbouring statement calls return typed models.
        /// </summary>
        [OperationContract]
        DataSet GetStatementDataStructure(int CompanyID);

        /// <summary>
        /// Takes two collections of the same custom field type; they are positional, so swapping
        /// them still compiles.
        /// </summary>
        [OperationContract]
        int PersistStatementConfiguration(ModelCollection<CompanyStatementServiceConfig> cssc, CompanyStatementConfig csc, ModelCollection<CompanyStatementCustomFields> cfn, ModelCollection<CompanyStatementCustomFields> cfo);

        /// <summary>
        /// Gets the company stock classes.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        [OperationContract]
        ModelCollection<StockClassModel> GetCompanyStockClasses(int companyID);
        
        /// <summary>
        /// Gets the stock classes.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        [OperationContract]
        DataTable GetStockClasses(int companyID);
        
        /// <summary>
        /// Deletes the stock class.
        /// </summary>
        /// <param name="StockClass">The stock class.</param>
        /// <param name="UserAltered">The user altered.</param>
        [OperationContract]
        void DeleteStockClass(StockClassModel StockClass, int UserAltered);

        /// <summary>
        /// Edits the company stock class.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="stockClassID">The stock class identifier.</param>
        /// <param name="stockClassCode">The stock class code.</param>
        /// <param name="stockClassDesc">The stock class desc.</param>
        /// <param name="mode">The mode.</param>
        /// <param name="userAltered">The user altered.</param>
        [OperationContract]
        void EditCompanyStockClass(int companyID, int stockClassID, string stockClassCode, string stockClassDesc, int mode, int userAltered);

        /// <summary>
        /// Gets the company stock options.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        [OperationContract]
        CompanyStockOptionModel GetCompanyStockOptions(int companyID);
        
        /// <summary>
        /// Edits the company stock options.
        /// </summary>
        /// <param name="companyID">The company identifier.</param>
        /// <param name="isStockModuleEnabled">if set to <c>true</c> [is stock module enabled].</param>
        /// <param name="demographicItemID">The demographic item identifier.</param>
        /// <param name="userAltered">The user altered.</param>
        /// <param name="allowMultipleCertficates">if set to <c>true</c> [allow multiple certificates].</param>
        [OperationContract]
        void EditCompanyStockOptions(int companyID, bool isStockModuleEnabled, int demographicItemID, int userAltered, bool allowMultipleCertficates);

        /// <summary>
        /// Saves a DepositCode.
        /// </summary>
        /// <param name="depositCode">The DepositCode.</param>
        [OperationContract]
        void PersistDepositCode(DepositCode depositCode, User user);

        /// <summary>
        /// Gets a DepositCode.
        /// </summary>
        /// <param name="companyID">The company's id.</param>
        /// <param name="depositCodeID">The DepositCode's id.</param>
        [OperationContract]
        DepositCode GetDepositCode(int companyID, int depositCodeID);

        /// <summary>
        /// Lists all the DepositCodes for a particular company.
        /// </summary>
        /// <param name="companyID">The company's id.</param>
        /// <returns>A collection of DepositCodes.</returns>
        [OperationContract]
        ModelCollection<DepositCode> ListDepositsByCompany(int companyID);

        /// <summary>
        /// Deletes a DepositCode.
        /// </summary>
        /// <param name="depositCode">The DepositCode.</param>
        [OperationContract]
        void DeleteDepositCode(DepositCode depositCode);

        /// <summary>
        /// Retrieves configuration values for the web based customer portal application on a per company basis.
        /// </summary>
        [OperationContract]
        CompanyPortalConfiguration GetCompanyPortalConfiguration(int companyID);

        /// <summary>
        /// Saves a company portal configuration for a particular company.  If a configuration does not exist for the company a new configuration will be created.
        /// </summary>
        [OperationContract]
        void PersistCompanyPortalConfiguration(CompanyPortalConfiguration configuration);

        /// <summary>
        /// Determines if a company has unposted transactions within the posting date range.
        /// </summary>
        [OperationContract]
        bool HasUnpostedTransactionsWithinPostingDateRange(int companyID);

        /// <summary>
        /// Gets all SLIP codes for a company
        /// </summary>
        /// <returns>List of SLIP codes</returns>
        [OperationContract]
        ModelCollection<SLIPCode> ListSLIPCodes(int companyID);

        /// <summary>
        /// Gets all SLIP codes for a company, filtered by SLIP type.
        /// </summary>
        /// <returns>List of SLIP codes</returns>
        [OperationContract]
        ModelCollection<SLIPCode> ListSLIPCodesByType(int companyID, SLIPTypeEnum slipType);

        /// <summary>
        /// Gets all tax codes for a company
        /// </summary>
        /// <returns>List of tax codes</returns>
        [OperationContract]
        ModelCollection<TaxCode> ListTaxCodes(int companyID);

        /// <summary>
        /// Gets all tax codes for a company, filtered by type.
        /// </summary>
        /// <returns>List of tax codes</returns>
        [OperationContract]
        ModelCollection<TaxCode> ListTaxCodesByType(int companyID, TaxKind kind);

        /// <summary>
        /// Returns the same SLIPTier sequence type that CreateShutoff and EditDeliquency accept.
        /// </summary>
        [OperationContract]
        IEnumerable<SLIPTier> FetchTieredDelinquency(int slipCodeID);

        /// <summary>
        /// Gets information around a company's Laserfiche Integration Configuration
        /// </summary>
        [OperationContract]
        LaserficheConfiguration GetLaserficheConfiguration(int companyId);

        /// <summary>
        /// Lists all of the active usage variances for a company
        /// </summary>
        /// <param name="companyId">company Id of company being listed</param>
        [OperationContract]
        ModelCollection<Variance> ListVariances(int companyId);

        /// <summary>
        /// Takes no company ID; the comparison list is the same for every company.
        /// </summary>
        [OperationContract]
        ModelCollection<VarianceComparison> ListVarianceComparisons();

        /// <summary>
        /// Takes no company ID; the factor list is the same for every company.
        /// </summary>
        [OperationContract]
        ModelCollection<VarianceFactor> ListVarianceFactors();

        /// <summary>
        /// Looks up a single variance by its own ID.
        /// </summary>
        [OperationContract]
        Variance GetVariance(int varianceId);


        /// <summary>
        /// Saves the contents of a usage variance.
        /// </summary>
        /// <param name="variance">Variance to be saved.</param>
        [OperationContract]
        int SaveUsageVariance(Variance variance, User user);

        /// <summary>
        /// Sends the whole variance and the altering user, like SaveUsageVariance.
        /// </summary>
        [OperationContract]
        void DeleteUsageVariance(Variance variance, User user);

        /// <summary>
        /// typeId selects which notification list is read; it must match the typeId given to
        /// SaveUserNotification.
        /// </summary>
        [OperationContract]
        ModelCollection<User> GetNotifiedUsers(int companyId, int typeId);

        /// <summary>
        /// Notified and unnotified users arrive as two collections of the same type, so reversing
        /// them still compiles.
        /// </summary>
        [OperationContract]
        void SaveUserNotification(int companyId, ModelCollection<User> notifiedUsers, ModelCollection<User> unnotifiedUsers, User alteredUser, int typeId);

        /// <summary>
        /// Takes no parameters; the status list is the same for every caller.
        /// </summary>
        [OperationContract]
        ModelCollection<ServiceRequestStatus> ListServiceRequestStatuses();

        /// <summary>
        /// Returns list of service request date filters
        /// </summary>
        /// <returns>list of service request date filters</returns>
        [OperationContract]
        ModelCollection<ServiceRequestDateFilter> ListServiceDateFilters();
        
        /// <summary>
        /// Returns list of service request types
        /// </summary>
        /// <returns>list of service request types</returns>
        [OperationContract]
        ModelCollection<ServiceRequestType> ListServiceRequestType();

        /// <summary>
        /// Returns a ServiceRequest rather than void, so the caller receives the service's copy
        /// after the update.
        /// </summary>
        [OperationContract]
        ServiceRequest UpdateServiceRequestStatus(ServiceRequest request, User user);

        /// <summary>
        /// Returns the saved request, which may differ from the one the caller sent.
        /// </summary>
        [OperationContract]
        ServiceRequest SaveServiceRequest(ServiceRequest request, User user);

    } //Interface ICompany.
} //namespace NORDABEX.UMS.Interfaces.
