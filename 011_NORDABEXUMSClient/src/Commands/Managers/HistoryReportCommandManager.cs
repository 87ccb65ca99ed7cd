/*
 * Builds the Reports - History menu commands and exposes each as an ICommand property tagged with
 * a MenuItemEntryType, exported through MEF as an IUmsCommandManager. Most entries are
 * ReportFormMenuDelegateCommand instances keyed by a ReportTypeEnum value and a UMSActivity.
 * UsageGrouping and RateStudy use StandardFormMenuDelegateCommand, which takes only an activity.
 * The two AdvancedMenuDelegateCommand entries get their behaviour from event handlers attached in
 * the constructor: each opens a report controller, and the audit report also gets a CanExecute
 * handler that limits it to administrators. All fields are readonly, so each command is created
 * once per manager.
 */
using System.ComponentModel.Composition;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Controllers.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Models.UI;

namespace NORDABEX.UMS.Client.Commands.Managers
{
	/// <summary>
	/// This Class contains all the commands for the Reports - History menu
	/// </summary>
	[Export(typeof(IUmsCommandManager))]
	public class HistoryReportCommandManager : CommandManagerBase
	{
		#region Fields (v)

		/// <summary>
		/// The properties return these fields as ICommand, so callers see no concrete command type.
		/// </summary>
		private readonly ReportFormMenuDelegateCommand<AccountHistory> _AccountHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<AverageConsumption> _AverageUsageListCommand;
		private readonly ReportFormMenuDelegateCommand<AverageCharge> _AverageChargeListCommand;
		private readonly ReportFormMenuDelegateCommand<ConsumptionHistory> _ConsumptionHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<ContractBalanceReport> _ContractBalanceReportCommand;
		private readonly ReportFormMenuDelegateCommand<CustomerPaymentHistory> _CustomerPaymentHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<MeterReadingHistory> _MeterReadingHistoryCommand;
		/// <summary>
		/// A StandardFormMenuDelegateCommand, so no ReportTypeEnum value is supplied for it.
		/// </summary>
		private readonly StandardFormMenuDelegateCommand<UsageGrouping> _UsageGroupingCommand;
		private readonly ReportFormMenuDelegateCommand<WorkOrdersHistory> _ServiceOrderHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<MFIHistory> _MultipleFixedItemHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<MoveOutReport> _MoveOutReportCommand;
		/// <summary>
		/// Named without the underscore prefix; the CustomerChangeHistoryCommand property returns
		/// it.
		/// </summary>
		private readonly ReportFormMenuDelegateCommand<CustomerChangeHistory> customerChangeHistoryCommand;
		private readonly ReportFormMenuDelegateCommand<PaymentReconciliationReport> _PaymentReconciliationReportCommand;
		private readonly StandardFormMenuDelegateCommand<RateStudy> _RateStudyCommand;
		/// <summary>
		/// The two advanced commands take no generic argument; what they run comes only from
		/// handlers subscribed in the constructor.
		/// </summary>
		private readonly AdvancedMenuDelegateCommand _DepositTransferHistoryReport;
		private readonly AdvancedMenuDelegateCommand _AuditHistoryReport;

		#endregion Fields (v)

		#region Custom Commands (p)

		[MenuItemEntryType(MenuItemEntryType.AccountHistoryCommand)]
		public ICommand AccountHistoryCommand
		{
			get
			{
				return _AccountHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.AverageUsageListCommand)]
		public ICommand AverageUsageListCommand
		{
			get
			{
				return _AverageUsageListCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.AverageChargeListCommand)]
		public ICommand AverageChargeListCommand
		{
			get
			{
				return _AverageChargeListCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.ConsumptionHistoryCommand)]
		public ICommand ConsumptionHistoryCommand
		{
			get
			{
				return _ConsumptionHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.ContractBalanceReportCommand)]
		public ICommand ContractBalanceReportCommand
		{
			get
			{
				return _ContractBalanceReportCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.CustomerPaymentHistoryCommand)]
		public ICommand CustomerPaymentHistoryCommand
		{
			get
			{
				return _CustomerPaymentHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.MeterReadingHistoryCommand)]
		public ICommand MeterReadingHistoryCommand
		{
			get
			{
				return _MeterReadingHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.UsageGroupingCommand)]
		public ICommand UsageGroupingCommand
		{
			get
			{
				return _UsageGroupingCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.ServiceOrderHistoryCommand)]
		public ICommand ServiceOrderHistoryCommand
		{
			get
			{
				return _ServiceOrderHistoryCommand;
			}
		}

		/// <summary>
		/// Tagged with MenuItemEntryType.MFIHistory, the only entry type in this class whose name
		/// does not end in Command.
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.MFIHistory)]
		public ICommand MultipleFixedItemHistoryCommand
		{
			get
			{
				return _MultipleFixedItemHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.MoveOutReportCommand)]
		public ICommand MoveOutReportCommand
		{
			get
			{
				return _MoveOutReportCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.CustomerChangeHistoryCommand)]
		public ICommand CustomerChangeHistoryCommand
		{
			get
			{
				return customerChangeHistoryCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.PaymentReconciliationReportCommand)]
		public ICommand PaymentReconciliationReportCommand
		{
			get
			{
				return _PaymentReconciliationReportCommand;
			}
		}

		[MenuItemEntryType(MenuItemEntryType.RateStudyCommand)]
		public ICommand RateStudyCommand
		{
			get
			{
				return _RateStudyCommand;
			}
		}

		/// <summary>
		/// The backing field ends in Report while the property ends in Command; AuditHistoryReport
		/// below is the reverse.
		/// </summary>
		[MenuItemEntryType(MenuItemEntryType.DepositTransferHistoryCommand)]
		public ICommand DepositTransferHistoryCommand
		{
			get { return _DepositTransferHistoryReport; }
		}

		[MenuItemEntryType(MenuItemEntryType.AuditHistoryCommand)]
		public ICommand AuditHistoryReport
		{
			get { return _AuditHistoryReport; }
		}

		#endregion Custom Commands (p)

		#region Constructor (c)

		public HistoryReportCommandManager()
			: base()
		{
			// Each report command pairs a ReportTypeEnum value with a UMSActivity. Any two enum
			// values compile together, so keep a new pair aligned by hand; for example,
			// CustomerPaymentHistory uses ReportTypeEnum.CustomerPayment.
			_AccountHistoryCommand = new ReportFormMenuDelegateCommand<AccountHistory>(ReportTypeEnum.AccountHistory, UMSActivity.AccountHistoryActivity);
			_AverageUsageListCommand = new ReportFormMenuDelegateCommand<AverageConsumption>(ReportTypeEnum.AverageConsumption, UMSActivity.AverageConsumptionActivity);
			_AverageChargeListCommand = new ReportFormMenuDelegateCommand<AverageCharge>(ReportTypeEnum.AverageCharge, UMSActivity.AverageChargeActivity);
			_ConsumptionHistoryCommand = new ReportFormMenuDelegateCommand<ConsumptionHistory>(ReportTypeEnum.ConsumptionHistory, UMSActivity.ConsumptionHistoryActivity);
			// The activity for this report is PrintContractBalanceReportsActivity, not one named
			// after the report type.
			_ContractBalanceReportCommand = new ReportFormMenuDelegateCommand<ContractBalanceReport>(ReportTypeEnum.ContractBalanceReport, UMSActivity.PrintContractBalanceReportsActivity);
			_CustomerPaymentHistoryCommand = new ReportFormMenuDelegateCommand<CustomerPaymentHistory>(ReportTypeEnum.CustomerPayment, UMSActivity.CustomerPaymentHistoryActivity);
			_MeterReadingHistoryCommand = new ReportFormMenuDelegateCommand<MeterReadingHistory>(ReportTypeEnum.MeterReadingHistory, UMSActivity.MeterReadingHistoryActivity);
			_UsageGroupingCommand = new StandardFormMenuDelegateCommand<UsageGrouping>(UMSActivity.UsageGroupingActivity);
			// Service order history uses the WorkOrdersHistory type,
			// ReportTypeEnum.WorkOrdersHistory and PrintWorkOrdersHistoryActivity.
			_ServiceOrderHistoryCommand = new ReportFormMenuDelegateCommand<WorkOrdersHistory>(ReportTypeEnum.WorkOrdersHistory, UMSActivity.PrintWorkOrdersHistoryActivity);
			_MultipleFixedItemHistoryCommand = new ReportFormMenuDelegateCommand<MFIHistory>(ReportTypeEnum.MFIHistory, UMSActivity.MultipleFixedItemHistoryActivity);
			_MoveOutReportCommand = new ReportFormMenuDelegateCommand<MoveOutReport>(ReportTypeEnum.MoveOutReport, UMSActivity.MoveOutReportActivity);
			customerChangeHistoryCommand = new ReportFormMenuDelegateCommand<CustomerChangeHistory>(ReportTypeEnum.CustomerChangeHistoryReport, UMSActivity.CustomerChangeHistoryActivity);
			_PaymentReconciliationReportCommand = new ReportFormMenuDelegateCommand<PaymentReconciliationReport>(ReportTypeEnum.PaymentReconciliationReport, UMSActivity.PaymentReconciliationReportActivity);
			_RateStudyCommand = new StandardFormMenuDelegateCommand<RateStudy>(UMSActivity.RateStudyActivity);
			// Its action comes solely from the Execute handler subscribed next. No CanExecute
			// handler is attached, unlike the audit report.
			_DepositTransferHistoryReport = new AdvancedMenuDelegateCommand(UMSActivity.DepositTransferHistoryActivity);
			_DepositTransferHistoryReport.Execute += DepositTransferHistoryReport_Execute;
			// The audit command gets both handlers right after construction. CanExecute is
			// subscribed through a MenuDelegateCommand cast, and Execute is subscribed directly.
			_AuditHistoryReport = new AdvancedMenuDelegateCommand(UMSActivity.AuditHistoryActivity);
			((MenuDelegateCommand)_AuditHistoryReport).CanExecute += AuditHistoryReport_CanExecute;
			_AuditHistoryReport.Execute += AuditHistoryReport_Execute;
		}

		#endregion Constructor (c)

		/// <summary>
		/// Ignores sender and arguments; opening the report is left entirely to the static
		/// DepositTransferHistoryReportController.Show.
		/// </summary>
		void DepositTransferHistoryReport_Execute(object sender, EventArgs<object> e)
		{
			DepositTransferHistoryReportController.Show();
		}

		/// <summary>
		/// Ignores its arguments and delegates to the static AuditHistoryReportController.Show.
		/// </summary>
		private void AuditHistoryReport_Execute(object sender, EventArgs<object> e)
		{
			AuditHistoryReportController.Show();
		}

		/// <summary>
		/// Sets the result from AccessManager.IsAdmin each time the event is raised, so for a
		/// non-admin user the command reports that it cannot run.
		/// </summary>
		void AuditHistoryReport_CanExecute(object sender, CanExecuteEventArgs<object> e)
		{
			e.CanExecute = AccessManager.IsAdmin;
		}
	}
}
