/*
 * Declares the WCF service contract for customer work, with every member marked as an operation,
 * so the service and its clients share these exact names and signatures. Most older operations
 * carry their input as an XML string, such as xmlCreateCustomer or depositXML, and return a
 * DataTable or DataSet whose columns the contract does not fix. Later operations take and return
 * typed models instead, such as ModelCollection of AccountNote, UserAccount, Customer and
 * ServiceResult, so those types must be serializable by WCF. An interface holds no state, so the
 * contract itself requires no order of calls; any such rule lives in the service that implements
 * it.
 */
using System.Data;              
using System.ServiceModel;              
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
              
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.Utilities;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Pagination;
using NORDABEX.UMS.SoftwareUpdate.Shared;

              
namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Service Contract to handle Customer Services
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("customer")]
    public interface ICustomer
    {
        #region CustomerServices
        #region CustomerControlPanelServices
        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerInfoEdit
        [OperationContract]
        string CustomerInfoEdit(string xmlCustomerInfoEdit);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerAddressEdit
        [OperationContract]
        void CustomerAddressEdit(string xmlCustomerAddressEdit);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerPhoneEdit
        [OperationContract]
        void CustomerPhoneEdit(string xmlCustomerPhoneEdit);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerUDCEdit
        [OperationContract]
        void CustomerUDCEdit(string xmlCustomerUDCEdit);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerNoteEdit
        [OperationContract]
        void CustomerNoteEdit(string xmlCustomerNoteEdit);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerNoteEdit
        [OperationContract]
        void CustomerDocumentEdit(string xmlCustomerDocument, byte[] abDocumentContents,
                                                    string strOldFileName, int companyId);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerNoteEdit
        [OperationContract]
        void CustomerDocumentEdit2(int companyId, string xmlCustomerDocument, string strOldFileName);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomer
        [OperationContract]
        string CreateCustomer(string xmlCreateCustomer);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomerAddress
        [OperationContract]
        void CreateCustomerAddress(string xmlCreateCustomerAddress);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomer
        [OperationContract]
        void CreateCustomerPhone(string xmlCreateCustomerPhone );

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomerUDC
        [OperationContract]
        void CreateCustomerUDC(string xmlCreateCustomerUDC);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomerNote
        [OperationContract]
        int CreateCustomerNote(string xmlCreateCustomerNote);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomerNote
        [OperationContract]
        void CreateCustomerDocument(string xmlCreateCustomerDocument, byte[] abDocument,
                                                        int companyId);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateUtility
        [OperationContract]
        int CreateUtility(string utilityXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EditUtility
        [OperationContract]
        void EditUtility(string utilityXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.AddUtilityDeposit
        [OperationContract]
        void AddUtilityDeposit(string depositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EditUtilityDeposit
        [OperationContract]
        void EditUtilityDeposit(string depositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EndUtilityBillPlan
        [OperationContract]
        void EndUtilityBillPlan(string billPlanXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchUtilityDeposit
        [OperationContract]
        DataTable FetchUtilityDeposit(int utilityDepositID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListUtilityDeposits
        [OperationContract]
        DataTable ListUtilityDeposits(int utilityID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListUtilityContracts
        [OperationContract]
        DataTable ListUtilityContracts(int utilityID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.AdjustUtilityDeposit
        [OperationContract]
        void AdjustUtilityDeposit(string depositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DeleteUtilityDeposit
        [OperationContract]
        void DeleteUtilityDeposit(string depositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchDepositToTransfer
        [OperationContract]
        DataTable FetchDepositToTransfer(int custiomerID,int newLocationID, int oldLocatinID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.TransferDeposit
        [OperationContract]
        void TransferDeposit(string depositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListAdditionalServices
        [OperationContract]
        DataTable ListAdditionalServices(int serviceID, int locationID, int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListSearch
        [OperationContract]
        DataSet ListCustomer(string accountNo, int companyID, int locationID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListAddress
        [OperationContract]
        DataTable ListCustomerAddress(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListPhone
        [OperationContract]
        DataTable ListCustomerPhone(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListUDC
        [OperationContract]
        DataTable ListCustomerUDC(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListNote
        [OperationContract]
        DataTable ListCustomerNote(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListCustomerInfo
        [OperationContract]
        DataTable ListCustomerInfo(string accountNo, int companyID);

        /// <summary>
        /// Location counterpart of ListCustomerInfo: it looks a row set up by a location number
        /// passed as a string, scoped to one company by companyID.
        /// </summary>
        [OperationContract]
        DataTable ListLocationInfo(string locationNo, int companyID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListCustomerLocation
        [OperationContract]
        DataTable ListCustomerLocation(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListUtility
        [OperationContract]
        DataTable ListUtility(int locationID, int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListCustomerBalance
        [OperationContract]
        DataTable ListCustomerBalance(int locationID, int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListUtility2
        [OperationContract]
        DataTable ListUtility2(int serviceLocationID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListQuickCustomerUtility
        [OperationContract]
        DataTable ListQuickCustomerUtilit(int LocationID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.ListCustomerDocument
        [OperationContract]
        DataTable ListCustomerDocument(int customerID);

        /// <summary>
        /// Returns a typed ModelCollection of LocationOwner rather than a DataTable.
        /// ListAllCustomerBillGroupLocations takes the same customerID but returns Account items,
        /// so the two are not interchangeable.
        /// </summary>
        [OperationContract]
        ModelCollection<LocationOwner> ListCustomerBillGroupLocations(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchCustomerUDC
        [OperationContract]
        DataTable FetchCustomerUDC(int customerUDCID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchCustomerAddress
        [OperationContract]
        DataTable FetchCustomerAddress(int customerAddressID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchCustomerNote
        [OperationContract]
        DataTable FetchCustomerNote(int customerNoteID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchCustomer
        [OperationContract]
        DataTable FetchCustomer(string accountNo,int companyID);

        /// <summary>
        /// Typed alternative to FetchCustomer, keyed by the numeric customer id rather than an
        /// account number plus company. The fully qualified return type pins it to the Customer
        /// class in NORDABEX.UMS.Shared.Models.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Customer FetchCustomerByCustomerID(int customerID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.FetchUtility
        [OperationContract]
        DataTable FetchUtility(int utilityID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerPhone
        [OperationContract]
        void DelCustomerPhone(string xmlDelCustomerPhone);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerAddress
        [OperationContract]
        void DelCustomerAddress(string xmlDelCustomerAddress);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerUDC
        [OperationContract]
        void DelCustomerUDC(string xmlDelCustomerUDC);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerNote
        [OperationContract]
        void DelCustomerNote(string xmlDelCustomerNote);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerDocument
        [OperationContract]
        void DelCustomerDocument(string xmlDelCustomerDocument,int companyId);

        /// <summary>
        /// Saves a whole batch of AccountNote models in one call, unlike the XML-string note
        /// operations CreateCustomerNote and CustomerNoteEdit.
        /// </summary>
        [OperationContract]
        void SaveAccountNotes(ModelCollection<AccountNote> AccountNotes);

        /// <summary>
        /// Single-item delete that takes the full AccountNote model, not just an id, so the caller
        /// must send a populated note.
        /// </summary>
        [OperationContract]
        void DeleteAccountNote(AccountNote AccountNote);

        /// <summary>
        /// Batch form of DeleteAccountNote; a WCF operation needs its own unique name, which is why
        /// it cannot share that name as an overload.
        /// </summary>
        [OperationContract]
        void DeleteAccountNotes(ModelCollection<AccountNote> AccountNotes);

        #region Prenotifications
        //NUNIT:UMSShared.IntegrationTests.Customer.prenotification.resetprenotification
        [OperationContract]
        void ResetPreNotification(string strPreNotXml);
        #endregion
        #region Web

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EditCustomerWizardInfo
        [OperationContract]
        string EditAccountWizardInfo(string xmlAccWizInfo, string xmlForPosting, bool blnIsAdmin, bool blnIsPublic);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerWizardInfo
        [OperationContract]
        string CreateAccountWizardInfo(string xmlWizardInfo, string xmlForPosting);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerDepositProcess
        [OperationContract]
        void DepositProcess(string DepositXML);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerPosting
        [OperationContract]
        void PostingProcess(string postXML);
        #endregion

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CustomerListExist
        [OperationContract]
        DataTable ListExistingCustomer(string xmlExistingCustomer);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetCustomerInfo
        [OperationContract]
        DataSet ListCustomer2(string accountNo, int companyID, int userIDNo, int locationID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetCustomerInfo
        [OperationContract]
        DataSet GetCustomerInfo(string accountNo, int companyID, int userIDNo, int locationID);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetOwnerInfo
        [OperationContract]
        DataSet GetOwnerInfo(string ownerNo, int companyID, int userIDNo);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.AddCustomerControlPanel
        [OperationContract]
        DataTable AddCustomerControlPanel(string customerDataXml,
            string locationDataXml, string ownerDataXml);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EditCustomerControlPanel
        [OperationContract]
        DataTable EditCustomerControlPanel(string customerDataXml,
            string locationDataXml, string ownerDataXml);

        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.DelCustomerPhone
        [OperationContract]
        void DelContactPhone(string xmlDelContactPhone);


        //NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.EditCustomerNoteBulk
        [OperationContract]
        void EditCustomerNoteBulk(string xmlCustomerNote);

        /// <summary>
        /// Variant of ListCustomerPhone for the same customerID; both return a DataTable, and which
        /// columns each carries is set by the service.
        /// </summary>
        [OperationContract]
        DataTable ListCustomerPhoneWithType(int customerID);

        /// <summary>
        /// Takes customerID first, then locationID. ListCustomerBalance takes the same two ints in
        /// the opposite order, and since both are int a swapped call still compiles, so check the
        /// order at each call site.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetBalanceOnServices
        DataTable GetBalanceOnServices(int customerID, int locationID);
        #region
        /// <summary>
        /// Starts an unnamed region holding the payment arrangement operations; this one takes no
        /// parameters, so its result is not scoped to a company or customer by the contract.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetArrangementFrequency
        DataTable GetArrangementFrequency();

        /// <summary>
        /// Takes the arrangement as an XML string and returns a string; CancelCustomerArrangement
        /// below also takes XML but returns nothing.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.CreateCustomerArrangement
        string CreateCustomerArrangement(string xmlString);

        [OperationContract]
        void CancelCustomerArrangement(string strXML);

        /// <summary>
        /// Parameter order here is CustomerID, LocationID, CompanyID; neighbouring arrangement
        /// operations order their ids differently, so match each signature.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetArrangementWarnings
        DataTable GetArrangementWarnings(int CustomerID, int LocationID, int CompanyID);

        /// <summary>
        /// Keyed by an arrangement id rather than by customer and location;
        /// GetArrangementAmountPaid uses the same kind of key.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetCustomerArrangementDetail
        DataTable GetCustomerArrangementDetail(int intCustomerArrangementID);

        /// <summary>
        /// Takes locationID before customerID, the reverse of GetCustomerHasArrangement just below.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetStartDateforRegularBillingArrangement
        DataTable GetStartDateforRegularBillingArrangement(int locationID, int customerID);

        /// <summary>
        /// Returns a bool for a customer and location, while isCustomerOnArrangement takes the same
        /// two ids in the same order but returns an int.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetCustomerHasArrangement
        bool GetCustomerHasArrangement(int customerID, int locationID);

        /// <summary>
        /// Location id comes first here, then customer id, as in
        /// GetStartDateforRegularBillingArrangement.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetCustomerArrangement
        DataTable GetCustomerArrangement(int intLocationID, int intCustomerID);   

        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customer.CustomerControlPanel.GetArrangementAmountPaid
        DataTable GetArrangementAmountPaid(int intArrangementID);
        
        /// <summary>
        /// Without an explicit Name on OperationContract, the wire name is the method name exactly,
        /// lower-case first letter included, so renaming the method changes the operation that
        /// clients call.
        /// </summary>
        [OperationContract]//NUNIT:UMSShared.IntegrationTests.Customers.WhatIsProceed.CustomerControlPanel.IsCustomerOnArrangement
        int isCustomerOnArrangement(int customerID, int locationID);

        #endregion

        /// <summary>
        /// Yes or no check for one customer and one communication type id.
        /// </summary>
        [OperationContract]
        bool HasCommunicationTypeAsCommunicationPreference(int customerId, int communicationTypeId);

        /// <summary>
        /// Returns typed UserAccount models for a customer at a location; pairs with
        /// UpdateWebUserAccount, which takes one such model.
        /// </summary>
        [OperationContract]
        ModelCollection<UserAccount> ListWebUserAccounts(int customerID, int locationID);

        /// <summary>
        /// Takes the account model plus two flags, emailNewPassword and isActive, passed separately
        /// from the model, and returns a UserAccount.
        /// </summary>
        [OperationContract]
        UserAccount UpdateWebUserAccount(UserAccount userAccount, bool emailNewPassword, bool isActive);

        /// <summary>
        /// Attachment counterpart of CreateCustomerDocument: an XML description plus the raw file
        /// bytes. Here companyId comes first, whereas CreateCustomerDocument takes it last.
        /// </summary>
        [OperationContract]
        void CreateNoteAttachment(int companyId, string xmlCreateNoteAttachment, 
            byte[] abDocument);

        /// <summary>
        /// Edit form that also sends new file contents and the previous file name;
        /// NoteAttachmentEdit2 below carries no byte array.
        /// </summary>
        [OperationContract]
        void NoteAttachmentEdit(int companyId, string xmlNoteAttachment, 
            byte[] abDocumentContents, string strOldFileName);

        /// <summary>
        /// Same as NoteAttachmentEdit without a contents parameter, mirroring the
        /// CustomerDocumentEdit and CustomerDocumentEdit2 pair.
        /// </summary>
        [OperationContract]
        void NoteAttachmentEdit2(int companyId, string xmlNoteAttachment, string strOldFileName);

        /// <summary>
        /// Lists note attachments for a note
        /// </summary>
        /// <param name="noteId"></param>
        /// <param name="companyId"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable ListNoteAttachments(int companyId , int noteId);

        /// <summary>
        /// Takes companyId first, while DelCustomerDocument takes it last; both take the item to
        /// delete as an XML string.
        /// </summary>
        [OperationContract]
        void DelNoteAttachment(int companyId, string xmlDelNoteAttachment);

        /// <summary>
        /// Returns an untyped object array, so each element's runtime type must be one the WCF
        /// serializer can resolve, such as a primitive, a byte array or a declared known type.
        /// </summary>
        [OperationContract]
        object[] FetchNoteAttachment(int companyId, int documentID);//NUNIT:UMSShared.IntegrationTests.CustomersAccountsServicesUtilitiesLocations.GetAdvOpenCustomers.FetchNoteAttachment

        /// <summary>
        /// The only id in this contract typed as long, so callers must not narrow a transaction
        /// master id to int.
        /// </summary>
        [OperationContract]
        AdjustedBill GetCustomerBillDetailToAdjust(long tranMasterID);

        /// <summary>
        /// Sends a whole Customer model and receives a Customer back, rather than passing only the
        /// new account number.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Customer UpdateAccountNumber(NORDABEX.UMS.Shared.Models.Customer Customer);

        /// <summary>
        /// Parameterless lookup list, like ListCustomerNoteTypes' sibling lookups in the company
        /// utilities contract.
        /// </summary>
        [OperationContract]
        DataTable ListCustomerNoteTypes();

        /// <summary>
        /// Keyed by customerArrangementID, the same id used by GetCustomerArrangementDetail.
        /// </summary>
        [OperationContract]
        bool GetCanDeletePaymentArrangement(int customerArrangementID);

        /// <summary>
        /// Takes locationID then companyID.
        /// </summary>
        [OperationContract]
        DataTable GetMultiFixedItems(int locationID, int companyID);

        /// <summary>
        /// Answers for a customer id alone, with no location or company parameter.
        /// </summary>
        [OperationContract]
        bool HasMultipleCurrentOrWaitingLocations(int CustomerID);

        /// <summary>
        /// Unlike most write operations here it returns a ServiceResult object rather than void; it
        /// also takes userAltered and a forceFinal flag alongside the customer and location.
        /// </summary>
        [OperationContract]
        ServiceResult CancelMoveIn(int customerID, int locationID, int userAltered, bool forceFinal);

        /// <summary>
        /// Same customerID input as ListCustomerBillGroupLocations but typed as Account items.
        /// </summary>
        [OperationContract]
        ModelCollection<Account> ListAllCustomerBillGroupLocations(int customerID);

        #region Web Wizard

        #region PlainOldCLRObject
        /// <summary>
        /// Extends CreateAccountWizardInfo with the same two XML strings plus typed deposits and
        /// the current User. It needs a distinct name because WCF requires unique operation names
        /// within a contract.
        /// </summary>
        [OperationContract]
        string CreateAccountWizardInfo2(
            string xmlWizardInfo, 
            string xmlForPosting, 
            ModelCollection<DepositMasterEx> deposits,
            User currentUser);

        /// <summary>
        /// Edit counterpart built the same way: the EditAccountWizardInfo parameters followed by
        /// deposits and currentUser.
        /// </summary>
        [OperationContract]
        string EditAccountWizardInfo2(string xmlAccWizInfo, string xmlForPosting, bool blnIsAdmin, bool blnIsPublic,
                                     ModelCollection<DepositMasterEx> deposits, User currentUser);
        #endregion

        #endregion

        /// <summary>
        /// Person SSN and driver's licence number travel as byte arrays rather than strings,
        /// together with the company and the customer being checked.
        /// </summary>
        [OperationContract]
        DataTable ListExistingSsnDlNo(byte[] personSSN, byte[] personDLNo, int companyID, int customerID);

        /// <summary>
        /// CreateUtility plus a typed collection of tax exemptions; it returns an int as
        /// CreateUtility does.
        /// </summary>
        [OperationContract]
        int CreateUtility2(string xml, ModelCollection<UtilityTaxExemption> exemptions);

        /// <summary>
        /// EditUtility plus the same exemptions collection; it returns nothing.
        /// </summary>
        [OperationContract]
        void EditUtility2(string xml, ModelCollection<UtilityTaxExemption> exemptions);

        /// <summary>
        /// Returns the audit rows for one customer as a DataTable.
        /// </summary>
        [OperationContract]
        DataTable GetCustomerAudit(int customerID);

        /// <summary>
        /// Read side of the web account creation setting; ToggleCustomerWebAccountCreationDisabled
        /// below changes it.
        /// </summary>
        [OperationContract]
        bool IsCustomerWebAccountCreationDisabled(int customerID);

        /// <summary>
        /// Takes the caller's customerVersionNo bytes and the altering user, and returns a byte
        /// array; PersistCompanyEbillOption in the company utilities contract takes a version array
        /// too but returns void.
        /// </summary>
        [OperationContract]
        byte[] ToggleCustomerWebAccountCreationDisabled(int customerID, int userAltered, byte[] customerVersionNo);

        /// <summary>
        /// Takes no company, customer or location, so the signature gives the setting no scope of
        /// its own.
        /// </summary>
        [OperationContract]
        bool GetSettingForAllowSingleFinalUtilityMoveIn();

        #endregion
        #endregion CustomerServices
    }

}
