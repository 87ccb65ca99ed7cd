using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Deposits;
using System.Data;
using System.ServiceModel;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Contract for the billing screens, exposed at the "billing" service path; the behavior
    /// attribute turns server exceptions into faults the client can read, so failures come back as
    /// faults rather than return values.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("billing")]
    public interface IBilling
    {
        [OperationContract]
        DataTable FetchFinalBillContract(int customerID, int locationID);

        [OperationContract]
        void ContractFinalMethod(string contract);

        [OperationContract]
        DataTable ListPurchasingCompany(int companyId);

        [OperationContract]
        DataTable AddPurchasingCompany(string PurchasingCompanyXML);

        [OperationContract]
        bool UpdateMeterReadings(string meterXML);

        /// <summary>
        /// A row version is passed so the delete can be checked against the record's current
        /// version, and the register installation and latest read id let the service tell which
        /// unbilled rows belong to which register.
        /// </summary>
        [OperationContract]
        bool DeleteUnbilledUsage(bool deleteAll, long unbilledUsageID, int registerInstallationID,
        long mostRecentRegisterReadID, byte[] rowVersion);

        /// <summary>
        /// Bulk form of the unbilled usage delete, taking meters as an XML string instead of a
        /// single id and row version.
        /// </summary>
        [OperationContract]
        void DeleteAllUnbilledUsage(string meterXML);
  
        [OperationContract]
        DataTable ListRoute(int companyID);

        [OperationContract]
        DataTable ListRouteDetails(int companyID, int routeID);
        
        /// <summary>
        /// The route XML carries the new read order for the route; the operation returns nothing,
        /// so a failed resequence shows only as a fault.
        /// </summary>
        [OperationContract]
        void ReSequenceRoute(string routeXML);

        /// <summary>
        /// The mustReadMtrs flag and the XML filter are passed through together, and the result is
        /// a DataSet because more than one table comes back.
        /// </summary>
        [OperationContract]
        DataSet ListMeterReadings(int companyID, string strXml, bool mustReadMtrs);

        [OperationContract]
        DataTable ReloadMeterReadingForRegister(int registerInstallationID);

        /// <summary>
        /// Returns a DataSet, unlike the single register reload above, so callers must pick the
        /// table they need by name or index.
        /// </summary>
        [OperationContract]
        DataSet ListMeterReadingsUnbilled(int registerInstallationID);

        [OperationContract]
        DataTable ListMeterChangeOut(int registerInstallationID);

        /// <summary>
        /// Estimates from a single register installation only, while the by-date form below takes
        /// its inputs as XML.
        /// </summary>
        [OperationContract]
        DataTable EstimateConsumptionByMinAllowance(int RegisterInstallationID);
        
        [OperationContract]
        DataTable EstimateConsumptionByDate(string consumptionXML);

        [OperationContract]
        DataTable ListReviewWorkOrder(int companyID);

        [OperationContract]
        void DeleteWorkOrderShutoff(string workOrderXML);

        [OperationContract]
        DataSet FetchWorkOrderShutoffDetails(int companyID, string strXml);

        [OperationContract]
        void CreateWorkOrderPersist(string xmlString);

        [OperationContract]
        void CreateWorkOrderDetailPersist(string xmlString);

        [OperationContract]
        DataTable FetchUtilitiesForFinalBill(int customerID, int locationID);

        [OperationContract]
        void ApplyContractFinalMethod(string contractXML);

        [OperationContract]
        DataTable FetchUtilitiesDepositDetailForFinalBill(int customerID, int locationID);

        [OperationContract]
        DataTable FetchBillStatus(int utilityID);

        [OperationContract]
        DataTable FetchUtilityFromTran(int CompanyID, int CustomerID, int TranMasterID, string strService);

        [OperationContract]
        DataTable FetchUnpostedFinalBill(int customerId, int locationId);

        /// <summary>
        /// Returns a long key for the adjustment; the id of the user making the change is passed
        /// separately from the bill model.
        /// </summary>
        [OperationContract]
        long AdjustCustomerBill(AdjustedBill bill, int userIDNo);

        /// <summary>
        /// These two operations use typed model collections rather than DataTables, so their data
        /// contract types must stay in step with the client.
        /// </summary>
        [OperationContract]
        ModelCollection<FinalDepositApplication> ListFinalDeposits(int customerID, int locationID);

        [OperationContract]
        ModelCollection<DepositApplicationMethod> ListDepositApplicationMethods();

        /// <summary>
        /// Persists the final bill info.
        /// </summary>
        /// <param name="finalBill">The final bill.</param>
        [OperationContract]
        void PersistFinalBillInfo(FinalBillInfo finalBill);

        #region Budget Bill


        /// <summary>
        /// Service Operation to populate all varying charge actions for budget bill with parsed action logic for budget bill to be usedin main services
        /// </summary>
        [OperationContract]
        DataTable PopulateAction();

        /// <summary>
        /// BudgetBill 0 Service operation to Create Budget Bill after validation passed from frontend
        /// </summary>
        /// <param name="inXML">This has following structure</param>
        /// <example>
        /// <![CDATA[
        /// <XML>
        /// 	<BudgetBill>
        /// 		<ID></ID>
        /// 		<RegisterInstallationID>436648</RegisterInstallationID>
        /// 		<MinAmount>120</MinAmount>
        /// 		<StartMonthYear>01-01-2014 00:00:00</StartMonthYear>
        /// 		<MonthsToForwardOrEnd>61</MonthsToForwardOrEnd>
        /// 		<Notes></Notes>
        /// 		<RowVersion>AAAAAAAAB5A=</RowVersion>
        /// 		<LastSRvalue>5213.003000000</LastSRvalue>
        /// 	</BudgetBill>
        ///	</XML>
        ///	]]>
        /// </example>
        [OperationContract]
        void CreateBudgetBill(string inXML, decimal dcMinAmt, int UserAltered);

        /// <summary>
        /// BudgetBill 5 Service operation to Update Budget Bill after validation passed from frontend
        /// </summary>
        /// <param name="inXML">This has following structure</param>
        /// <example>
        /// <![CDATA[
        /// <XML>
        /// 	<BudgetBill>
        /// 		<ID>3220</ID>
        /// 		<RegisterInstallationID>436648</RegisterInstallationID>
        /// 		<MinAmount>120.0000</MinAmount>
        /// 		<StartMonthYear>01-01-2014 00:00:00</StartMonthYear>
        /// 		<MonthsToForwardOrEnd>61</MonthsToForwardOrEnd>
        /// 		<Notes></Notes>
        /// 		<RowVersion>AAAAAAAAB5A=</RowVersion>
        /// 		<LastSRvalue>0.0</LastSRvalue>
        /// 	</BudgetBill>
        ///	</XML>
        ///	]]>
        /// </example>
        [OperationContract]
        void UpdateBudgetBill(string inXML, int UserAltered);

        /// <summary>
        /// BudgetBill 5 Service operation to Fetch Budget Bill records based on Customer ID and location ID when  user clicks on search button.
        /// </summary>
        /// <param name="intCustomerID">Customer ID</param>
        /// <param name="intLocationID">Location ID</param>
        /// <returns>Datatable of containing budget bills</returns>
        [OperationContract]
        DataTable FetchBudgetData(int intCustomerID, int intLocationID);

        /// <summary>
        /// BudgetBill 7 Service operation to delete Budget Bill. 
        /// BudgetBill 10 ReCreate bills once after a budget Bill deletion as Usage gets delinked.
        /// </summary>
        /// <param name="inXML">Budget Bill to be deleted</param>
        [OperationContract]
        void DeleteBudgetBill(string inXML);

        /// <summary>
        /// BudgetBill 5 Service operation to Edit Budget Bill. 
        /// This method will insert new record when a user clicks on edit button.
        /// </summary>
        /// <param name="inXML">Budget Bill to be edited</param>
        [OperationContract]
        void EditBudgetBill(string inXML);


        /// <summary>
        /// this method will fetch budget bill record by ID 
        /// </summary>
        /// <param name="inXML">ID of the row to be selected</param>
        [OperationContract]
        DataSet ListBudgetBill(string inXML);

        /// <summary>
        /// Takes and returns typed models; the other budget bill operations in this region exchange
        /// XML strings and DataTables.
        /// </summary>
        [OperationContract]
        ModelCollection<ConsumptionRateCalculationResult> CalculateConsumptionRate(ConsumptionRateCalculation model);


        #endregion

    }
}
