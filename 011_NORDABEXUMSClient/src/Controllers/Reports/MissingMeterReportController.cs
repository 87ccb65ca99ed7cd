/*
 * Runs the missing meter report screen. Show builds the host form and controller, binds the view
 * to the controller and calls Initialize. Initialize goes through InitializeView to Refresh, which
 * loads the sort order and report view lists from the server and builds a new view model with the
 * first entry of each list preselected. When a report runs, GetReportDataCore, GetReportView and
 * GetReportParametersCore read the user's choices from ViewModel. GetLimitOptions merges those
 * choices into the base limit options. These reads depend on Refresh having set the selections,
 * because SelectedSortOrder and the report view are dereferenced without a check.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.ViewModels.Reports;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels;
#endregion

namespace NORDABEX.UMS.Client.Controllers.Reports
{
    /// <summary>
    /// Contain the logic of the Missing Meter Report
    /// </summary>
    public class MissingMeterReportController : UmsProcessReportController<MissingMeterReportViewModel, IProcessBase>
    {
        #region Private Variables

        /// <summary>
        /// Backing field for SortOrders. Refresh replaces it with a new server-loaded collection
        /// each time it runs.
        /// </summary>
        private ObservableCollection<NORDABEXConstantEntry> _sortOrders;

        private ObservableCollection<NORDABEXConstantEntry> _reportView;

        private DelegateCommand _selectAllCommand;
        private DelegateCommand _deselectAllCommand;

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for this controller class
        /// </summary>
        /// <param name="uView"></param>
        /// <param name="uMsgSvc"></param>
        /// <param name="uErrSvc"></param>
        private MissingMeterReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Missing Meter Report Type
        /// </summary>
        public override ReportTypeEnum ReportType => ReportTypeEnum.MissingMeterReport;

        /// <summary>
        /// A static readonly field is resolved once, when the type is first used, so it keeps the
        /// text of the language active at that moment.
        /// </summary>
        private static readonly string _title = Globalization.GetString("MissingMeter");

        public ICommand SelectAllCommand
        {
            get { return _selectAllCommand; }
        }

        public ICommand DeselectAllCommand
        {
            get { return _deselectAllCommand; }
        }
        #endregion

        #region NORDABEXController<MissingMeterReportViewModel, IProcessBase> Members
        /// <summary>
        /// Initialize
        /// </summary>
        /// <returns></returns>
        public override bool Initialize()
        {
            // InitializeView calls Refresh before binding, so the constant lists and view model
            // exist before the window caption is set.
            return TryExecute(() => InitializeView());
        }

        /// <summary>
        /// Refresh the UI
        /// </summary>
        /// <returns></returns>
        public override bool Refresh()
        {
            return TryExecute(() =>
            {
                // Each refresh builds a fresh view model, so earlier choices such as RentalsOnly
                // go back to their defaults.
                var viewModel = new MissingMeterReportViewModel();

                // Each call to Refresh makes one server round trip for each constant list, keyed
                // by the list name passed to ListConstants.
                SortOrders = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("MissingMeter_SORTORDER"));

                ReportViews = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("ReportView"));

                // If a list comes back empty, FirstOrDefault leaves the selection null, and
                // GetLimitOptions and GetReportParametersCore would then fail when they read
                // CONST_VAL or CONST_NAME.
                viewModel.SelectedSortOrder = SortOrders.FirstOrDefault();
                viewModel.SelectedReportView = ReportViews.FirstOrDefault();
               
                // default value for active service.  Set to none leave the same as the others.
                viewModel.ActiveService = ActiveServicesMissingMeterOption.NONE;

                // The view model is assigned only after all defaults are set, so bindings first
                // see a complete model.
                ViewModel = viewModel;
                return true;
            });
        }
        #endregion

        #region Show
        /// <summary>
        /// Open a UI window for this record
        /// </summary>
        public static void Show()
        {
            MissingMeterReportHost openForm = new MissingMeterReportHost();
            // The message service is tied to the new host form, so its dialogs belong to this
            // report window.
            MissingMeterReportController controller = new MissingMeterReportController(openForm.View, new UmsMessageService(openForm), new UmsErrorService(null));
            // This placeholder view model lets the view bind before Initialize runs. Refresh
            // replaces it with a populated one.
            controller.ViewModel = new MissingMeterReportViewModel();
            openForm.View.DataContext = controller;
            controller.Initialize();
            AccessManager.CUSIMDI.ShowForm(openForm);
        }
        #endregion

        #region UmsProcessReportController<MissingMeterReportViewModel, IProcessBase> Members

        /// <summary>
        /// Gets unique value to identify ReportView in each report
        /// </summary>
        /// <param name="action"></param>
        /// <returns>Unique value</returns>
        protected override ReportView GetReportView(ReportAction action)
        {
            // The constant's CONST_VAL text is converted to an int and cast to the enum, so "2"
            // gives ReportView value 2. Non-numeric text makes Convert.ToInt32 throw a
            // FormatException.
            return (ReportView)Convert.ToInt32(ViewModel.ReportView.CONST_VAL);
        }
        /// <summary>
        /// Outputs the report data
        /// </summary>
        /// <param name="action"></param>
        protected override DataSet GetReportDataCore(ReportAction action, ReportList report)
        {
            // The shared base limit options go to the server as XML, alongside the report-specific
            // option object built by GetLimitOptions.
            var export = BaseLimitOptions.Export().GetXml();
            return RemoteObjects.Invoke<IReport, DataSet>(r => r.GetReportDataForMissingMeterReport(export, GetLimitOptions(action, report)));
        }

        /// <summary>
        /// Gets report specific Limit Options from closed form and passes to Base Controller for inclusion.
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        private MissingMeterLimitOption GetLimitOptions(ReportAction action, ReportList report)
        {
            // Starts from the base limit options, typed as the missing meter option class, and
            // then overwrites the report-specific fields.
            MissingMeterLimitOption limitOptions = BaseLimitOptions.GetLimitOptions<MissingMeterLimitOption>();

            limitOptions.ReportTypeID = (int)ReportType;
            limitOptions.ReportQueryID = report.ReportQuery.ReportQueryID;
            limitOptions.SortOrder = ViewModel.SelectedSortOrder.CONST_VAL;
            // Uses the same text-to-int conversion as GetReportView, so the server filter and the
            // chosen layout match.
            limitOptions.ReportView = (ReportViewEnum)Convert.ToInt32(ViewModel.ReportView.CONST_VAL);
            limitOptions.RentalsOnly = ViewModel.RentalsOnly;
            limitOptions.ActiveServicesMissingMeterOption = ViewModel.ActiveService;

            return limitOptions;
        }

        /// <summary>
        /// Creates list of report parameters to be passed to the reports for additional non-limit options, to be filtered in the SQL stored procedures.  Companies must coordinate this with NORDABEX to add export specific parameters
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        protected override IEnumerable<ReportParameter> GetReportParametersCore(ReportAction action, ReportList report)
        {
            // The report receives the sort entry's CONST_NAME, while the server query receives its
            // CONST_VAL in GetLimitOptions.
            return new ReportParameter[] {  new ReportParameter("prmSortCriteria", ViewModel.SelectedSortOrder.CONST_NAME),
                                            new ReportParameter("prmIsRental",ViewModel.RentalsOnly)
                                         };
        }
        #endregion

        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get { return _sortOrders; }
            private set
            {
                // The change event is raised only when a different collection instance is
                // assigned. Edits inside the same collection do not raise it here.
                if (!ReferenceEquals(_sortOrders, value))
                {
                    _sortOrders = value;
                    OnPropertyChanged(nameof(SortOrders));
                }
            }
        }

        public ObservableCollection<NORDABEXConstantEntry> ReportViews
        {
            get { return _reportView;}
            private set
            {
                if (!ReferenceEquals(_reportView, value))
                {
                    _reportView = value;
                    OnPropertyChanged(nameof(ReportViews));
                }
            }

        }
        private bool InitializeView()
        {
            // If Refresh fails, the view is not rebound and the caption is not set.
            if (!Refresh())
            {
                return false;
            }

            // Points the view's DataContext at this controller again, after Refresh has swapped
            // ViewModel.
            View.DataContext = this;
            View.Presenter.Text = "Missing Meter Report";

            return true;
        }
    }
}
