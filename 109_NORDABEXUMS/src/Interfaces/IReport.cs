using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using NORDABEX.Shared.WcfExtensions.ExceptionHandling.WcfExtensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Dtos;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.Reports.PaymentArrangementsReport;

namespace NORDABEX.UMS.Interfaces
{
    /// <summary>
    /// Every operation name in this contract must be unique, because WCF does not allow overloaded
    /// operations without an explicit Name. That is why later variants carry suffixes such as 2, 3
    /// or WithID instead of reusing a method name.
    /// </summary>
    [ServiceContract(Namespace = "NORDABEX.UMS.Interfaces")]
    [ExceptionMarshallingBehavior]
    [WcfServicePath("report")]
    public interface IReport
    {
        #region CustomerHistory Report Region
        /// <summary>
        /// Prepopulate operations take no filter arguments. They return the lists used to fill
        /// option controls before a report is requested.
        /// </summary>
        [OperationContract]
        DataSet OpenBalancesPrepopulate();
        #endregion

        #region AccountsReceivable Region
        /// <summary>
        /// This is a parameterless prepopulate operation like the others in this contract.
        /// </summary>
        [OperationContract]
        DataSet AccountsReceivableSummaryPrepopulate();
        #endregion

        #region GetReportData Region
        /// <summary>
        /// This is the generic data fetch. filterData is passed as a string, and its format is
        /// defined by the implementation rather than this contract.
        /// </summary>
        [OperationContract]
        DataSet GetReportData(int reportID, int companyID, string filterData, int ReportQueryID);
        #endregion

        #region NSF Region CR#JV_PRODEF#114
        /// <summary>
        /// PrintDuplicate defaults to false only for direct C# callers of this interface. Callers
        /// using generated proxies must always pass it.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForNSF(int reportID, int companyID, string filterData, int ReportQueryID, bool PrintDuplicate = false);
        #endregion

        #region ContractPaymentSchedule Region
        /// <summary>
        /// All monetary values here are double. Switching to decimal would change the wire contract
        /// for every caller.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForContractPaymentSchedule(int reportID, int companyID, string filterData, double deferredAmount, double annualInterest, int numberOfDays, double installmentAmount, int installmentCount, int ReportQueryID, DateTime dtContractStartDate);
        #endregion

        #region ContractPaymentSchedule Region CR#JV_PRODEF#114
        /// <summary>
        /// serviceLocationContractID is nullable, so callers may omit a contract and pass null.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForContractPaymentScheduleWithID(int reportID, int companyID, string filterData, double deferredAmount, double annualInterest, int numberOfDays, double installmentAmount, int installmentCount, int ReportQueryID, DateTime dtContractStartDate, int? serviceLocationContractID);
        #endregion

        #region TopByGallonsOrUsage Region
        /// <summary>
        /// TopN, reportView and topOption are plain ints. The contract enforces no range, so
        /// validation belongs to the implementation.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForTopN(int reportID, int companyID, string filterData, int TopN, int ReportQueryID, int reportView, bool IsTopByUsage, int topOption);
        #endregion
        #region Billing Exception Region
        /// <summary>
        /// This has twenty-one positional parameters, many of them bools next to each other.
        /// Reordering any of them breaks callers silently without a compile error when the types
        /// match.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataZendeRiaingExceptions(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, int postedOption, int evaluateOption, bool noCurrentCharges, bool noStatements, bool negativeCharges, bool zeroCharges, bool minDaysExceeded, bool maxDaysExceeded, bool highBills, double highBillAmount, bool lowBills, double lowBillAmount, bool specialConditions, bool includeSuppressed, bool allowSuppression, int ReportQueryID);
        #endregion

        #region Bill Register Report
        /// <summary>
        /// negativeBalance, zeroBalance and draftCustomer are positional bools. Swapping them does
        /// not trigger a compile error.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataZendeRiaRegister(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, bool negativeBalance, bool zeroBalance, bool draftCustomer, int ReportQueryID);

        #region Bill Register 2
        /// <summary>
        /// TranStatDate is the only addition over GetReportDataZendeRiaRegister. It is appended last
        /// so the shared prefix keeps the same order.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataZendeRiaRegister2(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, bool negativeBalance, bool zeroBalance, bool draftCustomer, int ReportQueryID, bool TranStatDate);

        /// <summary>
        /// This takes the same parameters as GetReportDataZendeRiaRegister2 and returns arrangement
        /// summary data for the same selection.
        /// </summary>
        [OperationContract]
        DataSet GetArrangementSummaryZendeRiaRegister(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, bool negativeBalance, bool zeroBalance, bool draftCustomer, int ReportQueryID, bool TranStatDate);
        #endregion
        #endregion

        #region AgedReceivables Region
        /// <summary>
        /// Only the generic four arguments are taken here. Aging options go through
        /// GetAgedReceivableReportData instead.
        /// </summary>
        [OperationContract]
        DataSet GetAgedReceivablesReportData(int reportID, int companyID, string filterData, int ReportQueryID);

        #endregion

        #region Prepopulate Methods Region

        /// <summary>
        /// Id                              : 125
        /// Report Name                : Aged Receivable
        /// RPT File Name           : AgedReceivableBriefSummary.rpt
        /// Store Procedure Name: spr_Rpt_AgedReceivablesReportBrief
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet AgedReceivablesPrepopulate();

        /// <summary>
        /// Id                              : 13
        /// Report Name                : Contact List Report.
        /// RPT File Name           : ContactList.rpt
        /// Store Procedure Name: CC_ContactListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet ContactListPrepopulate();

        /// <summary>
        /// Id                              : 16
        /// Report Name                : Meter List Report.
        /// RPT File Name           : MeterList.rpt
        /// Store Procedure Name: BL_MeterListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterListPrepopulate(int companyID);

        /// <summary>
        /// Id                              : 58
        /// Report Name                : Meter Seal Report.
        /// RPT File Name           : MeterSealList.rpt
        /// Store Procedure Name: BL_MeterSealReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterSealReportPrepopulate(int companyID);


        /// <summary>
        /// Id                              : 17
        /// Report Name                : Backflow List Report.
        /// RPT File Name           : BackflowList.rpt
        /// Store Procedure Name: BL_BackflowListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BackflowListPrepopulate(int companyID);

        /// <summary>
        /// Id                              : 19
        /// Report Name                : Meter Aging Report.
        /// RPT File Name           : MeterAging.rpt
        /// Store Procedure Name: BL_MeterAgingReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterAgingPrepopulate();

        /// <summary>
        /// Id                              : 48
        /// Report Name                : Exemption List Report.
        /// RPT File Name           : ExemptionList.rpt
        /// Store Procedure Name: BL_ExemptionListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet ExemptionListPrepopulate();


        //FD-1735 CR#JV_PRODEF#524 11/15/2007 ===================>Starts
        /// <summary>
        /// Id                              : 116
        /// Report Name                : Lien Releases Report.
        /// RPT File Name           : LiensReleaseReport.rpt
        /// Store Procedure Name: spr_Rpt_GetLiensReleaseReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet LiensReleasedReportPrepopulate();
        //FD-1735 CR#JV_PRODEF#524 11/15/2007 <===================Ends

        //FD-1735 CR#JV_PRODEF#525 11/15/2007 ===================>Starts
        /// <summary>
        /// Report Name				:   Lien Release Notice
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet LienReleaseNoticePrepopulate();
        //FD-1735 CR#JV_PRODEF#525 11/15/2007 <===================Ends

        /// <summary>
        /// Id                              :  196
        /// Report Name                : Yearly Water Budget Letters
        /// RPT File Name           : YearlyWaterBudgetLetter.rpt
        /// Store Procedure Name: spr_Rpt_GetYearlyWaterBudgetLetterData
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet YearlyWaterBudgetLetterPrepopulate();

        /// <summary>
        /// Id                              :  241
        /// Report Name                : Meter Exceptions
        /// RPT File Name           :  MeterExceptions.rpt
        /// Store Procedure Name: spr_Rpt_GetMeterExceptionData
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterExceptionsPrepopulate();

        /// <summary>
        /// Id                              :  15
        /// Report Name                : Meter Reading
        /// RPT File Name           :  MeterReading.rpt
        /// Store Procedure Name: BL_MeterReadingHistoryReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterReadingHistoryPrepopulate();

        /// <summary>
        /// Id                              :  248
        /// Report Name                : Meter Reading
        /// RPT File Name           :  MeterReading.rpt
        /// Store Procedure Name: spr_Rpt_GetMeterReadingData
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MeterReadingPrepopulate();
        //FD-1735 CR#JV_PRODEF#374 1/19/2007 =====================>Starts here

        /// <summary>
        /// Id                  : 279
        /// Report Name     : Customer List
        /// RPT File Name   : CustomerList.rpt
        /// Store Procedure : spr_Rpt_GetCustomerListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CustomerListPrepopulate();

        /// <summary>
        /// Id                  : 280
        /// Report Name     : Location Notes
        /// RPT File Name   : LocationNotes.rpt
        /// Store Procedure : spr_Rpt_GetLocationNotes
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet LocationNotesPrepopulate();

        /// <summary>
        /// Id                  : 281
        /// Report Name     : Location Services
        /// RPT File Name   : LocationServices.rpt
        /// Store Procedure : spr_Rpt_GetLocationServices
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet LocationServicesPrepopulate();
        //FD-1735 CR#JV_PRODEF#374 1/19/2007 =====================>Ends Here

        /// <summary>
        /// Id                  : 282
        /// Report Name     : Missing Meter
        /// RPT File Name   : MissingMeterReport.rpt
        /// Store Procedure : spr_Rpt_MissingMeterReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MissingMeterPrepopulate();

        /// <summary>
        /// Id                  : 206
        /// Report Name     : Pre-posting Report
        /// RPT File Name   : PrepostingReport.rpt
        /// Store Procedure : spr_Rpt_PrepostingReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet PrePostingReportPrepopulate();

        //FD-1735 CR#JV_PRODEF#585 3/11/2008   ===================>Starts here
        /// <summary>
        /// Id                  : 311
        /// Report Name     : Backflow Testing Result 
        /// RPT File Name   : BackflowTestingResult.rpt
        /// Store Procedure : spr_Rpt_GetBackflowTestingResultReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BackflowTestingResultPrepopulate();

        /// <summary>
        /// Id                  : 312
        /// Report Name     : Backflow Testing Schedule
        /// RPT File Name   : BackflowTestingSchedule.rpt
        /// Store Procedure : spr_Rpt_GetBackflowTestingScheduleReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BackflowTestingSchedulePrepopulate();
        //FD-1735 CR#JV_PRODEF#585 3/11/2008   <===================Ends here
        //FD-1735 CR#JV_PRODEF#586 12/19/2007
        /// <summary>
        /// Report Name     : Average Consumption Report
        /// RPT File Name   : AverageConsumptionReport.rpt
        /// Store Procedure : UMSDBO_Avg_Cons
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet AverageConsumptionPrepopulate();

        //FD-1735 CR#JV_PRODEF#520 3/11/2008   ===================>Starts here
        /// <summary>
        /// Report Name     : Customer Notes
        /// RPT File Name   : CustomerNotesReport.rpt
        /// Store Procedure : cc_CustomerNotesReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CustomerNotesPrepopulate();
        //FD-1735 CR#JV_PRODEF#520 3/11/2008   <===================Ends here

        //CR#JV_PRODEF#413 7/6/2009

        /// <summary>
        /// Report Name     : Work Orders History
        /// RPT File Name   : WorkOrdersHistory.rpt
        /// Store Procedure :  spr_rpt_GetWorkOrderHistory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet WorkOrdersHistoryPrepopulate(int intCompanyID);



        //CR#JV_PRODEF#695 7/6/2009

        /// <summary>
        /// Report Name     : Deposit Register
        /// RPT File Name   : DepositRegister.rpt
        /// Store Procedure :  spr_Rpt_GetDepositRegister
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet DepositRegisterPrepopulate();

        //CR#JV_PRODEF#204 7/6/2009
        /// <summary>
        /// Report Name     : MultiplePropertyGrouping
        /// RPT File Name   : MultiplePropertyGrouping.rpt
        /// Store Procedure :  spr_Rpt_GetMultiplePropertyGrouping
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet MultiplePropertyGroupingPrepopulate();

        /// <summary>
        /// Id                  :170
        /// Report Name     : Account History
        /// RPT File Name   : AccountHistory.rpt
        /// StorProc            : spr_Rpt_AccountHistoryRPT
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet AccountHistoryPrepopulate();

        /// <summary>
        /// Id                  :205
        /// Report Name     : Customer Change History
        /// RPT File Name   : CustomerChangeHistory.rpt
        /// StorProc            : spr_Rpt_CustomerChangeHistory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CustomerChangeHistoryPrepopulate();

        /// <summary>
        /// Id                  :206
        /// Report Name     : Location Change History
        /// RPT File Name   : LocationChangeHistory.rpt
        /// StorProc            : spr_Rpt_GetLocationChangeHistory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CustomerLocationHistoryPrepopulate();

        /// <summary>
        /// Id                  :216
        /// Report Name     : RateCodeList
        /// RPT File Name   : RateCodeList.rpt
        /// StorProc            : spr_Rpt_GetRateInformation
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet RateCodeListPrepopulate(string CompanyID);

        /// <summary>
        /// Id                  :253
        /// Report Name     : Shutoff Notice
        /// RPT File Name   : ShutoffNotice.rpt
        /// StorProc            : spr_Rpt_ShutoffNotice
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet ShutoffNoticePrepopulate();

        //CR#JV_PRODEF#54 6/10/09
        [OperationContract]
        DataSet CurrentCustomerPrepopulate();

        /// <summary>
        /// Id                  :8
        /// Report Name     : Emergency Contact
        /// RPT File Name   : EmergencyContactlist.rpt
        /// StorProc            : spr_Rpt_Emergency
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet EmergencyContactPrepopulate();

        /// <summary>
        /// Id                  :223
        /// Report Name     : CustomerMailing labels
        /// RPT File Name   : CustomerMailingLabels.rpt
        /// StorProc            : spr_Rpt_CustomerMailingLabelsFull
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CustomerMailingLabelsPrepopulate();
        /// <summary>
        /// Id                  :9
        /// Report Name     : Location Contacts
        /// RPT File Name   : LocationContacts.rpt
        /// StorProc            : spr_Rpt_LocationNames
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet LocationContactsPrepopulate();

        /// <summary>
        /// Id                  :298
        /// Report Name     : Bad Write Off
        /// RPT File Name   : BadWriteOff.rpt
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BadWriteOffPrepopulate();

        /// <summary>
        /// Id                  :15
        /// Report Name     : Consumption History Report
        /// RPT File Name   : ConsumptionHistory.rpt
        /// StorProc            : spr_Rpt_GetConsumptionHistory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet ConsumptionHistoryPrepopulate(int companyID);

        /// <summary>
        /// Id                  :197
        /// Report Name     : BillRegister.rpt
        /// RPT File Name   : BillRegister.rpt
        /// StorProc            : spr_Rpt_GetBillRegisterReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BillRegisterPrepopulate(int RptType);

        /// <summary>
        /// Id                  :300
        /// Report Name     : Budget Bill Reconciliation Report
        /// RPT File Name   : BudgetBillReconciliation.rpt
        /// StorProc            : spr_Rpt_GetBudgetBillReconciliation
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BudgetBillReconciliationPrepopulate();

        /// <summary>
        /// Id                  :224
        /// Report Name     : Posting Totals
        /// RPT File Name   : PostingTotals
        /// StorProc            : spr_Rpt_PostingTotals
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet PostingTotalsPrepopulate(int companyID, int userID);

        //FD-1735 CR#JV_PRODEF#681 STARTS
        /// <summary>
        /// Id                  :314
        /// Report Name     : Contract Payment History
        /// RPT File Name   : ContractPaymentHistory
        /// StorProc            : spr_Rpt_ContractPaymentHistory
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet ContractPaymentHistoryPrepopulate();
        //FD-1735 CR#JV_PRODEF#681 ENDS

        /// <summary>
        /// Id                  :196
        /// Report Name     : Billing Exceptions Report
        /// RPT File Name   : BillingExceptionsReport.rpt
        /// StorProc                : spr_Rpt_GetBillingExceptionsReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BillingExceptionsPrepopulate();


        //PJ1735-260 #145
        /// <summary>
        /// Id                  :127
        /// Report Name     : Penalty Notices
        /// RPT File Name   : PenaltyNotice
        /// StorProc                : spr_Rpt_GetPenaltyNotice
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet PenaltyNoticePrepopulate();

        //PJ1735-260 #145
        /// <summary>
        /// Id                  :25
        /// Report Name     : Collection Notice
        /// RPT File Name   : CollectionNotice
        /// StorProc                : spr_Rpt_GetCollectionNotice
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet CollectionNoticePrepopulate();

        //AA1735-183
        /// <summary>
        /// Id                  :25
        /// Report Name     : Interest Notice
        /// RPT File Name   : InterestNotice
        /// StorProc                : spr_Rpt_GetInterestNotice
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet InterestNoticePrepopulate();

        /// <summary>
        /// Id                  :171
        /// Report Name     : Email Statement
        /// RPT File Name   : statementsformat.rpt
        /// StorProc                : spr_Rpt_PrintStatementReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet EmailStatementPrepopulate();

        /// <summary>
        /// Id                    :26
        /// Report Name            :Collection Register
        /// RPT File Name            :CollRegister
        /// StorProc                : spr_Rpt_GetCollectionRegister
        /// </summary>
        [OperationContract]
        DataSet CollectionRegisterPrepopulate();

        //1735-183
        /// <summary>
        /// Id                  :56
        /// Report Name     : Transaction List
        /// RPT File Name   : TransactionList
        /// StorProc            : spr_TransactionListReport
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet TransactionListPrepopulate(int userID);

        //AA1735-164
        /// <summary>
        /// Id                  :194
        /// Report Name     : Refund Checks
        /// RPT File Name   : RefundChecks
        /// StorProc            : spr_Rpt_RefundChecks
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet RefunChecksPrePopulate();

        /// <summary>
        /// Prepopulate method for this report
        /// </summary>
        [OperationContract]
        DataSet MoveInTransferPrePopulate(int companyID);

        /// <summary>
        /// Prepopulate method for this report
        /// </summary>
        [OperationContract]
        DataSet LocationVacantListPrePopulate();
        #endregion

        #region Custom Report Document Selection
        /// <summary>
        /// Gets custom report document name from database based on 
        /// report view selection
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="reportView"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable GetReportDocumentName(int reportID, int companyID, int reportView);
        #endregion

        #region DelinquencyOfCustomerAccounts Region CR_PJ1735-260 #2a
        /// <summary>
        /// CR_PJ1735-260 #2a
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="filterData"></param>
        /// <param name="ReportQueryID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet GetReportDataForDelinquency(int reportID, int companyID, string filterData, DateTime chargeDueBefore, DateTime tranMasterDate, int ReportQueryID, DelinquencyType DelinquencyType, DateTime tranMasterFromDate);
        #endregion

        #region StatementReportRegion AA1735-168
        /// <summary>
        /// The default value on autoPayOnly binds only for callers that compile against this
        /// interface directly. Clients generated from the service metadata see an ordinary
        /// parameter with no default, so removing or reordering it breaks them.
        /// </summary>
        [OperationContract]
        DataSet GetStatementReportData(int reportID, int companyID, string filterData, bool creditBalance
                                        , bool zeroBalance, bool autoPayment, bool printDuplicate, bool previewAdjusted
                                        , DateTime? fromDate, DateTime? toDate, int ReportQueryID, bool IncludeEBill, bool suppressedStatements, bool allowSuppression, bool autoPayOnly = false);
        #endregion

        #region StatementReportRegion AA1735-168
        /// <summary>
        /// This operation is separate from GetStatementReportData because WCF cannot overload it.
        /// It takes non-nullable dates plus tranmasterID, placed before the optional autoPayOnly,
        /// and optional parameters must stay last.
        /// </summary>
        [OperationContract]
        DataSet GetAdjustedStatementReportData(int reportID, int companyID, string filterData, bool creditBalance
                                        , bool zeroBalance, bool autoPayment, bool printDuplicate, bool previewAdjusted
                                        , DateTime fromDate, DateTime toDate, int reportQueryID, bool includeEBill, bool suppressedStatements, bool allowSuppression, long tranmasterID, bool autoPayOnly = false);
        #endregion

        #region Bill Editing
        /// <summary>
        /// JIRA 3040, 3041 Bill Editing GetReportData method
        /// </summary>
        [OperationContract]
        DataSet GetBillEditReportData(int reportID, int companyID, string filterData, DateTime tranDate, int ReportQueryID);
        /// <summary>
        /// JIRA 3040, 3041 Statement Editing GetReportData method
        /// </summary>
        [OperationContract]
        DataSet GetStatementEditReportData(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, bool negativeBalance, bool zeroBalance, bool autoPayment, int ReportQueryID, bool autoPayOnly = false);
        /// <summary>
        /// JIRA 3040, 3041 Open Balance Report GetReportData Method
        /// </summary>
        [OperationContract]
        DataSet GetOpenBalanceReportData(int reportID, int companyID, string filterData, bool negativeBalance, bool positiveBalance, bool zeroBalance, DateTime tranDate, int ReportQueryID);
        /// <summary>
        /// Jira 3040,3041 -- Contract Balance Report GetReportData method
        /// </summary>
        [OperationContract]
        DataSet GetContractBalanceReportReportData(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, int ReportQueryID);
        /// <summary>
        /// Jira 3040,3041 -- Deposit Transaction History Report GetReportData method.
        /// </summary>
        [OperationContract]
        DataSet GetDepositTransactionHistoryReportData(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, int ReportQueryID);
        /// <summary>
        /// JIRA 3040,3041 -- Balances Report
        /// </summary>
        [OperationContract]
        DataSet GetBalancesReportData(int reportID, int companyID, string filterData, DateTime toDate, int ReportQueryID);
        /// <summary>
        /// Jira 3040,3041 -- Populate Customer History Report list method.
        /// </summary>
        [OperationContract]
        DataSet PopulateCustomerHistoryReportList();
        #endregion

        #region Aged Receivable Region (3.2)
        /// <summary>
        /// CR#JV_PRODEF_99 
        /// RPT Filename    : WC_AgedReceivablesReport.rpt
        /// SP                        : spr_Rpt_GetAgedReceivablesReportData
        /// Report name       : Aged Receivable Report
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet GetAgedReceivableReportData(int reportID, int companyID, string filterData, DateTime asOfDate
                                            , bool includeTax, bool includePositive, bool includeNegative
                                            , bool includeZero, int agingPeriod, int agingdatebase
                                            , int ReportQueryID, bool isScheduled = false);
        #endregion

        #region Batch Draft Report Region
        /// <summary>
        /// CR_SUediLiteUMS1735-401
        /// Report ID : 322 JIRA ID : UMS1735-226
        /// SP (report) : spr_Rpt_GetBatchTotals
        /// Report name       : Batch Draft Report
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet BatchTotalsPrepopulate(int companyID);
        #endregion

        #region EBilling eCode Letters Region
        /// <summary>
        /// Jira 3040,3041 -- Prepopulate E Coder Status ddl.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet PrePopulateEcoderStatus();
        /// <summary>
        /// Jira 3040,3041 -- Prepopulate E Coder Letters Report (MXV & M1G).
        /// </summary>
        /// <param name="amrTypeID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet PrePopulateEnterSelctionsForECodesAndValues(int amrTypeID);
        #endregion

        #region Account Receivable Region FD1735-68
        /// <summary>
        /// CR_SUediLiteUMS1735-235 SQ-SWT-21134 Feb-29-08
        /// CR_SUediLiteUMS1735-232 SQ-SWT-21134 Feb-29-08
        /// CR_SUediLiteUMS1735-232 SQ-SWT-21134 Feb-29-08
        /// CR_SUediLiteUMS1735-184 SQ-SWT-21134 Feb-29-08
        /// 1736-175 istart
        /// 1735-149 SQ-SBFD-19350 3-3-2008 Issue 2
        ///  SQ-SBFD-19350 8-8-2008 issue F1735-68 
        /// CR_SUediLiteUMS1735-235 SQ-SWT-21134
        /// JV_PRODEF_43 SWAT items
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="filterData"></param>
        /// <param name="ReportQueryID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet GetReportDataForAccountReceivable(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, int ReportQueryID, bool hasSessionNo);
        #endregion

        #region UpdatePrintStatementFlag region
        /// <summary>
        /// This is a void operation without IsOneWay, so the caller still waits for the reply and
        /// receives any fault. Marking it one-way would silently swallow failures in updating print
        /// flags.
        /// </summary>
        [OperationContract]
        void UpdateStatementPrintFlag(string filterData, int userId);
        #endregion

        #region SE-JV-PRODEF-13  

        /// <summary>
        /// This variant takes customersToInclude as a plain int. GetReportDataForDraft takes a
        /// collection instead, and the two need distinct names because WCF cannot overload
        /// operations.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDraft2(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate
                                                    , DateTime batchDate, int batchID, int customersToInclude, int ReportQueryID);
        #endregion

        //XX-CR_BILLINGING_ECODE-01
        [OperationContract]
        DataSet GetReportDataForEcode(int reportID, int companyID, string filterData, int StatusType, int AMRType,
                                      int Include, int ReportQueryID);


        #region CR-JV-PRODEF-111._ReportsView
        /// <summary>
        /// DataTable results must carry a TableName to serialize over WCF. Any implementation
        /// returning an unnamed table fails at the reply, not inside the method.
        /// </summary>
        [OperationContract]
        DataTable GetDefalutReportFilter();
        [OperationContract]
        DataTable GetReportTypes(int companyID);
        [OperationContract]
        DataSet GetReportListDefaults(int companyID, int ReportTypeID);
        [OperationContract]
        void UpdateCompanyReportType(string strXml, int companyID, int UserAltered);
        #endregion

        #region CR-JV-PRODEF(HIGH)143_A_DepositRegister
        /// <summary>
        /// All limits travel inside the option object, so adding a limit changes that model, not
        /// this signature.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDepositRegister(DepositRegisterLimitOption o);

        #endregion
        #region CR-JV_PRODEF #15_B_MeterList
        /// <summary>
        /// isAllMeter, isMeterOn and isMeterOff are independent bools. The contract does not
        /// enforce that only one is set.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMeterList(int reportID, int companyID, string filterData, bool isMeterOn, bool isAllMeter, bool isMeterOff, bool isMeterSize, int ReportQueryID);

        #endregion

        #region CR-JV_PRODEF #19_E_MeterSealReport
        /// <summary>
        /// This matches GetReportDataForMeterList with asOfDate appended last.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMeterSealReport(int reportID, int companyID, string filterData, bool isMeterOn, bool isAllMeter, bool isMeterOff, bool isMeterSize, int ReportQueryID, DateTime asOfDate);

        #endregion
        #region CR_JV-PRODEF #17_C_BackflowList
        /// <summary>
        /// This uses only the generic report arguments.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForBackflowList(int reportID, int companyID, string filterData, int ReportQueryID);

        #endregion

        #region CR-JV_PRODEF #16_D_MeterAging
        /// <summary>
        /// CurrentStatus and HistoryStatus are independent flags. The contract permits both or
        /// neither.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMeterAging(int reportID, int companyID, string filterData, bool CurrentStatus, bool HistoryStatus, int ReportQueryID);

        #endregion

        #region CR-JV-PRODEF #51_F_ExemptionList
        /// <summary>
        /// There are twelve adjacent bools here. Order must match exactly between caller and
        /// service.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForExemptionList(int reportID, int companyID, string filterData, bool FedTax, bool StateTax, bool CityTax, bool CountyTax, bool OtherTax, bool Disc, bool Pen, bool Int, bool ShutOff, bool NSF, bool Collections, bool Lien, int ReportQueryID);

        #endregion

        #region CR-JV-PRODEF #25_F_Liens
        /// <summary>
        /// isDuplicate selects reprints and comes before ReportQueryID.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForLiensRelease(int reportID, int companyID, string filterData, bool isDuplicate, int ReportQueryID);
        #endregion

        #region CR-JV-PRODEF #196
        /// <summary>
        /// The bill period bounds are plain DateTime values. Their ordering is not checked by the
        /// contract.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForYearlyWaterBudgetLetter(int reportID, int companyID, string filterData, DateTime billPeriodFrom, DateTime billPeriodTo, int ReportQueryID);
        /// <summary>
        /// This takes no date range, unlike the yearly letter operation.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForReviewWaterBudgetLetter(int reportID, int companyID, string filterData, int ReportQueryID);
        #endregion

        #region CR-JV_PRODEF #45_XXXX_ShutOfsNoticeCollectionsNoticesInterestNoticesPenaltyNotices
        /// <summary>
        /// isSendable defaults to false only for direct C# callers. Proxies generated from metadata
        /// require it explicitly.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForNotices(int reportID, int companyID, string filterData, DateTime chargeDueBefore, bool printDuplicate, int ReportQueryID, bool IncludeWaivedfee, bool includeSuppressed, bool allowSuppression, bool isSendable = false);
        /// <summary>
        /// chargeDueAfter sits in the middle of the parameter list, not at the end. Callers of
        /// GetReportDataForNotices cannot switch to this operation by appending one argument.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForNotices3(int reportID, int companyID, string filterData, DateTime chargeDueBefore, bool printDuplicate, int ReportQueryID, bool IncludeWaivedfee, DateTime chargeDueAfter, bool includeSuppressed, bool allowSuppression, bool isSendable = false);
        #endregion
        /// <summary>
        /// This form filters by DateFrom and DateTo instead of chargeDueBefore and takes no
        /// suppression flags.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForNotices2(int reportID, int companyID, string filterData, DateTime DateFrom, DateTime DateTo, bool printDuplicate, int ReportQueryID, bool IncludeWaivedfee);
        #region CR-JV_PRODEF #474_XXXX_ShutOfsNoticeCollectionsNoticesInterestNoticesPenaltyNotices
        /// <summary>
        /// This returns a DataTable, which must be named to serialize.
        /// </summary>
        [OperationContract]
        DataTable PopulateReportFormatList(int reportID);
        #endregion

        #region CR_JV_PRODEF #312_A_BackflowTestingSchedule
        /// <summary>
        /// iNext is a bool placed between the dates and ReportQueryID.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForBackflowTestingSchedule(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, bool iNext, int ReportQueryID);
        #endregion


        #region CR_JV_PRODEF #311_B_BackflowTesting Results
        /// <summary>
        /// includeNoTestResult and limitToNoTestResult are separate flags. The contract does not
        /// prevent setting both.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForBackflowTestingResults(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, bool includeNoTestResult, bool limitToNoTestResult, int ReportQueryID);
        #endregion
        #region CR_JV_PRODEF #191_A_Prepostingedit
        /// <summary>
        /// This uses only the generic report arguments.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForPrePosting(int reportID, int companyID, string filterData, int ReportQueryID);
        #endregion
        #region #224_E_PostingTotals
        /// <summary>
        /// All limits travel in TransactionListLimitOption.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForTransactionList(TransactionListLimitOption o);
        #endregion
        #region WorkOrderRpt #413 
        /// <summary>
        /// This takes companyID, unlike most prepopulate operations.
        /// </summary>
        [OperationContract]
        DataSet WorkOrdersListPrepopulate(int intCompanyID);
        #endregion

        #region CR_JV_PRODEF 35
        //Method to get the customer location history summary
        [OperationContract]
        DataTable GetCustomerLocationHistorySummary(int intCompanyID, int intCustomerID, int intLocationID, DateTime dtFromDate, DateTime dtToDate);

        //Method to get the customer location history details
        [OperationContract]
        DataSet GetCustomerLocationHistoryDetail(int intTranMasterID, int customerID, int locationID);
        #endregion

        #region CR_JV_PRODEF(HIGH)144_B_BillExport
        /// <summary>
        /// REport Name : BillExport.rpt
        /// Returns data set with the tables - company, report, results and params.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataZendeRiaExport(int intReportID, int intCompanyID, string strFilterData, DateTime dtFromDate,
                                                                DateTime dtToDate, string strServiceXML, bool blnCreditBalance, bool blnZeroBalance,
                                                                bool blnDraftCustomer, int ReportQueryID, bool blnSuppressed, bool allowSuppression, bool autoPayOnly = false);
        #endregion

        #region CR_JV_PRODEF(HIGH)164_B_BTF_Compare
        /// <summary>
        /// REport Name : BTF_Comparison.rpt
        /// Returns data set with the tables - company, report, results and params.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForBTFCompare(int intReportID, int intCompanyID, string strFilterData, DateTime dtFromDate,
                                                                DateTime dtToDate, bool blnCreditBalance, bool blnZeroBalance,
                                                                bool blnDraftCustomer, int ReportQueryID);
        #endregion

        #region Delinqincy Comparison Report CR28
        /// <summary>
        /// intDelinquencyType is an int here, while GetReportDataForDelinquency takes the
        /// DelinquencyType enum. Callers pass the numeric value directly, with no enum check at the
        /// contract level.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDelinquencyCompare(int intReportID, int intCompanyID, string strFilterData, DateTime dtChargeDueBefore,
                                                                DateTime dtTranDate, int intDelinquencyType, int ReportQueryID, DateTime dtTranFromDate);
        #endregion

        #region CR#JV_PRODEF#30 ShutOffRegister
        /// <summary>
        /// Report Name : ShutOffRegister.rpt
        /// Returns data set with the tables - company, report, results and params.
        /// </summary>
        [OperationContract]
        DataSet getUnCalculatedShutOffRegisterdetails(int ReportID, int intCompanyID, string strFilter,
                                   DateTime dtChargeDueBefore, DateTime dtTranDate, bool includeUnPosted, int ReportQueryID);
        #endregion
        #region CR#JV_PRODEF_210
        /// <summary>
        /// mustRead is the only filter besides the generic arguments.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMeterReading(int reportID, int companyID, string filterData, bool mustRead, int ReportQueryID);
        #endregion

        // 1735-239 27/08/2007>Start
        #region GetList Method CR#JV_PRODEF#114
        [OperationContract]
        DataTable GetReportCategory();
        /// <summary>
        /// The category ID is passed as a plain int, with no range enforced.
        /// </summary>
        [OperationContract]
        DataTable GetReportCategoryDetail(int intReportCategoryID);
        /// <summary>
        /// This returns all report details, with no arguments.
        /// </summary>
        [OperationContract]
        DataTable GetReportDetail();
        #endregion 

        #region Fetch Method CR#JV_PRODEF#114
        /// <summary>
        /// ReportListID identifies one report list row.
        /// </summary>
        [OperationContract]
        DataTable FetchReportDetail(int ReportListID); 
        #endregion 

        #region CheckForm Method CR#JV_PRODEF#114
        /// <summary>
        /// This returns a DataSet, so it may carry several tables.
        /// </summary>
        [OperationContract]
        DataSet GetReportDtls(); 
        #endregion

        #region GetMenu Methods CR#JV_PRODEF#114
        /// <summary>
        /// The return type is fully qualified for the same reason. Shortening it can bind to a
        /// different CustomReport.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.CustomReport> GetReportCustomMenuItems(int UserIDNo);
        #endregion 

        #region Authentication Methods CR#JV_PRODEF#114
        /// <summary>
        /// This is one of two operations keyed by CompanyID; see GetReportType.
        /// </summary>
        [OperationContract]
        DataTable GetReportTypeDefaults(int CompanyID);

        /// <summary>
        /// This returns raw permission rows, while GetReportUserPermissionDetails returns typed
        /// models for the same ID.
        /// </summary>
        [OperationContract]
        DataTable GetReportUserPermission(int intReportListID);
        /// <summary>
        /// This is the typed counterpart of GetReportUserPermission.
        /// </summary>
        [OperationContract]
        ModelCollection<ReportUserPermission> GetReportUserPermissionDetails(int intReportListID);

        /// <summary>
        /// This is the single-report form of GetReportsUserHasPermission. Use the batch form when
        /// checking many reports, so the caller avoids one round trip per report.
        /// </summary>
        [OperationContract]
        bool GetReportUserHasPermission(int reportListID, int userIDNo);
        /// <summary>
        /// The result crosses the wire as an array of key/value pairs. Duplicate IDs in
        /// reportListIDs cannot appear twice as keys in the returned dictionary.
        /// </summary>
        [OperationContract]
        Dictionary<int, bool> GetReportsUserHasPermission(int[] reportListIDs, int userIDNo);

        /// <summary>
        /// Permissions here are per category, not per report.
        /// </summary>
        [OperationContract]
        DataTable GetReportCategoryPerm(int intReportCategoryID);
        #endregion

        #region FillComboBox Methods CR#JV_PRODEF#114
        /// <summary>
        /// This takes no arguments and returns every report user.
        /// </summary>
        [OperationContract]
        DataTable GetReportUser();
        #endregion

        #region FillDataGrid Method CR#JV_PRODEF#114
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataTable GetReportRestrictType(); 

        /// <summary>
        /// intReportTypeID selects the restriction rows.
        /// </summary>
        [OperationContract]
        DataTable GetReportRestrictDetails(int intReportTypeID);
        #endregion

        #region FillListView method CR#JV_PRODEF#114
        /// <summary>
        /// intReportTypeID selects the limit options.
        /// </summary>
        [OperationContract]
        DataTable GetReportLimitOptions(int intReportTypeID);
        #endregion

        /// <summary>
        /// Despite the name, ReportID is passed here.
        /// </summary>
        [OperationContract]
        DataTable GetReportListDetail(int ReportID); //FD1735-156
        //21/08/2007<End

        
        #region CR_JV_PRODEF #212_A_CustomerPaymentHistory
        [OperationContract]
        DataSet CustomerPaymentHistoryPrepopulate(int companyID, int userID);
        /// <summary>
        /// ReportID is the only input.
        /// </summary>
        [OperationContract]
        DataTable GetReportlistforType(int ReportID);

        #endregion

        /// <summary>
        /// This differs from GetReportTypes only by name. Both take a company ID.
        /// </summary>
        [OperationContract]
        DataTable GetReportType(int CompanyID);

        #region #31_Bank Details
        //CR_JV_PRODEF #31 Add Bank details form                             : 04-02-2008
        [OperationContract]
        DataSet BankDetailsPrePopulate();


        //CR_JV_PRODEF #36 Manufactures Listing Report                   : 06-02-2008
        [OperationContract]
        DataSet MFIListPrePopulate();
        /// <summary>
        /// vacantLocation is appended after ReportQueryID.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMFIList(int reportID, int companyID, string filterData, int ReportQueryID, bool vacantLocation);

        //CR_JV_PRODEF #132 Electronic Bank Draft Report(EBD-015)         : 06-02-2008 To list banks
        [OperationContract]
        DataSet BankListPrePopulate();
        //CR_JV_PRODEF #31 Bank Details                                                  : 07-02-2008 To list Auto Payments in combo
        [OperationContract]
        DataSet AutoPaymentPrePopulate();

        #endregion

        #region #212_A_CustomerPaymentHistory
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet ResidentEBillPrepopulate();
        #endregion

        /// <summary>
        /// constantType selects which constant list is returned.
        /// </summary>
        [OperationContract]
        DataTable ListSortOrder(string constantType);


        #region #GeneralLedg InformationManagement
        /// <summary>
        /// CR_JV_PRODEF #27 Method to prepopulate group and account for General Ledger
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet GeneralLedgerPrepopulate();
        #endregion

        //Method to prepopulate 
        #region StockReport
        /// <summary>
        /// Method to prepopulate 
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet StockReportPrepopulate();
        #endregion

        #region StockMailingLabelsMergeReport
        /// <summary>
        /// Method to prepopulate 
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet StockMailingLabelsMergeReportPrepopulate();
        #endregion

        #region Check Query Exits
        /// <summary>
        /// CR_JV_PRODEF #47 Method to check the report query exits in the database while generating the Continuity of Operations Report
        /// </summary>
        /// <param name="ReportQueryName"></param>
        /// <returns></returns>
        [OperationContract]
        DataTable CheckQueryExists(string ReportQueryName);
        #endregion

        #region RateStudy
        //JIRA UMS1735-177
        [OperationContract]
        DataTable ListRateStudy(int companyID);
        /// <summary>
        /// The parameter is named usageGroupID although this is a rate study operation.
        /// </summary>
        [OperationContract]
        DataTable ListRateStudyDetails(int usageGroupID);
        /// <summary>
        /// rateID selects the rate to copy details from.
        /// </summary>
        [OperationContract]
        DataTable RateStudy_CloneRateDetails(int rateID);
        /// <summary>
        /// This lists rates that are candidates for cloning.
        /// </summary>
        [OperationContract]
        DataTable ListRateToClone(int companyID);
        /// <summary>
        /// arrParams is sent through the contract's serializer, so every value placed in the
        /// SqlParameter array must itself be serializable for the call to succeed.
        /// </summary>
        [OperationContract]
        DataSet GetDataForRateStudy(int companyID, int reportID, int reportQueryID, SqlParameter[] arrParams); 
        #endregion

        #region UsageGroupings
        //JIRA UMS1735-177
        [OperationContract]
        DataTable ListUsageGroupings(int companyID);
        /// <summary>
        /// usageGroupID selects the grouping.
        /// </summary>
        [OperationContract]
        DataTable ListUsageGroupingDetails(int usageGroupID); 
        /// <summary>
        /// This takes the same parameter shape as GetDataForRateStudy, and the same serialization
        /// requirement applies to arrParams.
        /// </summary>
        [OperationContract]
        DataSet GetDataForUsageGrouping(int companyID, int reportID, int reportQueryID, SqlParameter[] arrParams);
        #endregion

        #region RUBS Unit List Report
        /// <summary>
        /// CR_PJ#1735_364
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="filterData"></param>
        /// <param name="ReportQueryID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet GetReportDataForRUBSUnitList(int reportID, int companyID, string filterData, bool IncludeAccount, bool IncludeLocation, bool IncludeVancant, bool IncludeCustomer, int ReportQueryID);
        #endregion

        #region RUBS Register Report
        /// <summary>
        /// This shares the bill register parameter shape, so argument order must match it.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForRUBSRegister(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, bool negativeBalance, bool zeroBalance, bool draftCustomer, int ReportQueryID);
        #endregion

        #region RUBS Yearly Usage Report
        /// <summary>
        /// CR_PJ#1735_364
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="filterData"></param>
        /// <param name="ReportQueryID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet GetReportDataForRUBSYearlyUsage(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, int ReportQueryID);
        #endregion

        #region RUBS Methods

        /// <summary>
        /// JV_PRODEF_364  Combo box of Prepopulation
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet RUBSUsagePrepopulate();
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet RUBSUnitListPrepopulate();
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet RUBSRegisterPrepopulate();
        #endregion



        //JV_PRODEF_35 23-04-2008
        #region Demographics
        /// <summary>
        /// CR_JV_PRODEF #35 Prepopulate Method to get Site Types.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet DemographicsListPrePopulate();
        //CR_JV_PRODEF #36 Manufactures Listing Report                   : 06-02-2008
        [OperationContract]
        DataSet MFIHistoryPrePopulate();
        #endregion
        #region GeneralLedger
        /// <summary>
        /// CR_PJ1735.84  Method to prepopulate group and account for General Ledger
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DataSet GLChartOfAccountsPrepopulate();

        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet GLCodeGroupPrepopulate();

        #endregion

        #region GL Code Assignments
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet GLCodeAssignmentsPrePopulate();
        /// <summary>
        /// tranCodes is a string. Its format is defined by the implementation.
        /// </summary>
        [OperationContract]
        DataSet GetGLCodeAssignmentData(int reportID, int companyID, bool missingGLOnly, string tranCodes, int ReportQueryID);
        #endregion


        #region Write Off Balances
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateWriteOffBalance();

        /// <summary>
        /// IncludeZeroBal adds zero balances as of AsOfDate.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForWriteOffBalance(int reportID, int companyID, string filterData, DateTime AsOfDate, bool IncludeZeroBal, int ReportQueryID);

        #endregion

        #region  BalanceByCashdDrawer 09-06-2008
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataTable FetchDeduction();
        /// <summary>
        /// This is keyed by company and user.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateCashDrawerDtls(int CompanyID, int userID);
        /// <summary>
        /// ReportQueryID precedes companyID here, unlike most operations, so argument order
        /// differs.
        /// </summary>
        [OperationContract]
        DataSet GetReportBalCashDrawerData(int reportID, int ReportQueryID, int companyID, string filterData, DateTime dtFromDate, DateTime dtToDate, bool blnIncludeDepPayments, string strPaymentStatus); 
        #endregion

        #region #Demographic ListFD
        /// <summary>
        /// This method will get the Demographic list report based on the user selection.
        /// </summary>
        /// <param name="reportID"></param>
        /// <param name="companyID"></param>
        /// <param name="filterData"></param>
        /// <param name="IncludeAccount"></param>
        /// <param name="IncludeLocation"></param>
        /// <param name="IncludeVancant"></param>
        /// <param name="IncludeCustomer"></param>
        /// <param name="InCludeWaiting"></param>
        /// <param name="ReportQueryID"></param>
        /// <returns></returns>
        [OperationContract]
        DataSet GetReportDataForDemographicList(int reportID, int companyID, string filterData, bool IncludeAccount,
            bool IncludeLocation, bool IncludeVancant, bool IncludeCustomer, bool InCludeWaiting, int ReportQueryID);

        #endregion

        #region DelinquencyRegister
        /// <summary>
        /// jira_6274 -- delinquency register report
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDelinquencyRegister(int intReportID, int intCompanyID, string strFilterData,
                                                                                     DateTime dtTranMasterDate, int intReportQueryID, int intSlipTypeID,
                                                                                     bool blnIsPosted, DateTime dtTranMasterFromDate);  
        #endregion

        #region LienNoticeRegion IMC_127
        /// <summary>
        /// All twelve arguments are required here; unlike the notice operations above, isSendable
        /// has no default.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForLienNotices(int intReportID, int intCompanyID, string strFilter, DateTime dtChargeDueBefore,
                                            bool blnPrintDuplicate, int intReportQueryID, bool blnIsPosted, bool blnIsWriteOff,
                                            DateTime dtChargeDueAfter, bool includeSuppressed, bool allowSuppression, bool isSendable);
        #endregion
        #region CR#JV_PRODEF 30 
        /// <summary>
	    /// Report Filename : SU_CollectionExportReport.rpt
        /// SP (report)     : spr_Rpt_CollectionExportReport
        /// Report name     : Collection Export Report
	    /// </summary>
        [OperationContract]
        DataSet GetReportDataForCollectionExport(int intReportID, int intCompanyID, string strFilter, DateTime disconnectDate,
                                                int intReportQueryID, decimal minAmount);

        /// <summary>
        /// minAmount is decimal, while the contract payment amounts above are double.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCollectionNotice(int reportID, int companyID, string filterData, int ReportQueryID, decimal minAmount);

        #endregion

        #region SU_MeterChangeOutList
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet MeterChangeOutPrepopulate(int companyID);
        /// <summary>
        /// The dates bound the change-out range.
        /// </summary>
        [OperationContract]
        DataSet GetMeterChangeOutReportData(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, int ReportQueryID);
        #endregion
        #region Meter Inventory List
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet MeterInventoryListPrepopulate(int companyID);
        /// <summary>
        /// IsMeterModel and IspecificMeterModel are independent flags.
        /// </summary>
        [OperationContract]
        DataSet GetMeterInventoryList(int reportID, int companyID, string filterData, bool IsMeterModel, bool IspecificMeterModel, int ReportQueryID);
        #endregion
        // CR#JV_PRODEF_166
        #region ZipCodeTotals

        /// <summary>
	    /// Report Filename : SU_ZipCodeTotals.rpt
        /// SP (report)     : spr_Rpt_ZipCodeTotalsReport
        /// Report name     : Zip Code Totals
	    /// </summary>
        [OperationContract]
        DataSet GetReportDataForZipCodeTotals(int intReportID, int intCompanyID, string strFilter, bool creditBalance
                                        , bool zeroBalance, bool autoPayment, bool printDuplicate, bool previewAdjusted
                                        , DateTime fromDate, DateTime toDate, bool IncludeEBill, int intReportQueryID, bool suppressedStatements, bool allowSuppression, bool autoPayOnly = false);

        #endregion
        #region CR-JV_PRODEF_4-MissingService
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet MissingServiceListPrePopulate(int companyID);
        /// <summary>
        /// serviceXML is a string whose format is defined by the implementation.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMissingServiceList(int intReportID, int intCompanyID, string strFilter, bool includeCurrent, bool includeWaiting, string serviceXML, int intReportQueryID);
        #endregion



        #region SE-JV-PRODEF-13a  

        /// <summary>
        /// CustomersToInclude crosses the wire as a serialized collection. Whatever the caller
        /// passes arrives on the service as a concrete list, not a lazy sequence, so deferred
        /// enumeration on the client never runs on the server.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDraft(int reportID, int companyID, string filterData
            , DateTime fromDate, DateTime toDate
            , DateTime batchDate, int batchID
            , IEnumerable<NORDABEXConstantEntry> CustomersToInclude
            , int ReportQueryID);
        #endregion

        #region AMSCallStatus Report

        /// <summary>
        /// This takes CompanyID.
        /// </summary>
        [OperationContract]
        DataSet AMSCallStatusListPrepopulate(int CompanyID);

        /// <summary>
        /// ReportQueryID precedes the dates here.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForAMSCallStatusList(int reportID, int companyID, string filterData, int ReportQueryID, DateTime StartDate, DateTime EndDate);
        #endregion

        #region TesterList Report
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet TesterListPrepopulate();

        /// <summary>
        /// This takes no filterData, only statusOption.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForTesterList(int reportID, int companyID, int statusOption, int reportQueryID);
        #endregion

        #region Admin.Security region
        // Current Role          : 94 
        /// <summary>
        /// Gets user log report data
        /// </summary>
        [OperationContract]
        DataSet GetUserLogReportData(UserLogReportParameters Parameters);

        // Current Role          : 95 
        /// <summary>
        /// Gets security access report data
        /// </summary>
        [OperationContract]
        DataSet GetSecurityAccessReportData(SecurityAccessReportParameters Parameters);

        // Current Role          : 102 
        /// <summary>
        /// Gets role access report data
        /// </summary>
        [OperationContract]
        DataSet GetRoleAccessReportData(RoleAccessReportParameters Parameters);

        // Proposed Role                : 103
        /// <summary>
        /// Gets user access report data
        /// </summary>
        [OperationContract]
        DataSet GetUserAccessReportData(UserAccessReportParameters Parameters);
        #endregion

        #region Default report
        /// <summary>
        /// The Try prefix suggests the result may be absent when no default exists. Callers should
        /// be prepared for a null ReportList.
        /// </summary>
        [OperationContract]
        ReportList TryGetDefaultReportOfType(int ReportTypeID, int CompanyID, int UserIDNo);
        #endregion

        #region EmergencyContact Report

        /// <summary>
        /// AMSExport is the only filter flag.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForEmergencyContact(int reportID, int companyID, string filterData, bool AMSExport, int ReportQueryID);
        #endregion

        #region MoveOut Report
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet MoveOutReportPrepopulate();

        /// <summary>
        /// groupBy is a string, and reportView is an int. Neither is checked by the contract.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMoveOutReport(int reportID, int companyID, string filterData, string groupBy,
                                                DateTime fromDate, DateTime toDate, bool showVacantOnly, int reportView, int ReportQueryID);
        #endregion

        #region Special Condition List
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet SpecialConditionListPrepopulate();

        /// <summary>
        /// active, effective and expiration are independent flags.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForSpecialConditionList(int reportID, int companyID, string filterData,
                                                        bool active, bool effective, bool expiration,
                                                        DateTime fromDate, DateTime toDate, int ReportQueryID);
        #endregion

        #region Deleted Payment List
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet DeletedPaymentListPrepopulate();

        /// <summary>
        /// The two Limit flags choose which date the range applies to. Both may be set.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDeletedPaymentList(int reportID, int companyID, string filterData,
                                                    bool LimitByDeleteDate, bool LimitByPaymentDate,
                                                    DateTime fromDate, DateTime toDate, int ReportQueryID);
        #endregion

        #region Stock Report
        /// <summary>
        /// NonServiceCertificateOptions is a plain int.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForStockReport(int reportID, int companyID, string filterData, 
                                            int NonServiceCertificateOptions, int ReportQueryID);

        /// <summary>
        /// This takes no filterData.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCountSharesReport(int reportID, int companyID, int ReportQueryID);
     

        #endregion

        #region Stock Mailing Labels Merge Report 
        /// <summary>
        /// includePledgees is the only option.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForStockMailingLabelsMergeReport(int reportID, int companyID, string filterData, 
                                                bool includePledgees, int ReportQueryID);
        #endregion

        #region Voting List Report
        /// <summary>
        /// The share bounds here come after votingTypeID, in the opposite order to
        /// GetProxyVotingBallotReportData. Keep argument order straight when copying calls between
        /// the two.
        /// </summary>
        [OperationContract]
        DataSet GetVotingListReportData(int reportID, int companyID, int votingTypeID,
                                        decimal minShareAmount, decimal maxShareAmount,
                                        bool isFilteredBetween, int sortOptionID,
                                        int reportQueryID);
        #endregion

        #region Proxy Voting Ballot Report
        /// <summary>
        /// minShareamount and maxShareAmount apply only when isFilteredBetween is set, judging by
        /// the paired flag. Both values are passed regardless.
        /// </summary>
        [OperationContract]
        DataSet GetProxyVotingBallotReportData(int reportID, int companyID, int ballotsForID,
                                                bool isFilteredBetween, decimal minShareamount, decimal maxShareAmount,
                                                bool isUpdateDateMailedChecked,
                                                int sortOptionID, string strStockClasses,bool isLimitByStockClass, int ReportQueryID);
        #endregion

        #region Print Stock Certificate Report
        /// <summary>
        /// This selects a single certificate by stockCertificateID.
        /// </summary>
        [OperationContract]
        DataSet GetPrintStockCertificateReportData(int reportID, int companyID, 
                                                    int stockCertificateID, int ReportQueryID);
        #endregion

        #region Refund List
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet RefundListPrePopulate(int companyID);

        /// <summary>
        /// This uses only the generic report arguments.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForRefundListReport(int reportID,
            int companyID,
            string filterData,
            int ReportQueryID);
        #endregion

        #region Customer Recurring Payment
        /// <summary>
        /// customerID narrows the report to a single customer.
        /// </summary>
        [OperationContract]
        DataSet GetCustomerRecurringPaymentReportData(int reportID,
            int companyID,
            string filterData,
            int customerID,
            int ReportQueryID);
        #endregion

        #region Post Transaction
        /// <summary>
        /// The option object carries the posting limits alongside filterData.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForPrePosting2(int reportID, int companyID, string filterData, int reportQueryID, PostTransactionLimitOption o);
        #endregion 

        #region Posting Totals Report
        /// <summary>
        /// All limits travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForPostingTotals(int reportID, int companyID, int reportQueryID, PostingTotalsLimitOption o);
        #endregion 

        #region DepositRefundReport
        /// <summary>
        /// All limits travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDepositRefund(int reportID, int companyID, int reportQueryID, ProcessDepositLimitOption o);
        #endregion 

        #region DepositInterestPosting
        /// <summary>
        /// All limits travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDepositInterest(int reportID, int companyID, int reportQueryID, PostDepositTransactionLimitOption o);
        #endregion 

        #region Deposit Transaction Histories
        /// <summary>
        /// customerID, locationID and depositMasterID are all required ints.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDepositHistory(int reportID, int companyID, int reportQueryID, int customerID, int locationID, int depositMasterID);
        #endregion 

        #region General Ledger
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForGeneralLedger(GeneralLedgerReportLimitOption o);
        #endregion 

        #region Delinquency Register
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet DelinqRegisterPrepopulate(int companyID);
        #endregion 

        #region Rebate List
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet RebateListReportPrepopulate();
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForRebateListReport(RebateReportLimitOption o);
        #endregion 

        #region General Ledger Detail
        /// <summary>
        /// GLCodes is a string whose format is defined by the implementation.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForEnhancedARReport(int reportID, int companyID, string filterData, DateTime FromDate, DateTime ToDate, string GLCodes, 
            int ReportQueryID
            );
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet PrePopulateEnhancedGLReportCombos(int companyID);
        #endregion 

        #region LocationServices Report
        /// <summary>
        /// filterData is passed alongside the option object rather than inside it.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForLocationServicesReport(string filterData, LocationServicesLimitOption o);
        #endregion 

        #region MissingMeter Report
        /// <summary>
        /// This has the same shape as GetReportDataForLocationServicesReport.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMissingMeterReport(string filterData, MissingMeterLimitOption o);
        #endregion 

        #region Enhanced Aged Receivables
        /// <summary>
        /// agingPeriodsXML replaces the single agingPeriod int used by GetAgedReceivableReportData.
        /// The two operations are not interchangeable.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForEnhancedAgedReceivables(int reportID, int companyID, string filterData, DateTime beginningDate
   , DateTime asOfDate
   , bool includeTax
   , bool includePositive,
   bool includeNegative
   , bool includeZero
   , int agingdatebase
   , string agingPeriodsXML
   , int ReportQueryID
			);
        #endregion 

        #region Customer Payment History
        /// <summary>
        /// cutoffTime is a full DateTime separate from the date range. It is transmitted with its
        /// DateTimeKind, so time-zone handling depends on how the caller builds it.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCustomerPaymentHistoryReport(int reportID, int companyID, string filterData, int reportQueryID, DateTime fromDate, DateTime toDate, DateTime cutoffTime);
        #endregion 

        #region Payment Reconciliation Report
        /// <summary>
        /// This has the same parameter shape as GetReportDataForCustomerPaymentHistoryReport, so a
        /// call to one can be mistakenly redirected to the other without a compile error.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForPaymentReconciliationReport(int reportID, int companyID, string filterData, int reportQueryID, DateTime fromDate, DateTime toDate, DateTime cutoffTime);
        #endregion 

        #region Inventory List Report
        /// <summary>
        /// This uses only the generic report arguments.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForInventoryList(int reportID, int companyID, string filterData, int reportQueryID);
        #endregion 

        #region Current Customer
        /// <summary>
        /// rentalsOnly is the only option.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCurrentCustomerReport(int reportID, int companyID, string filterData, bool rentalsOnly, int ReportQueryID);
        #endregion 

        #region Inventory List
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet InventoryListPrepopulate(int companyID);
        #endregion 

        #region MiscDetail  
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet MiscDetailReportPrepopulate(int companyID);
        #endregion 

        #region OperationsSummary

        /// <summary>
        /// This returns a typed collection rather than a DataSet. CommodityItem must remain
        /// serializable.
        /// </summary>
        [OperationContract]
        ModelCollection<CommodityItem> GetAdditionalUsageInfo();

        /// <summary>
        /// All filtering for this report comes from the options object rather than positional
        /// arguments.
        /// </summary>
        [OperationContract]
        DataSet GetOperationsSummaryReportData(OperationsSummaryReportLimitOption options);
        /// <summary>
        /// These entries supply the sort choices for GetOperationsSummaryReportData.
        /// </summary>
        [OperationContract]
        ModelCollection<NORDABEXConstantEntry> GetOperationsSummarySortOptions();
        #endregion 

        #region Adjusted Prior Reads
        /// <summary>
        /// The whole options DataSet and ReportList are serialized into the request. Large option
        /// sets therefore enlarge every call, and the ReportList type must stay serializable.
        /// </summary>
        [OperationContract]
        DataSet GetAdjustedPriorReadsReportData(DataSet options, ReportList report, DateTime fromDate, DateTime toDate);
        #endregion 

        #region TaxReport
        /// <summary>
        /// This takes companyID.
        /// </summary>
        [OperationContract]
        DataSet TaxReportPrePopulate(int companyID);
        /// <summary>
        /// chargedTaxes and collectedTaxes are independent flags.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForTaxReport(int reportID, int companyID, string filterData, bool chargedTaxes, bool collectedTaxes, int ReportQueryID);
        #endregion 

        #region Amortization Report
        /// <summary>
        /// The three include flags are independent.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForAmortizationReport(int reportID
            , int companyID
            , string filterData
            , DateTime fromDate
            , DateTime toDate
            , bool includeZeroBalance
            , bool includeBillableContract
            , bool includePendingContract
            , int ReportQueryID);
        #endregion 

        #region Meter Exceptions
        /// <summary>
        /// The two flags are independent.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForMeterExceptions(int reportID, int companyID, string filterData, bool includeBilledExceptions, bool forHighUsageNotifications, int ReportQueryID);
        #endregion 

        #region List Reports
        /// <summary>
        /// reportType is an enum. A value not defined in ReportTypeEnum fails serialization before
        /// reaching the service.
        /// </summary>
        [OperationContract]
        ModelCollection<ReportList> ListReports(ReportTypeEnum reportType, int companyID);
        /// <summary>
        /// This takes no arguments and is not filtered by company.
        /// </summary>
        [OperationContract]
        ModelCollection<ReportList> ListAllReports();
        #endregion 

        #region Backdated Transactions
        /// <summary>
        /// This operation takes no reportID or companyID. Those must be carried by reportQueryId or
        /// limitOptionsXml.
        /// </summary>
        [OperationContract]
        DataSet GetBackdatedTransactionsReportData(int reportQueryId, string limitOptionsXml, DateTime fromDate, DateTime throughDate, int dateComparisonId, int excludeWhenDaysApartUnder, bool excludeTransFromSameMonthYear, int userAltered);
        /// <summary>
        /// This takes no arguments.
        /// </summary>
        [OperationContract]
        DataSet CYLAVELUserListPrepopulate();
        #endregion 

        #region Adjustments Report
        /// <summary>
        /// This returns a typed DTO rather than a DataSet. Changes to
        /// AdjustmentsReportPrePopulateDto alter the wire contract for every client.
        /// </summary>
        [OperationContract]
        AdjustmentsReportPrePopulateDto AdjustmentsReportPrePopulate(int companyId);
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForAdjustments(AdjustmentsReportLimitOption limitOption);
        #endregion 

        #region Deposit Transfer Report
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDepositTransfer(DepositTransferReportLimitOption  limitOption);
        #endregion 

        #region Communications Preferences
        /// <summary>
        /// This is fully qualified, presumably to avoid a clash with another type of the same name
        /// among the imported namespaces.
        /// </summary>
        [OperationContract]
        NORDABEX.UMS.Shared.Models.Reports.CommunicationPreferencesReportPrepopulate GetCommunicationPreferencesReportPrepopulate(int companyId, int userId);
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCommunicationPreferencesReport(CommunicationPreferencesReportLimitOption limitOption);
        #endregion 

        #region Audit History
        /// <summary>
        /// This takes no arguments and returns a typed model.
        /// </summary>
        [OperationContract]
        AuditHistoryReportPrepopulate GetAuditHistoryReportPrepopulate();
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForAuditHistory(AuditHistoryReportLimitOption limitOption);
        #endregion 
        #region Jira 4139
        /// <summary>
        /// This extends GetReportDocumentName with UserIDNo. It exists as a separate name because
        /// an added parameter on an existing operation would change its signature for all callers.
        /// </summary>
        [OperationContract]
        DataTable GetReportDocumentName2(int reportID, int companyID, int reportView, int UserIDNo);

        #endregion Jira 4139

        #region Collection Register Report
        /// <summary>
        /// The dates bound the register range.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForCollectionRegister(int reportID, int companyID, string filterData, DateTime fromDate, DateTime toDate, int ReportQueryID);
        #endregion 

        #region Payment Arrangements Report
        /// <summary>
        /// This is keyed by company and user.
        /// </summary>
        [OperationContract]
        PaymentArrangementsReportPrepopulate GetPaymentArrangementsReportPrepopulate(int companyId, int userId);
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForPaymentArrangementsReport(PaymentArrangementsReportLimitOption limitOption);
        #endregion 

        #region Hydrant Testing Report
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDeviceTestingSchedule(DeviceTestingScheduleLimitOptions o);
        /// <summary>
        /// All arguments travel in the option object.
        /// </summary>
        [OperationContract]
        DataSet GetReportDataForDeviceTestingResults(DeviceTestingHistoryLimitOptions o);
        /// <summary>
        /// This is keyed by company and user.
        /// </summary>
        [OperationContract]
        DeviceTestingScheduleReportPrepopulate DeviceTestingSchedulePrepopulate(int companyId, int userId);
        /// <summary>
        /// This is keyed by company and user.
        /// </summary>
        [OperationContract]
        DeviceTestingHistoryReportPrepopulate DeviceTestingHistoryPrepopulate(int companyId, int userId);
        #endregion 
    }

}
