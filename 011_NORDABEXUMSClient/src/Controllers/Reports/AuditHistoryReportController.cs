/*
 * Runs the audit history report screen. Show builds the hosting form, makes a new controller the
 * view's data context, and calls Initialize. Initialize calls Refresh, which loads audit areas,
 * users and sort orders from the remote report service into a fresh view model; if that fails, an
 * error box appears and the form is never shown. When a report runs, the base class calls
 * GetReportDataCore and GetReportParametersCore. These turn the view model's dates, sort order and
 * selected filters into a limit-options query and a list of named report parameters. Four commands
 * select or clear all area or user filters at once.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Views.Reports;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.CodeFilters;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using System.Windows.Input;
using System.Collections.ObjectModel;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.Presentation;


namespace NORDABEX.UMS.Client.Controllers.Reports
{
	public class AuditHistoryReportController : UmsProcessReportController<AuditHistoryReportViewModel, IProcessBase>
	{
		/// <summary>
		/// Static, so it is resolved once for the type and shared by Show for the form, the view
		/// title and the error box caption.
		/// </summary>
		private static string _title = Globalization.GetString("AuditHistoryReport");

		private DelegateCommand _selectAllAreaFilterCommand;
		private DelegateCommand _deselectAllAreaFilterCommand;
		private DelegateCommand _selectAllUserFilterCommand;
		private DelegateCommand _deselectAllUserFilterCommand;

		/// <summary>
		/// Private, so instances come only from Show, which passes a view and services tied to the
		/// main window.
		/// </summary>
		private AuditHistoryReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
			: base(uView, uMsgSvc, uErrSvc)
		{
			_selectAllAreaFilterCommand = new DelegateCommand(DoSelectAllAreaFilterCommand);
			_deselectAllAreaFilterCommand = new DelegateCommand(DoDeselectAllAreaFilterCommand);
			_selectAllUserFilterCommand = new DelegateCommand(DoSelectAllUserFilterCommand);
			_deselectAllUserFilterCommand = new DelegateCommand(DoDeselectAllUserFilterCommand);
		}

		public ICommand SelectAllAreaFilterCommand
		{
			get { return _selectAllAreaFilterCommand; }
		}

		public ICommand DeselectAllAreaFilterCommand
		{
			get { return _deselectAllAreaFilterCommand; }
		}

		public ICommand SelectAllUserFilterCommand
		{
			get { return _selectAllUserFilterCommand; }
		}

		public ICommand DeselectAllUserFilterCommand
		{
			get { return _deselectAllUserFilterCommand; }
		}

		public override ReportTypeEnum ReportType { get { return ReportTypeEnum.AUDIT_HISTORY; } }

		/// <summary>
		/// Initializing is just a full reload, and a false result makes Show abort.
		/// </summary>
		public override bool Initialize() { return Refresh(); }

		public override bool Refresh()
		{
			return TryExecute(() =>
			{
				var preData = RemoteObjects.Invoke<IReport, AuditHistoryReportPrepopulate>(r => r.GetAuditHistoryReportPrepopulate());
				// Null prepopulate data, or a null or empty area list, makes Refresh return false
				// before ViewModel is replaced.
				if (preData?.AuditAreas?.Any() != true)
					return false;

				var viewModel = new AuditHistoryReportViewModel
				{
					SortOrders = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("AUDIT_HISTORY_REPORT_SORT")) ?? new ObservableCollection<NORDABEXConstantEntry>(),
					AuditAreaFilters = preData.AuditAreas
						.Select(a => new SelectableViewModel<AuditHistoryAreaFilter>(new AuditHistoryAreaFilter()
						{ AuditArea = a.AuditArea, AuditAreaID = a.AuditAreaID }, a.AuditArea))
						.ToDeepObservableCollection() ?? new DeepObservableCollection<SelectableViewModel<AuditHistoryAreaFilter>>(),
					UserFilters = preData.Users
						.Where(a => a.UserType.UserTypeID != 3)
						.Select(a => new SelectableViewModel<User>(a, "")).ToDeepObservableCollection() ?? new DeepObservableCollection<SelectableViewModel<User>>(),
					IncludeWebUsers = false,
					ToDate = DateTime.Today,
					FromDate = DateTime.Today.AddMonths(-1)
				};
				// The first sort order becomes the default, and an empty list leaves
				// SelectedSortOrder null.
				viewModel.SelectedSortOrder = viewModel.SortOrders.FirstOrDefault();
				ViewModel = viewModel;
				ValidationEnabled = false;
				return true;
			});
		}

		public static void Show()
		{
			var form = new ReportHost(new AuditHistoryReportView(), "AuditHistoryReport", _title, 585, 550, FormBorderStyle.Sizable);

			var controller = new AuditHistoryReportController(form.View,
				new UmsMessageService(AccessManager.CUSIMDI),
				new UmsErrorService(AccessManager.CUSIMDI as Form));

			// The view binds to this controller, so its commands and ViewModel must be reached
			// through the data context.
			form.View.DataContext = controller;
			form.View.Presenter.Text = _title;

			if (!controller.Initialize())
			{
				System.Windows.Forms.MessageBox.Show(AccessManager.CUSIMDI, Globalization.GetMessage("ERR_GENERAL"), _title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Reached only after a successful load, so a failed load never opens an empty report
			// form.
			AccessManager.CUSIMDI.ShowForm(form);
		}

		protected override ReportView GetReportView(ReportAction action)
		{
			return ReportView.AuditHistoryReport;
		}

		protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
		{
			try
			{
				// Any exception, including one from building the limit options, is shown to the
				// user and yields an empty DataSet, so the caller gets no exception from here.
				var result = RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForAuditHistory(GetLimitOptions(action, report)));
				return result;
			}
			catch (FacadeException ex)
			{
				base.MessageService.ShowError(base.ErrorService.GetErrorMessage(ex));
				return new DataSet();
			}
			catch (Exception ex)
			{
				base.MessageService.ShowError(base.ErrorService.GetErrorMessage(ex));
				return new DataSet();
			}
		}

		private AuditHistoryReportLimitOption GetLimitOptions(ReportAction action, ReportList report)
		{
			var areaFilter = ViewModel.SelectedAuditAreaFilter.ToModelCollection();
			var userFilter = ViewModel.SelectedUserFilter.ToModelCollection();
			// Starts from the base class's limit options and overlays the fields specific to this
			// report.
			var limitOptions = base.BaseLimitOptions.GetLimitOptions<AuditHistoryReportLimitOption>();
			
			limitOptions.ReportTypeID = (int)ReportType;
			limitOptions.ReportQueryID = report.ReportQuery.ReportQueryID;
			limitOptions.SortOrder = ViewModel.SelectedSortOrder.CONST_VAL;
			limitOptions.ReportView = (Shared.Models.Admin.ReportViewEnum)GetReportView(action);

			limitOptions.FromDate = ViewModel.FromDate;
			// Widens ToDate to the last millisecond of its day so the whole end date is included;
			// a ToDate of the 15th at any hour becomes the 15th at 23:59:59.999.
			limitOptions.ToDate = ViewModel.ToDate.Date.AddDays(1).AddMilliseconds(-1);
			limitOptions.IncludeWebUsers = ViewModel.IncludeWebUsers;
			limitOptions.AuditAreas = areaFilter;
			limitOptions.Users = userFilter;

			return limitOptions;
		}

		protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
		{
			// Unlike the query, prmToDate passes ToDate as it is. Selected area names and user IDs
			// are joined with " ,", so areas A, B and C read "A ,B ,C", and nothing selected gives
			// an empty string.
			return new List<ReportParameter>
			{
				new ReportParameter("prmFromDate", ViewModel.FromDate),
				new ReportParameter("prmToDate", ViewModel.ToDate),
				new ReportParameter("prmSortCriteria", ViewModel.SelectedSortOrder.CONST_NAME),
				new ReportParameter("prmAuditArea", String.Join(" ,", ViewModel.AuditAreaFilters.Where(x => x.IsSelected).Select(x => x.Item.AuditArea))),
				new ReportParameter("prmUserID", String.Join(" ,", ViewModel.UserFilters.Where(x => x.IsSelected).Select(x => x.Item.UserID))),
				new ReportParameter("prmIncludeWebUsers", ViewModel.IncludeWebUsers)
			};
		}

		private void DoSelectAllAreaFilterCommand()
		{
			// Only items whose state changes are touched, and a change notification named
			// AuditAreaFilters follows so bindings refresh.
			foreach (var foo in ViewModel.AuditAreaFilters.Where(d => !d.IsSelected))
			{
				foo.IsSelected = true;
			}

			OnPropertyChanged("AuditAreaFilters");
		}

		private void DoDeselectAllAreaFilterCommand()
		{
			// The reverse of select-all: only selected areas are cleared before the same
			// notification is raised.
			foreach (var foo in ViewModel.AuditAreaFilters.Where(d => d.IsSelected))
			{
				foo.IsSelected = false;
			}

			OnPropertyChanged("AuditAreaFilters");
		}
		private void DoSelectAllUserFilterCommand()
		{
			// Same pattern for users; only users of type ID 3 are absent, since Refresh filtered
			// them out.
			foreach (var foo in ViewModel.UserFilters.Where(d => !d.IsSelected))
			{
				foo.IsSelected = true;
			}

			OnPropertyChanged("UserFilters");
		}

		private void DoDeselectAllUserFilterCommand()
		{
			// Clears every selected user, which leaves prmUserID empty on the next run.
			foreach (var foo in ViewModel.UserFilters.Where(d => d.IsSelected))
			{
				foo.IsSelected = false;
			}

			OnPropertyChanged("UserFilters");
		}
	}
}
