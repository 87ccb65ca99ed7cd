using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using static NORDABEX.UMS.FWK.UI.AccessManager;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Deposits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Controllers.Reports
{
	public class DepositTransferHistoryReportController :
		UMS.Client.Common.Controllers.UmsProcessReportController<DepositTransferHistoryReportViewModel, IProcessBase>
	{
		#region Private Member Variables

		private ObservableCollection<NORDABEXConstantEntry> _sortOrders;
		private ObservableCollection<NORDABEXConstantEntry> _reportView;
		private DelegateCommand _selectAllCommand;
		private DelegateCommand _deselectAllCommand;

		#endregion

		#region Constructors

		private DepositTransferHistoryReportController(IUmsView uView,
			IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
			: base(uView, uMsgSvc, uErrSvc)
		{
			_selectAllCommand = new DelegateCommand(DoSelectAllCommand);
			_deselectAllCommand = new DelegateCommand(DoDeselectAllCommand);
		}

		#endregion

		#region Properties

		public override ReportTypeEnum ReportType
		{
			get { return ReportTypeEnum.DepositTransferHistory; }
		}

		public ICommand SelectAllCommand => _selectAllCommand;

		public ICommand DeselectAllCommand => _deselectAllCommand;

		public List<SelectableDepositCodesViewModel> DepositCodesToInclude { get; private set; }

		public List<SelectableDepositTypesViewModel> DepositTypesToInclude { get; private set; }

		#endregion


		#region Methods

		public override bool Initialize()
		{
			// Initialize fails without showing the form's title or binding if Refresh fails,
			// because both happen after it inside CustomValidationAttribute.
			return TryExecute(() =>
			{
				return CustomValidationAttribute();
			});
		}

		public override bool Refresh()
		{
			return TryExecute(() =>
			{
				DepositTransferHistoryReportViewModel defaultViewModel = new DepositTransferHistoryReportViewModel();
				// load the sort and report views for combo boxes
				SortOrders = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(
					c => c.ListConstants("DEPOSIT_TRANSFER_REPORT_SORT")
				);
				ReportView = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(
					c => c.ListConstants("DepositTransferReportView")
				);
				// load deposit codes to include within this report
				LoadDepositCodes();
				// load deposit types to include within this report
				LoadDepositTypes();
				// set the defaults for the combo boxes
				defaultViewModel.SelectedSortOrder = SortOrders.FirstOrDefault();
				// Only the first entry of each constant list becomes the default. If a list is
				// empty the selection stays null, and building options or parameters later throws.
				defaultViewModel.ReportView = ReportView.FirstOrDefault();
				// set the view model
				ViewModel = defaultViewModel;
				return true;
			});
		}

		public static void Show()
		{
			// since this is a static function, all core functions normally found in a controller do not exist
			// so we need to create the dialogs and objects necessary to execute this correctly
			DepositTransferHistoryReportHost host = new DepositTransferHistoryReportHost();
			// The error service receives a null host, unlike the message service, which receives
			// the form.
			var control = new DepositTransferHistoryReportController(host.View, new UmsMessageService(host), new UmsErrorService(null));

			// init the view model and the view
			control.ViewModel = new DepositTransferHistoryReportViewModel();
			host.View.DataContext = control;

			// run the child initialization routines within the controller that are designed to be executed
			// after the controller and view components have finished being created
			control.Initialize();

			// show the report host form since we have all the core options/needs for this report
			CUSIMDI.ShowForm(host);
		}

		private void LoadDepositCodes()
		{
			// get all deposit codes within this company
			ModelCollection<DepositCode> depCodes =
				RemoteObjects.Invoke<ICompany, ModelCollection<DepositCode>>(c => c.ListDepositsByCompany(AccessManager.CompanyID));
			// attempt to create new lists since the original lists will be bound to the controls
			this.DepositCodesToInclude = depCodes.Select(d => new SelectableDepositCodesViewModel(d)).ToList();
		}

		/// <summary>
		/// Deposit types are not company-scoped, unlike deposit codes. Select all and deselect all
		/// act only on codes.
		/// </summary>
		private void LoadDepositTypes()
		{
			ModelCollection<DepositCategory> depTypes =
				RemoteObjects.Invoke<ICompanyUtils, ModelCollection<DepositCategory>>(c => c.ListDepositCategories());
			this.DepositTypesToInclude = depTypes.Select(dt => new SelectableDepositTypesViewModel(dt)).ToList();
		}

		protected override ReportView GetReportView(ReportAction action)
		{
			// Uses the same view constant as the limit options, so the chosen layout matches the
			// data query.
			return (ReportView)Convert.ToInt32(ViewModel.ReportView.CONST_VAL);
		}

		protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
		{
			return RemoteObjects.Invoke<IReport, DataSet>(r =>
				r.GetReportDataForDepositTransfer(GetLimitOptions(report))
			);
		}

		/// <summary>
		/// Only checked codes and types are sent. When none are checked, the server gets empty
		/// collections, not null.
		/// </summary>
		private DepositTransferReportLimitOption GetLimitOptions(ReportList report)
		{
			// Get selected deposit codes
			ModelCollection<DepositCode> selectedDepositCodes =
				 DepositCodesToInclude.Where(d => d.IsSelected).Select(d => d.Model).ToModelCollection();

			// Get selected deposit types
			ModelCollection<DepositCategory> selectedDepositTypes =
				 DepositTypesToInclude.Where(d => d.IsSelected).Select(dt => dt.Model).ToModelCollection();

			// inherit from the base report option items first
			DepositTransferReportLimitOption options =
				BaseLimitOptions.GetLimitOptions<DepositTransferReportLimitOption>();
			// set the new options
			options.ReportTypeID = (int)ReportType;
			// Assumes ReportQuery is set on the report passed in, because a null ReportQuery
			// throws here instead of sending options.
			options.ReportQueryID = report.ReportQuery.ReportQueryID;
			// The server gets the constant's value while the report parameter shows its name. Both
			// come from the same selected entry, so the sort that is applied and the sort that is
			// printed cannot differ.
			options.SortOrder = ViewModel.SelectedSortOrder.CONST_VAL;
			// CONST_VAL is stored as text and must convert to an int, or Convert.ToInt32 throws.
			// GetReportView converts the same constant, so the data options and the view it is
			// rendered in stay in step.
			options.ReportView = (ReportViewEnum)Convert.ToInt32(ViewModel.ReportView.CONST_VAL);
			options.FromDate = ViewModel.FromDate;
			options.ToDate = ViewModel.ToDate;
			options.DepositCodes = selectedDepositCodes;
			options.DepositTypes = selectedDepositTypes;
			// return the options
			return options;
		}

		protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
		{
			// return the parameters for this report
			return new[]
			{
				new ReportParameter("prmFromDate", ViewModel.FromDate),
				new ReportParameter("prmToDate", ViewModel.ToDate),
				new ReportParameter("prmSortCriteria", ViewModel.SelectedSortOrder.CONST_NAME)
			};
		}
		#endregion
		#region Public Properties

		public ObservableCollection<NORDABEXConstantEntry> SortOrders
		{
			get { return _sortOrders; }
			private set
			{
				// A reference check skips the notification when the same collection instance is
				// set again.
				if (_sortOrders != value)
				{
					_sortOrders = value;
					OnPropertyChanged(nameof(SortOrders));
				}
			}
		}

		public ObservableCollection<NORDABEXConstantEntry> ReportView
		{
			get { return _reportView; }
			private set
			{
				if (_reportView != value)
				{
					_reportView = value;
					OnPropertyChanged(nameof(ReportView));
				}
			}
		}

		private void DoSelectAllCommand()
		{
			// Only unselected items are touched, so change notifications fire only for items whose
			// state really flips.
			foreach (SelectableDepositCodesViewModel deposit in DepositCodesToInclude
								 .Where(d => !d.IsSelected))
			{
				deposit.IsSelected = true;
			}

			// Only the selection flags change and the list keeps the same instance, so the setter
			// never runs. Raising the notification by hand makes bound controls read the list
			// again.
			OnPropertyChanged(nameof(DepositCodesToInclude));
		}

		private void DoDeselectAllCommand()
		{
			foreach (SelectableDepositCodesViewModel deposit in DepositCodesToInclude
								 .Where(d => d.IsSelected))
			{
				deposit.IsSelected = false;
			}

			OnPropertyChanged(nameof(DepositCodesToInclude));
		}

        #endregion
        #region Report Custom Validation Methods
		private bool CustomValidationAttribute()
		{
			// Refresh replaces ViewModel with a new default instance. The view's DataContext is
			// set only after that, so the bindings see the loaded combo lists and deposit lists.
			if (!(Refresh()))
				return false;

			base.View.DataContext = this;
			base.View.Presenter.Text = "Deposit Transfer History";

			return true;
		}

        #endregion
    }
}
