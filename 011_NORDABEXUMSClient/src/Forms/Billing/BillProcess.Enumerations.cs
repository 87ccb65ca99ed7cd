using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Shared.Models.Transactions;

namespace NORDABEX.UMS.Client.Forms.Billing
{
    public partial class BillProcess
    {
        #region Enumerations

        /// <summary>
        /// The billing tab's action combo values, as the bill process form switches on them. The steps
        /// and reports take the bill process action numbers (1 to 4, then the report actions).
        /// </summary>
        private enum Nordabex_BillProcess_Action
        {
            CALCULATE = (int)ControlEnumerations.BillProcessAction.Calculate,
            PURGE = (int)ControlEnumerations.BillProcessAction.ReviewCalculations,
            POST = (int)ControlEnumerations.BillProcessAction.Post,
            PRINT_EMAIL = (int)ControlEnumerations.BillProcessAction.PostAndCreateStatement,
            READ_BILLING = (int)ControlEnumerations.BillProcessAction.BillEditListReport,
            PREV_CHARGE = (int)NORDABEX.UMS.Shared.Models.Common.Limits.BillingProcessAction.ChargeEditListReport,
            EARLY_TERM = (int)NORDABEX.UMS.Shared.Models.Common.Limits.BillingProcessAction.EditListReport2,
            RETAIN_EDIT = (int)NORDABEX.UMS.Shared.Models.Common.Limits.BillingProcessAction.ExceptionsReport
        }

        /// <summary>
        /// The actions the bill process form validates against, as the statement process form
        /// checks them: the two statement runs that take a due date after the statement date, the
        /// one that takes a due date on or after it, and the e-mail statement run.
        /// </summary>
        private enum BillActionEnum
        {
            PostingOnly = (int)Enumerations.ProcessAction.Print,
            PostingAndPrinting = (int)Enumerations.ProcessAction.AutoPreview,
            PostingReconnect = (int)Enumerations.ProcessAction.OSGPrint,
            Email = (int)Enumerations.StatementProcessAction.SendStatements
        }

        /// <summary>
        /// The billing tab's actions the process completion and date pickers test for.
        /// </summary>
        private enum ComboBoxSelection
        {
            BillPost = (int)ControlEnumerations.BillProcessAction.Post,
            BillPostCreate = (int)ControlEnumerations.BillProcessAction.PostAndCreateStatement,
            // The statement tab's export actions (bill to file, bill to the external interface).
            Export = (int)Enumerations.StatementProcessAction.ExportBillToFile,
            ExportEI = (int)Enumerations.StatementProcessAction.ExportBillToXML
        }

        /// <summary>
        /// The statement actions whose report data is asked for as adjusted statements.
        /// </summary>
        private enum StatementAction
        {
            REPRINT_ADJUSTED_STATEMENTS = (int)Enumerations.StatementProcessAction.PrintAdjustedStatement,
            REPRINT_ADJUSTED_DUPLICATE_STATEMENTS = (int)Enumerations.StatementProcessAction.PreviewAdjustedStatement
        }

        /// <summary>
        /// The screen IDs the bill process form takes for its two tabs' limit options.
        /// </summary>
        private enum ScreenName
        {
            BillProcess = (int)UMSActivity.BillProcess,
            EnquiryStatementGeneration = (int)UMSActivity.STATEMENT_PROCESS
        }

        /// <summary>
        /// The limit selection that takes a picked list of accounts.
        /// </summary>
        private enum Nordabex_SelectionType
        {
            List = (int)ControlEnumerations.LimitOptions.PickList
        }

        /// <summary>
        /// The transaction types a bill posting selects: billed charges, interest, tax and the water
        /// fee tax.
        /// </summary>
        private enum TranTypes
        {
            Bill = (int)TransactionType.Rate,
            Interest = (int)TransactionType.Delinquency,
            Tax = (int)TransactionType.Tax,
            WaterFeeTax = 56
        }

        /// <summary>
        /// The validation messages of the bill process form, by their message numbers.
        /// </summary>
        private enum CommonUtilsExceptions
        {
            DataRangeNotValid = (int)Enumerations.ClientExceptionName.MSG_DATE_NOT_IN_POSTING_RANGE,
            RateDateGTPostDate = (int)Enumerations.ClientExceptionName.MSG_MINADVANCETRANSACTION_NOT_LESS_THAN_TRANSACTION_DATE,
            ReadEndDateDateGTPostDate = (int)Enumerations.ClientExceptionName.MSG_READENDDATE_CANNOT_LESSTHAN_TRANSACTIONDATE,
            DueDateLteTransactionDate = (int)Enumerations.ClientExceptionName.MSG_STATEMENTDUEDATE_CANNOT_LESSTHAN_EQUAL_TO_TRANSACTIONDATE,
            ToDateMustBeAfterFromDate = (int)Enumerations.ClientExceptionName.ToDateLtFromDate,
            StatementDateLteDueDate = (int)Enumerations.ClientExceptionName.DueDtLtStmtDt,
            ClickRefreshSeeTotal = (int)Enumerations.ClientExceptionName.MSG_SEARCH_REFRESH
        }

        /// <summary>
        /// The statement tab's per-action control states.
        /// </summary>
        private enum Nordabex_Figaro_Statement_Details
        {
            SET_AS_BILLED = 1,
            PRINT_BILL = 2,
            PRINT_PERIOD = 3,
            PRINT_WRITE_OFF = 4,
            UNDO_PRINT = 5,
            UNDO_PRINT_ALL = 6,
            PRINT_CUSTOMER_BILL_INFORMATION = 7,
            PRINT_CUSTOMER_BILL_SECOND_USE = 8,
            PRINT_CUSTOMER_BILL_FULL = 9,
            PRINT_CUSTOMER_BILL_SUMMARY = 10,
            REVIEW_READING = 11
        }

        /// <summary>
        /// The statement document jobs the statement tab's action combo offers, by the statement
        /// process actions the statement process form switches on for the same controls.
        /// </summary>
        private static class jbDocumentAction
        {
            public enum JobActionCodes
            {
                StatementsPreview = (int)Enumerations.StatementProcessAction.CreateStatements,
                IndividualStatementPreview = (int)Enumerations.StatementProcessAction.CreateMiscStatements,
                StatementsList = (int)Enumerations.StatementProcessAction.PrintStatementEditList,
                StatementSummaryList = (int)Enumerations.StatementProcessAction.CreatePrintStatementEditList,
                StandardBillingStatements = (int)Enumerations.StatementProcessAction.PrintStatements,
                StandardBillingStatementsWithCoupons = (int)Enumerations.StatementProcessAction.PrintAdjustedStatement,
                GuaranteedBillingStatements = (int)Enumerations.StatementProcessAction.SendStatements,
                MinimumBillingStatements = (int)Enumerations.StatementProcessAction.ExportStatement,
                MinimumBillingStatementsWithCoupons = (int)Enumerations.StatementProcessAction.PreviewStatements,
                MinimumPaymentCoupons = (int)Enumerations.StatementProcessAction.PreviewAdjustedStatement,
                Statements = (int)Enumerations.StatementProcessAction.ExportBillToFile,
                StatementsWithCoupons = (int)Enumerations.StatementProcessAction.ExportBillToXML,
                FinalStatements = (int)Enumerations.StatementProcessAction.PreviewBillToFile,
                FinalStatementCouponsWithoutTotals = (int)Enumerations.StatementProcessAction.CompareBToFAndBR,
                FinalStatementPrintOnly = (int)Enumerations.StatementProcessAction.PreviewZipCodeTotals,
                FinalStatementWithoutCoupons = (int)Enumerations.StatementProcessAction.ExportBillToAMS
            }
        }

        /// <summary>
        /// The billing actions after which the bill cycle period is written back.
        /// </summary>
        private static class Statements
        {
            public enum ButtonAction
            {
                ModifyBillCyclePeriod = (int)ControlEnumerations.BillProcessAction.Calculate,
                BillStatementmentsDueDateChanged = (int)ControlEnumerations.BillProcessAction.PostAndCreateStatement
            }
        }

        #endregion Enumerations
    }
}
