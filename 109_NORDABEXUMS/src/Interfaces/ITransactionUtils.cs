using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Transaction utility interface
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("transactionutils")]
    public interface ITransactionUtils
    {
        /// <summary>
        /// List the transaction filter setup record
        /// </summary>
        /// <returns>Transaction filter setup datatable contains FilterID, FilterName</returns>
        [OperationContract]
        DataTable ListSetupFilter();

        /// <summary>
        /// Gets the taxes for NSF based on the Customer/Location Combo
        /// </summary>
        /// <param name="NSFID">NSF ID</param>
        /// <param name="Amount">NSF Amount</param>
        /// <param name="CustomerID">Customer ID</param>
        /// <param name="LocationID">Location ID</param>
        /// <returns>DataTable containing the tax details for the NSF in question</returns>
        [OperationContract]
        DataTable GetNSFTaxes(int NSFID, decimal Amount, int CustomerID, int LocationID, int ServiceLocationID);

        /// <summary>
        /// List Adjustment Return Code
        /// </summary>
        /// <returns>Adjustment Return Code data table</returns>
        [OperationContract]
        DataTable ListAdjReturnCode(int companyID);

        /// <summary>
         /// Prepopulates lookup list for post trans window
         /// </summary>
         /// <returns>returns a dataset containing malookup/lookups and cusiconstants</returns>
        [OperationContract]
        DataSet PrePopulatePostTransaction(int companyID, int userID, bool IsUnrestrictedByUserOrBatch);
       
        /// <summary>
        /// Listts the process action of the trancations
        /// </summary>
        /// <returns>Datatable of Process types, ID, and Name</returns>
        [OperationContract]
        DataTable ListTransactionProcessAction();

        /// <summary>
        /// Returns the amounts set for one misc code within a company.
        /// </summary>
        [OperationContract]
        DataTable ListMiscDetailCodeAmount(int intcompanyID, int intMiscCodeID);

        /// <summary>
        /// Gets the batch list for the For 
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="companyID"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable GetBatchList(int userID, int companyID);

        /// <summary>
        /// Fetches details related to the bad debt write off for a given customerID
        /// </summary>
        /// <param name="CustomerID">Customer ID</param>
        /// <returns>DataSet containing the Bad Debt and Reinstate Details for a given customer</returns>
        [OperationContract]
        DataSet FetchBadDebtDetails(int CustomerID);

        /// <summary>
        /// True when the customer location has unposted transactions other than charges;
        /// HasUnPostedTransactions covers every type.
        /// </summary>
        [OperationContract]
        bool HasUnPostedNonChargeTransaction(int CustomerID, int LocationID);

        [OperationContract]
        DataTable ListCtrlPanelAccountHistoryView();

        [OperationContract]
        bool HasUnPostedTransactions(int CustomerID, int LocationID);

        [OperationContract]
        ModelCollection<NORDABEXConstantEntry> ListSetupFilterTypes();

        [OperationContract]
        ModelCollection<NORDABEXConstantEntry> ListTransactionsWizardTypes();

        /// <summary>
        /// Returns the lookups for the deposit master screen in one wrapper, avoiding one call per
        /// list.
        /// </summary>
        [OperationContract]
        DepositMasterPreRequisiteWrapper PrePopulateDepositMaster(int companyID);

        [OperationContract]
        ModelCollection<DepositTranMasterType> ListDepositTranMasterTypes();

        /// <summary>
        /// Gets the max(statement date) in the given date range for the given customerlocation
        /// </summary>
        /// <param name="customerLocationID">Customer Location ID to search for</param>
        /// <param name="startDate">The begin date of the date range to search</param>
        /// <param name="endDate">The end date of the date range to search</param>
        /// <returns>A DateTime?, containing the end of the max statement date</returns>
        [OperationContract]
        DateTime? GetMaxStatmentDateInRange(
            DateTime? startDate, DateTime? endDate, 
            int? customerLocationID, int? cusomterID, int? locationID);
    }
}
