using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.CustomerContactWizard;
using NORDABEX.UMS.Shared.Models.Utilities;

namespace NORDABEX.UMS.Interfaces
{
    ///<summary>
    ///Handles the Customer related Utilities
    ///</summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("customerutils")]
    public interface ICustomerUtils
    {
        #region Pre Populate - 0
        ///<summary>
        ///Pre Populates Customer Control Panel Screen
        ///</summary>
        [OperationContract]
        DataSet PrePopulateCustomer(int companyID);
        #endregion

        #region ListGenericTable - 1 - 4
        ///<summary>
        ///Gets UDC based on UDC Type
        ///</summary>
        [OperationContract]
        DataTable GetUDC(int UDCTypeID, int companyId);

        ///<summary>
        ///Gets UDC Value
        ///</summary>
        [OperationContract]
        DataTable GetUDCValue(int UDCID);

        ///<summary>
        ///List Location No. for Customer
        ///</summary>
        [OperationContract]
        DataTable LocationOnAccountNo(int customerID);

        ///<summary>
        ///Searches Customers for Accoun No
        ///</summary>
        [OperationContract]
        DataTable ListCustomers(int companyID, string accountNo);

        ///<summary>
        ///Searches Customers for Location No
        ///</summary>
        [OperationContract]
        DataTable ListLocation(int companyID, string locationNo);

        ///<summary>
        ///List Deposit Types.
        ///</summary>
        [OperationContract]
        DataTable ListDepositType();

        /// <summary>
        /// Lists the adjustment reasons defined for one company, returned as an untyped table that
        /// callers read by column name. Over WCF a DataTable only serializes when its TableName is
        /// set.
        /// </summary>
        [OperationContract]
        DataTable ListAdjustmentReason(int companyID);

        ///<summary>
        ///Gets the list of Deposit Codes based on Deposit Type and Utility ID
        ///</summary>
        [OperationContract]
        DataTable ListUtilityDepositCodes(int utilityID, int depositTypeID, int utilityDepositID);

        ///<summary>
        ///Lists Customer on LocationNo.
        ///</summary>
        [OperationContract]
        DataTable CustomerOnLocationNo(int locationID);

        ///<summary>
        ///Gets Customer Location Status
        ///</summary>
        [OperationContract]
        DataTable ListCustomerLocationStatus(int customerID, int locationID);

        ///<summary>
        ///Gets Note Types
        ///</summary>
        [OperationContract]
        DataTable NoteType(int noteforID);

        ///<summary>
        ///Pre Populates the utility information for a customer location
        ///</summary>
        [OperationContract]
        DataSet PrePopulateUtility(int customerID, int locationID, int companyID, int billPeriodID);

        ///<summary>
        ///Gets list of utility deposit codes for a utility
        ///</summary>
        [OperationContract]
        DataSet PrePopulateUtility2(int utilityID, int companyID, int locationID);

        ///<summary>
        ///Pre Populates the transfer deposit information for a customer location
        ///</summary>
        [OperationContract]
        DataSet PrePopulateTransferDeposit(int customerID, int locationID);

        ///<summary>
        ///Lists Customer Note 
        ///</summary>
        DataTable ListCustomerNote(string xmlCustomerNote);

        ///<summary>
        ///Lists the consumption utilization details.
        ///</summary>
        [OperationContract]
        DataTable ListConsumptionUtilization( int serviceLocationID);


        ///<summary>
        ///Lists the deposits made by the customer/location
        ///</summary>
        [OperationContract]
        DataTable ListCustomerDeposits2(string strUtilityIds);

        ///<summary>
        ///Lists the deposits made by the customer
        ///</summary>
        [OperationContract]
        DataTable ListCustomerDeposits(int customerID, int locationID);

        /// <summary>
        /// Returns the phone numbers stored for one customer. The lookup is by customer only, so
        /// every location on the account gets the same result.
        /// </summary>
        [OperationContract]
        DataTable GetCustomerPhoneNumbers(int customerId);

        /// <summary>
        /// Lists utility flat rate definition
        /// </summary>
        [OperationContract]
        DataTable ListUtilityFlatRate(int rateID);

        ///<summary>
        ///Fetch City and State for zip Code
        ///</summary>
        [OperationContract]
        DataTable GetZipCodeInfo(string zipCode, int countryId, int addressType);

        ///<summary>
        ///Gets the customer draft information
        ///</summary>
        [OperationContract]
        DataTable CustomerDraftCheck(int customerID, int bankID, string accountNo, int DraftTypeID);

        ///<summary>
        ///Lists NoOfNSF
        ///</summary>
        [OperationContract]
        DataTable ListNoOfNSFs(int intCompanyID, int intCustomerID);

        ///<summary>
        ///Lists Recurring Pay Option
        ///</summary>
        [OperationContract]
        DataTable ListRecurringPayOption();

        ///<summary>
        ///Lists Report Displaying Option which should be printed
        ///</summary>
        [OperationContract]
        DataTable PrintOnReports();


        /// <summary>
        /// Lists Payment Notes
        /// </summary>
        [OperationContract]
        DataTable ListCustPaymentNotes(int CustomerID);



        /// <summary>
        /// Gets current customer location information
        /// </summary>
        [OperationContract]
        DataTable GetCurrentCustLoc(int LocationID);

        /// <summary>
        /// Gets customer location id for selected customer id and location id
        /// </summary>

        [OperationContract]
        DataTable GetCustlocID(string AccountNo, int CompanyID, string LocationNo);
        /// <summary>
        /// Gets the waiting services for the current customer
        /// </summary>
        [OperationContract]
        DataTable GetWaitingServiceForCurrentCust(int customerID);
        /// <summary>
        /// Gets the utility bill date for the selected utility
        /// </summary>
        [OperationContract]
        DataTable FetchUtilityBillDate(int utilityID);

        /// <summary>
        /// Lists Balance Transfer List
        /// </summary>
        [OperationContract]
        DataTable FetchBalanceTransferServices2(int SourceCustomerID, int SourceLocationID, int DestCustomerID, int DestLocationID);

        /// <summary>
        /// Lists Balance Transfer List
        /// </summary>
        [OperationContract]
        DataTable FetchBalanceTransferServices(int SourceCustomerID, int SourceLocationID);

        /// <summary>
        /// To check if balance transfer is possible between given destination and source
        /// </summary>
        [OperationContract]
        DataTable CanTransferBalance(int intSrcCustomerID, int intSrcLocationID, int intDestCustomerID, int intDestLocationID);

        ///<summary>
        ///Gets Customer Basic Info
        ///</summary>

        [OperationContract]
        DataTable GetCustomerBasicInfo(int customerID);
        /// <summary>
        /// Gets basic customer detail
        /// </summary>
        [OperationContract]
        DataTable GetCustomerBasicInfo2(int customerID, bool chkDelete);

        ///<summary>
        ///Delete Customer
        ///</summary>
        [OperationContract]
        void DeleteCustomer(int customerID, byte[] rowversion);


        /// <summary>
        /// Gets customer accounts information
        /// </summary>
        [OperationContract]
        DataTable GetAccountInfo(int customerID, int locationID);

        /// <summary>
        /// Navigate through the customer 
        /// </summary>
        [OperationContract]
        DataTable NavigateThroughCustomer(string accountNo, int companyID, int direction);

        /// <summary>
        /// Prepopulate the customer control panel
        /// </summary>
        [OperationContract]
        DataSet CustomerControlPanelPrePopulate(int companyID);

        /// <summary>
        /// Get the customer notes on location
        /// </summary>
        [OperationContract]
        DataTable GetCustomerLocationNote(int customerID, int locationID);

        /// <summary>
        /// Get the customer payment history
        /// </summary>
        [OperationContract]
        DataTable GetCustomerPaymentHistory(int customerID, int locationID);

        /// <summary>
        /// Gets the CustomerLocationID of the given Customer and Location
        /// </summary>
        [OperationContract]
        int GetCustomerLocationID(int CustomerID, int LocationID);
        #endregion

        #region Customer Notes
        /// <summary>
        /// Gets a pre-populated instance of the <code>AccountNotePrepopulate</code> class.
        /// </summary>
        /// <returns>A pre-populated instance</returns>
        [OperationContract]
        AccountNotePrepopulate GetAccountNotePrepopulate();

        /// <summary>
        /// Gets a list of constant entries for customer note types
        /// </summary>
        /// <returns>The collection requested</returns>
        [OperationContract]
        IEnumerable<NORDABEXConstantEntry> GetCustomerNoteTypes();

        /// <summary>
        /// Gets whether there are notes for the customer location.
        /// </summary>
        /// <param name="customerID">The customer's ID</param>
        /// <param name="locationID">The location's ID</param>
        /// <returns>Whether there are any notes</returns>
        [OperationContract]
        bool GetCustomerLocationHasNotes(int customerID, int locationID);

        /// <summary>
        /// Gets the customer notes for a location
        /// </summary>
        /// <param name="CustomerID">ID of the customer</param>
        /// <param name="LocationID">ID of the location</param>
        /// <returns>A collection of customer notes</returns>
        [OperationContract]
        ModelCollection<AccountNote> GetCustomerLocationNotes(int CustomerID, int LocationID);

        /// <summary>
        /// Gets a collection of the note attachments for a specific customer service note.
        /// </summary>
        /// <param name="AccountNote">The note for which the attachments are requested</param>
        /// <returns>The collection</returns>
        [OperationContract]
        ModelCollection<Document> GetAccountNoteAttachments(AccountNote AccountNote);

        /// <summary>
        /// Gets a collection of attachments for a specific note
        /// </summary>
        /// <param name="noteID">The notes ID</param>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<Document> GetNoteAttachments(int noteID);

        /// <summary>
        /// List note types in the dropdown
        /// </summary>
        [OperationContract]
        DataTable ListCustomerNoteTypes();
        #endregion

        #region Customer Images

        /// <summary>
        /// Gets any images attributed to a this location or customer.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="customerID">The customer ID.</param>
        /// <param name="locationID">The location ID.</param>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<ImageModel> GetAccountImages(int companyID, int customerID, int locationID, int utilityStatusID, bool isPastDue, bool isOnShutoff, bool isBudgetBill, bool onArrangement);

        /// <summary>
        /// Gets any images attributed to a this location or customer.
        /// </summary>
        /// <param name="companyID">The company ID.</param>
        /// <param name="locationID">The location ID.</param>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<ImageModel> GetLocationImages(int companyID, int locationID);
        #endregion

        #region Navigate Through Online Sequence Customer
        /// <summary>
        /// Navigates through the Online sequence customers.
        /// </summary>
        /// <param name="customerID">The current customer</param>
        /// <param name="locationID">The current location</param>
        /// <param name="direction">The direction of movement.
        /// -1 for On total previous records.
        /// -2 for On previous route
        /// 2 for On next route.
        /// 1 for On total next records</param>
        /// <returns>The collection of account numbers requested</returns>
        [OperationContract]
        DataTable NavigateThroughCustomerRoute(int customerID, int locationID, int companyID, int direction, int readSequence);

        #endregion

        /// <summary>
        /// Gets a collection of customer contact wizard review records. Repopulates the wizard if the header already exists or creates a new one 
        /// if one does not.
        /// </summary>
        /// <param name="options">The options beefed around for this method so as not to exceed the 5 parameter limit</param>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<CustomerContactWizardReviewModel> PopulateCustomerContactWizard(CustomerContactWizardReviewLimitOption options);

        /// <summary>
        /// Lists a collection of utility tax exemptions for a given utility and company combo.
        /// </summary>
        /// <param name="companyID">The ID of the company whose tax exemptions are needed</param>
        /// <param name="utilityID">The ID of the utility whose tax exemptions are needed</param>
        /// <returns>The collection requested</returns>
        [OperationContract]
        ModelCollection<UtilityTaxExemption> ListTaxExemptions(int companyID, int utilityID);

        /// <summary>
        /// Determines if the given account is eligible for a bill plan
        /// </summary>
        [OperationContract]
        bool IsEligibleZendeRiaPlan(int customerId, int locationId, int billPlanId);

        /// <summary>
        /// Identifies if the customer has any contacts
        /// </summary>
        [OperationContract]
        bool GetContactsExists(int customerID, int locationId);
    }
}
