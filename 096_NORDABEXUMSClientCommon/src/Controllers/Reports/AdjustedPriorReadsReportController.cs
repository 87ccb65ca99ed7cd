/*
 * Runs the Adjusted Prior Reads report form. The nested helper builds a presenter and a
 * controller, and Initialize calls Refresh first. Refresh loads the sort order constants remotely
 * and builds a fresh view model that defaults to the first entry; Initialize then binds the view.
 * When a report runs, the base class calls GetReportDataCore and GetReportParametersCore. Both
 * read the view model's date range and chosen sort entry: the data call packs the sort value into
 * an extra table added to the base limit options, and the parameters carry the sort name.
 */
namespace NORDABEX.UMS.Client.Common.Controllers.Reports
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Threading;

    using NORDABEX.UMS.Client.Common.ViewModels.Reports;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Controllers;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Common.Limits;
    using NORDABEX.UMS.Shared.Models.Reports;
    using NORDABEX.UMS.Shared.Reports;

    #endregion Using Directives

    public class AdjustedPriorReadsReportController : UmsProcessReportController<AdjustedPriorReadsReportViewModel, IProcessBase>
    {
        #region Constructors

        /// <summary>
        /// Private: the nested helper's CreateInstance is the only place that builds it, wiring the
        /// message and error services to the same presenter whose view it drives.
        /// </summary>
        private AdjustedPriorReadsReportController(IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
        }

        #endregion Constructors

        #region Properties

        public override ReportTypeEnum ReportType => ReportTypeEnum.AdjustedPriorReads;

        #region Observable Properties

        private ObservableCollection<NORDABEXConstantEntry> _sortOrders;
        public ObservableCollection<NORDABEXConstantEntry> SortOrders
        {
            get { return _sortOrders; }
            private set
            {
                if (_sortOrders != value)
                {
                    _sortOrders = value;
                    OnPropertyChanged("SortOrders");
                }
            }
        }

        #endregion Observable Properties

        #endregion Properties

        #region Methods

        /// <summary>
        /// Refresh runs before the view is bound so ViewModel and SortOrders already exist when
        /// bindings read them. When Refresh returns false, the view is left unbound and the caller
        /// gets false.
        /// </summary>
        public override bool Initialize()
        {
            return TryExecute(() =>
            {
                if (!Refresh())
                {
                    return false;
                }
                View.DataContext = this;
                View.Presenter.Text = "Adjusted Prior Reads";

                return true;
            });
        }

        /// <summary>
        /// Each call builds a new view model, so any dates or sort choice entered earlier are
        /// replaced, not kept.
        /// </summary>
        public override bool Refresh()
        {
            return TryExecute(() =>
            {
                var viewModel = new AdjustedPriorReadsReportViewModel();

                SortOrders = RemoteObjects.Invoke<ICommonUtils, ModelCollection<NORDABEXConstantEntry>>(c => c.ListConstants("ADJUSTED_PRIOR_READ_REPORT_SORTORDER"));
                // First needs at least one constant in the list (it throws on an empty sequence);
                // the first entry becomes the default sort.
                viewModel.SortOrder = SortOrders.First();

                ViewModel = viewModel;
                return true;
            });

        }

        /// <summary>
        /// Hands the form host the shared helper that knows how to build this form, together with
        /// the report's activity value.
        /// </summary>
        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(AdjustedPriorReadsReportPresenterHelper.Instance, UMSActivity.AdjustedPriorReadsReport);
        }

        #endregion Methods

        #region Base Methods

        protected override ReportView GetReportView(ControlEnumerations.ReportAction action) => ReportView.Landscape;

        /// <summary>
        /// GetLimitOptions is rebuilt on every request, so it always reflects the current sort
        /// choice.
        /// </summary>
        protected override DataSet GetReportDataCore(ControlEnumerations.ReportAction action, ReportList report)
        {
            return RemoteObjects.Invoke<IReport, DataSet>(
                r => r.GetAdjustedPriorReadsReportData(GetLimitOptions(), report, ViewModel.FromDate, ViewModel.ToDate));
        }

        /// <summary>
        /// Exports the base limit options and appends a one-row table "SortBy" whose single
        /// "OrderBy" column holds the chosen entry's CONST_VAL. The sort therefore travels inside
        /// the same DataSet as the other limits.
        /// </summary>
        private DataSet GetLimitOptions()
        {
            var result = BaseLimitOptions.Export();

            var table = new DataTable("SortBy");
            table.Columns.Add("OrderBy", typeof(string));
            var row = table.NewRow();
            row["OrderBy"] = ViewModel.SortOrder.CONST_VAL;
            table.Rows.Add(row);

            result.Tables.Add(table);

            return result;
        }

        /// <summary>
        /// The report receives the sort entry's CONST_NAME, while the data request carries its
        /// CONST_VAL.
        /// </summary>
        protected override IEnumerable<ReportParameter> GetReportParametersCore(ControlEnumerations.ReportAction action, ReportList report)
        {
            return new[]
            {
                new ReportParameter("prmFromDate", ViewModel.FromDate),
                new ReportParameter("prmToDate", ViewModel.ToDate),
                new ReportParameter("prmSortCriteria", ViewModel.SortOrder.CONST_NAME)
            };

        }

        /// <summary>
        /// Singleton factory that the form host uses to create the presenter with its controller
        /// attached.
        /// </summary>
        private class AdjustedPriorReadsReportPresenterHelper : IFormInstanceController<AdjustedPriorReadsReportPresenter>
        {
            private static AdjustedPriorReadsReportPresenterHelper _instance;
            public static AdjustedPriorReadsReportPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        // CompareExchange stores the new helper only if _instance is still null,
                        // so threads racing on first access all end up returning the same
                        // instance; any extra helper they built is discarded.
                        Interlocked.CompareExchange(ref _instance, new AdjustedPriorReadsReportPresenterHelper(), null);
                    }
                    return _instance;
                }
            }

            #region IFormInstanceController Members

            public string CustomName => ResourceHolder.GetString("AdjustedPriorReadsReport");

            /// <summary>
            /// Returns null after disposing the presenter when the controller fails to initialize,
            /// so no half-built form is handed back.
            /// </summary>
            public AdjustedPriorReadsReportPresenter CreateInstance()
            {
                var presenter = new AdjustedPriorReadsReportPresenter();

                var controller = new AdjustedPriorReadsReportController(presenter.View, new Services.UmsMessageService(presenter), new Services.UmsErrorService(presenter));

                if (!controller.Initialize())
                {
                    presenter.Dispose();
                    return null;
                }

                return presenter;
            }

            #endregion IFormInstanceController Members
        }

        #endregion Base Methods
    }
}
