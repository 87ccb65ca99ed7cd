/*
 * Exposes the financial report menu as a fixed set of command objects that the composition
 * container can pick up through the IUmsCommandManager export. Most entries are
 * ReportFormMenuDelegateCommand instances built entirely from a ReportTypeEnum and UMSActivity
 * pair, so they need no further wiring here. Three AdvancedMenuDelegateCommand entries carry no
 * behavior of their own. The constructor attaches Execute handlers to them that call the static
 * Show of a report controller, and it attaches a license check to the credit review export
 * command. Each command lives in a readonly field and is handed out unchanged through an ICommand
 * property tagged with its MenuItemEntryType.
 */
namespace NORDABEX.UMS.Client.Commands.Managers
{
    #region Using Directives

    using System;
    using System.ComponentModel.Composition;
    using System.Windows.Input;
    using NORDABEX.UMS.Client.Common.Commands;
    using NORDABEX.UMS.Client.Common.Controllers;
    using NORDABEX.UMS.Client.Common.Controllers.Reports;
    using NORDABEX.UMS.Client.Controllers.Transactions;
    using NORDABEX.UMS.Client.Forms.Reports;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.SDK.Common;
    using NORDABEX.UMS.Shared.Models.Reports;
    using NORDABEX.UMS.Shared.Models.UI;
    using NORDABEX.UMS.Client.Controllers.Reports;
    using NORDABEX.UMS.Client.Forms.ExternalInterfaces;
    #endregion

    /// <summary>
    /// The MEF Export attribute publishes this class under the IUmsCommandManager contract, so the
    /// composition container creates the instance, and it does so through the parameterless
    /// constructor below.
    /// </summary>
    [Export(typeof(IUmsCommandManager))]
    public class FinancialReportCommandManager : CommandManagerBase
    {
             #region Commands

        /// <summary>
        /// Report commands are fully defined by the type argument, the ReportTypeEnum value and the
        /// UMSActivity value passed here, and this class attaches no handlers to them. Adding a
        /// report means adding a field like this plus a tagged property in the Properties region.
        /// </summary>
        private readonly ReportFormMenuDelegateCommand<AccountsReceivableSummary> _AccountReceivableSummaryCommand =
                new ReportFormMenuDelegateCommand<AccountsReceivableSummary>(ReportTypeEnum.AccountsReceivableSummary, UMSActivity.Report_AccountsReceivableSummary);        
        private readonly ReportFormMenuDelegateCommand<AgedReceivables> _AgedReceivablesSummaryCommand =
                new ReportFormMenuDelegateCommand<AgedReceivables>(ReportTypeEnum.AgedReceivables, UMSActivity.Report_AgedReceivables);
        private readonly ReportFormMenuDelegateCommand<BatchTotals> _BatchTotalsCommand =
                new ReportFormMenuDelegateCommand<BatchTotals>(ReportTypeEnum.BatchTotals, UMSActivity.Report_PostingTotals);
        private readonly ReportFormMenuDelegateCommand<BadDebtWriteOffList> _BadDebtWriteOffListCommand =
                new ReportFormMenuDelegateCommand<BadDebtWriteOffList>(ReportTypeEnum.BadDebtWriteOffList, UMSActivity.Report_BadDebtWriteOffList);
        private readonly ReportFormMenuDelegateCommand<BudgetBillingReconciliation> _BudgetBillingReconciliationCommand = 
                new ReportFormMenuDelegateCommand<BudgetBillingReconciliation>(ReportTypeEnum.BudgetBillingPlanReconciliation,UMSActivity.Report_BudgetBillingReconciliation);
        private readonly ReportFormMenuDelegateCommand<OpenBalances> _OpenBalancesCommand =
                new ReportFormMenuDelegateCommand<OpenBalances>(ReportTypeEnum.OpenBalances, UMSActivity.Report_OpenBalanceReport);
        private readonly ReportFormMenuDelegateCommand<PostingTotals> _PostingTotalsCommand = 
                new ReportFormMenuDelegateCommand<PostingTotals>(ReportTypeEnum.PostingTotals, UMSActivity.Report_PostingTotals);
        private readonly ReportFormMenuDelegateCommand<PrePostingReport> _PrePostingFinancialsReviewCommand = 
                new ReportFormMenuDelegateCommand<PrePostingReport>(ReportTypeEnum.PreFinancialsReview, UMSActivity.Report_PreFinancialsReviewReport);
        private readonly ReportFormMenuDelegateCommand<TransactionList> _TransactionListCommand = 
                new ReportFormMenuDelegateCommand<TransactionList>(ReportTypeEnum.TransactionList, UMSActivity.Report_TransactionList);
        private readonly ReportFormMenuDelegateCommand<GeneralLedgerReport> _GeneralLedgerCommand =
            new ReportFormMenuDelegateCommand<GeneralLedgerReport>(ReportTypeEnum.GeneralLedger, UMSActivity.Report_GeneralLedgerReport);
        /// <summary>
        /// Unlike the report commands, this one takes only an activity value and no ReportTypeEnum.
        /// Whether it is valid also depends on the VerifyLicense handler attached in the
        /// constructor.
        /// </summary>
        private readonly StandardFormMenuDelegateCommand<CreditReviewAccountExport> _CreditReviewCommand =
            new StandardFormMenuDelegateCommand<CreditReviewAccountExport>(UMSActivity.EI_CreditReviewAccountExport);
        /// <summary>
        /// This command is built with only an activity value, so its Execute behavior comes solely
        /// from OperationsSummaryCommand_Execute, which the constructor subscribes.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _operationsSummaryCommand =
            new AdvancedMenuDelegateCommand(UMSActivity.Report_OperationsSummaryReport);
        private readonly ReportFormMenuDelegateCommand<WriteOffBalance> _WriteOffBalanceCommand =
            new ReportFormMenuDelegateCommand<WriteOffBalance>(ReportTypeEnum.WriteOffBalance, UMSActivity.Report_WriteOffBalanceReport);
        private readonly ReportFormMenuDelegateCommand<BalanceCashDrawer> _BalanceCashDrawerCommand =
            new ReportFormMenuDelegateCommand<BalanceCashDrawer>(ReportTypeEnum.BalanceCashDrawer, UMSActivity.Report_BalanceMyCashDrawer);
        private readonly ReportFormMenuDelegateCommand<LiensReleasedReport> _LienReleasedCommand =
            new ReportFormMenuDelegateCommand<LiensReleasedReport>(ReportTypeEnum.LiensReleasedReport, UMSActivity.Report_LiensReleased);
        private readonly ReportFormMenuDelegateCommand<UtilityBillingOverride> _UtilityBillingOverrideCommand =
            new ReportFormMenuDelegateCommand<UtilityBillingOverride>(ReportTypeEnum.UtilityBillingOverride, UMSActivity.Report_UtilityBillingOverride);
        private readonly ReportFormMenuDelegateCommand<EnhancedGLReport> _EnhancedGLCommand =
            new ReportFormMenuDelegateCommand<EnhancedGLReport>(ReportTypeEnum.EnhancedGLReport, UMSActivity.Report_EnhancedGLReport);
        private readonly ReportFormMenuDelegateCommand<MiscDetailReport> _MiscDetailReport =
            new ReportFormMenuDelegateCommand<MiscDetailReport>(ReportTypeEnum.MiscDetailReport,UMSActivity.Report_MiscDetailReport);
        private readonly ReportFormMenuDelegateCommand<TaxReport> _TaxReport =
            new ReportFormMenuDelegateCommand<TaxReport>(ReportTypeEnum.TaxReport, UMSActivity.Report_TaxReport);
        /// <summary>
        /// This follows the same pattern as _operationsSummaryCommand: its behavior comes from
        /// BackdatedTransactionsReport_Execute, which the constructor wires up.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _BackdatedTransactionsReport =
            new AdvancedMenuDelegateCommand(UMSActivity.Report_BackdatedTransactionVisualizer);
        private readonly ReportFormMenuDelegateCommand<Adjustments> _AdjustmentsReportCommand =
            new ReportFormMenuDelegateCommand<Adjustments>(ReportTypeEnum.AdjustmentsReport,UMSActivity.Report_Adjustments);
        /// <summary>
        /// This runs through PaymentArrangementsReport_Execute, which the constructor wires up
        /// alongside the other two advanced commands.
        /// </summary>
        private readonly AdvancedMenuDelegateCommand _PaymentArrangementsReport =
            new AdvancedMenuDelegateCommand(UMSActivity.Report_PaymentArrangements);

        #endregion Commands
        #region Properties

        /// <summary>
        /// Each property returns the same readonly field instance on every call, so the handlers
        /// attached in the constructor stay on the object the caller receives. The attribute value,
        /// not the property name, carries the menu entry type, and the two differ in places, for
        /// example CreditReviewCommand is tagged CreditReview.
        /// </summary>
        [MenuItemEntryType(MenuItemEntryType.AccountsReceivableSummary)]
        public ICommand AccountReceivableSummaryCommand
        {
            get { return _AccountReceivableSummaryCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.AgedReceivables)]
        public ICommand AgedReceivablesSummaryCommand
        {
            get { return _AgedReceivablesSummaryCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.BatchTotals)]
        public ICommand BatchTotalsCommand
        {
            get { return _BatchTotalsCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.BadDebtWriteOffList)]
        public ICommand BadDebtWriteOffListCommand
        {
            get { return _BadDebtWriteOffListCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.BudgetBillingReconciliation)]
        public ICommand BudgetBillingReconciliationCommand
        {
            get { return _BudgetBillingReconciliationCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.OpenBalances)]
        public ICommand OpenBalancesCommand
        {
            get { return _OpenBalancesCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PostingTotals)]
        public ICommand PostingTotalsCommand
        {
            get { return _PostingTotalsCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PrePostingReport)]
        public ICommand PrePostingFinancialsReviewCommand
        {
            get { return _PrePostingFinancialsReviewCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.TransactionList)]
        public ICommand TransactionListCommand
        {
            get { return _TransactionListCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.GenerealLedgerReport)]
        public ICommand GeneralLedgerCommand
        {
            get { return _GeneralLedgerCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.CreditReview)]
        public ICommand CreditReviewCommand
        {
            get { return _CreditReviewCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.OperationsSummaryReport)]
        public ICommand OperationsSummaryCommand
        {
            get { return _operationsSummaryCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.WriteOffBalance)]
        public ICommand WriteOffBalanceCommand
        {
            get { return _WriteOffBalanceCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.BalanceCashDrawer)]
        public ICommand BalanceCashDrawerCommand
        {
            get { return _BalanceCashDrawerCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.LienReleased)]
        public ICommand LienReleasedCommand
        {
            get { return _LienReleasedCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.UtilityBillingOverride)]
        public ICommand UtilityBillingOverrideCommand
        {
            get { return _UtilityBillingOverrideCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.EnhancedGLReport)]
        public ICommand EnhancedGLCommand
        {
            get { return _EnhancedGLCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.MiscDetailReport)]
        public ICommand MiscDetailCommand
        {
            // The backing field here is _MiscDetailReport, which lacks the Command suffix most
            // fields use. Keep the property and field in step when renaming either.
            get { return _MiscDetailReport; }
        }

        [MenuItemEntryType(MenuItemEntryType.TaxReport)]
        public ICommand TaxReportCommand
        {
            get { return _TaxReport; }
        }

        [MenuItemEntryType(MenuItemEntryType.BackdatedTransactionVisualizer)]
        public ICommand BackdatedTransactionsReportCommand
        {
            get { return _BackdatedTransactionsReport; }
        }

        [MenuItemEntryType(MenuItemEntryType.AdjustmentsReport)]
        public ICommand AdjustmentsReportCommand
        {
            get { return _AdjustmentsReportCommand; }
        }

        [MenuItemEntryType(MenuItemEntryType.PaymentArrangements)]
        public ICommand PaymentArrangementsReportCommand
        {
            get { return _PaymentArrangementsReport; }
        }

        #endregion Properties
        #region Constructors

        /// <summary>
        /// Initializes FinancialCommands
        /// </summary>
        public FinancialReportCommandManager()
        {            
            // Field initializers run before this constructor body, so every command field is
            // already constructed when these subscriptions are made. Handlers are attached once
            // per instance and never detached, so they live as long as this manager does.
            _CreditReviewCommand.VerifyLicense += CreditReview_VerifyLicense;
            _operationsSummaryCommand.Execute += OperationsSummaryCommand_Execute;
            _BackdatedTransactionsReport.Execute += BackdatedTransactionsReport_Execute;
            _PaymentArrangementsReport.Execute += PaymentArrangementsReport_Execute;
        }

        private void CreditReview_VerifyLicense(object sender, VerifyLicenseEventArgs e)
        {
            // This copies the manager's IsCreditReviewLicensed flag straight into the result and
            // overwrites any value already on e. A false flag marks the credit review command as
            // not valid.
            e.IsValid = e.Manager.IsCreditReviewLicensed;
        }

        private void OperationsSummaryCommand_Execute(object sender, EventArgs<object> e)
        {
            // The sender and event arguments are ignored. The controller's static Show is called
            // the same way every time the command fires.
            OperationsSummaryReportController.Show();
        }

        /// <summary>
        /// This is the expression-bodied twin of OperationsSummaryCommand_Execute: the arguments
        /// are ignored and the controller's static Show does all the work.
        /// </summary>
        private void BackdatedTransactionsReport_Execute(object sender, EventArgs<object> e) =>
                    BackdatedTransactionsReportController.Show();

        /// <summary>
        /// The arguments are ignored, and the work is delegated to the controller's static Show.
        /// </summary>
        private void PaymentArrangementsReport_Execute(object sender, EventArgs<object> e) =>
            PaymentArrangementsReportController.Show();
        #endregion Constructors
    }
}
