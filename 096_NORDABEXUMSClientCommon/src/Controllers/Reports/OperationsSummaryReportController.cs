/*
 * Runs the Operations Summary report form. The user picks services, edits a list of commodity
 * items and chooses a sort order; the controller also exposes measure units and the operation enum
 * values for binding. Refresh loads services, commodity items, measure units and sort options
 * through WcfFactoryController and builds a new view model. Initialize binds the view after
 * Refresh and switches validation off. The add and delete commands edit the view model's
 * CommodityItems, and delete acts on CurrentItem. At report time the dates, selected services, all
 * commodity items, report IDs and sort value go into one typed limit option object for the data
 * call, while the parameters carry the dates and the sort name.
 */
namespace NORDABEX.UMS.Client.Common.Controllers.Reports
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Input;

    using NORDABEX.UMS.Client.Common.ViewModels.Reports;
    using NORDABEX.UMS.Client.Controllers;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Inventory;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Controllers;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Common;
    using NORDABEX.UMS.Shared.Models.Common.Limits;
    using NORDABEX.UMS.Shared.Models.Inventory;
    using NORDABEX.UMS.Shared.Models.Reports;
    using NORDABEX.UMS.Shared.Reports;

    using Nordabex.Ums.Wcf.Infrastructure.Shared;

    #endregion Using Directives

    public class OperationsSummaryReportController : UmsProcessReportController<OperationsSummaryReportViewModel, IProcessBase>
    {
        #region Constructors

        /// <summary>
        /// The commands are created in the constructor so they exist before Initialize binds the
        /// view to this controller.
        /// </summary>
        public OperationsSummaryReportController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            AddItemCommand = new DelegateCommand(DoAddItem, CanAddItem);
            DeleteItemCommand = new DelegateCommand(DoDeleteItem, CanDeleteItem);
        }

        #endregion Constructors

        #region Properties

        public override ReportTypeEnum ReportType => ReportTypeEnum.OperationsSummary;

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

        /// <summary>
        /// The row DeleteItemCommand removes and whose presence enables it. The setter is public so
        /// the view can set it.
        /// </summary>
        private CommodityItemViewModel _currentItem;

        public CommodityItemViewModel CurrentItem
        {
            get { return _currentItem; }
            set
            {
                if (_currentItem != value)
                {
                    _currentItem = value;
                    OnPropertyChanged("CurrentItem");
                }
            }
        }

        private ObservableCollection<MeasureUnitViewModel> _measureUnits;

        public ObservableCollection<MeasureUnitViewModel> MeasureUnits
        {
            get { return _measureUnits; }
            set
            {
                if (_measureUnits != value)
                {
                    _measureUnits = value;
                    OnPropertyChanged("MeasureUnits");
                }
            }
        }

        #endregion Observable Properties

        #region Commands

        public ICommand AddItemCommand { get; private set; }

        public ICommand DeleteItemCommand { get; private set; }

        #endregion Commands

        #endregion Properties

        #region Methods

        /// <summary>
        /// Refresh must succeed before binding. ValidationEnabled is set to false afterwards, and
        /// DoAddItem copies this value into each new row.
        /// </summary>
        public override bool Initialize()
        {
            if (Refresh())
            {
                View.DataContext = this;
                if (View.Presenter != null)
                {
                    View.Presenter.Text = ResourceHolder.GetString("OperationsSummaryReport");
                }
                ValidationEnabled = false;

                return true;
            }

            return false;
        }

        public override bool Refresh()
        {
            return TryExecute(() =>
            {
                // All three lists are fetched on every Refresh; the services are limited to the
                // signed-in company.
                var services = WcfFactoryController.Invoke<ICompany, ModelCollection<Service>>(c => c.ListServiceDetails(AccessManager.CompanyID));
                var commodityItems = WcfFactoryController.Invoke<IReport, ModelCollection<CommodityItem>>(r => r.GetAdditionalUsageInfo());

                MeasureUnits = WcfFactoryController.Invoke<IInventory, ModelCollection<MeasureUnit>>(i => i.ListMeasureUnits())
                    .Select(p => new MeasureUnitViewModel(p))
                    .ToObservableCollection();

                // Each company service is wrapped in a new OperationSummaryService that carries
                // only its ID and name, with UsageGroup fixed at 1000.00.
                var result = new OperationsSummaryReportViewModel
                {
                    CommodityItems = commodityItems.Select(p => new CommodityItemViewModel(p))
                                                            .ToObservableCollection(),
                    Services = services.Select(p => new OperationSummaryServiceViewModel(new OperationSummaryService { ServiceID = p.ServiceID, ServiceName = p.ServiceName, UsageGroup = 1000.00m })).ToObservableCollection()
                };

                //Sort options
                SortOrders = WcfFactoryController.Invoke<IReport, ModelCollection<NORDABEXConstantEntry>>(r => r.GetOperationsSummarySortOptions())
                                                                                 .ToObservableCollection();

                // First needs at least one sort option (it throws on an empty sequence); the first
                // one becomes the default.
                result.SortOrder = SortOrders.First();

                ViewModel = result;

                return true;
            });
        }

        /// <summary>
        /// Yields every CommodityItemOperation value, building a fresh enumeration on each read, so
        /// a list can offer all operations.
        /// </summary>
        public IEnumerable<CommodityItemOperation> Operations
        {
            get
            {
                return Enum.GetValues(typeof(CommodityItemOperation)).Cast<CommodityItemOperation>();
            }
        }

        /// <summary>
        /// Appends a blank row to the list that GetLimitOptions later sends in full.
        /// </summary>
        private void DoAddItem(object commandParameter)
        {
            // New rows default to Add and take the controller's current validation setting.
            ViewModel.CommodityItems.Add(new CommodityItemViewModel(new CommodityItem
            {
                Operation = CommodityItemOperation.Add
            })
            { IsDataAnnotationValidationEnabled = this.ValidationEnabled });
        }

        /// <summary>
        /// Adding is always allowed.
        /// </summary>
        private bool CanAddItem(object commandParamneter) => true;

        private void DoDeleteItem(object commandParameter)
        {
            // Copies CurrentItem once so the null check and Remove act on the same reference.
            var currentItem = CurrentItem;
            if (currentItem != null)
            {
                ViewModel.CommodityItems.Remove(currentItem);
            }
        }

        /// <summary>
        /// Enabled only when a row is current and more than one row exists. With one row, Count
        /// &gt; 1 is false and the button disables, so this command cannot empty the list. A null
        /// list makes the lifted comparison false.
        /// </summary>
        private bool CanDeleteItem(object commandParameter) => CurrentItem != null && ViewModel.CommodityItems?.Count > 1;

        #endregion Methods

        #region Base Methods

        protected override ReportView GetReportView(ControlEnumerations.ReportAction action) => ReportView.Landscape;

        /// <summary>
        /// GetLimitOptions reads the view model at call time, so the report uses whatever is on
        /// screen.
        /// </summary>
        protected override DataSet GetReportDataCore(ControlEnumerations.ReportAction action, ReportList report)
        {
            return WcfFactoryController.Invoke<IReport, DataSet>(r => r.GetOperationsSummaryReportData(GetLimitOptions(report)));
        }

        /// <summary>
        /// Starts from the base limit options typed as OperationsSummaryReportLimitOption. Only
        /// services with IsSelected are sent, but every commodity row is sent regardless of
        /// selection. The type and query IDs come from the chosen report, and the sort goes as its
        /// CONST_VAL.
        /// </summary>
        private OperationsSummaryReportLimitOption GetLimitOptions(ReportList report)
        {
            var result = BaseLimitOptions.GetLimitOptions<OperationsSummaryReportLimitOption>();
            result.FromDate = ViewModel.FromDate;
            result.ToDate = ViewModel.ToDate;

            result.Services = ViewModel.Services.Where(p => p.IsSelected).Select(p => p.Model).ToModelCollection();
            result.Commodities = ViewModel.CommodityItems.Select(p => p.Model).ToModelCollection();
            result.ReportTypeID = report.ReportType.ReportTypeID;
            result.ReportQueryID = report.ReportQuery.ReportQueryID;
            result.SortOrder = ViewModel.SortOrder.CONST_VAL;
            result.IsIncludeAllFinancial = ViewModel.IsIncludeAllFinancial;

            return result;
        }

        /// <summary>
        /// Unlike the data request, the report gets the sort entry's CONST_NAME.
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

        #endregion Base Methods

        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(OperationsSummaryReportHelper.Instance, UMSActivity.OperationsSummaryReport);
        }

        private class OperationsSummaryReportHelper : IFormInstanceController<OperationsSummaryReportPresenter>
        {
            private static OperationsSummaryReportHelper _instance;
            /// <summary>
            /// Created on first access by a plain null-coalescing assignment and reused afterwards.
            /// </summary>
            public static OperationsSummaryReportHelper Instance => _instance ?? (_instance = new OperationsSummaryReportHelper());

            #region IFormInstanceController Members

            public string CustomName => ResourceHolder.GetString("OperationsSummaryReport");

            /// <summary>
            /// Disposes the presenter and returns null when Initialize fails, so the host never
            /// receives a form without a bound controller.
            /// </summary>
            public OperationsSummaryReportPresenter CreateInstance()
            {
                var presenter = new OperationsSummaryReportPresenter();

                var controller = new OperationsSummaryReportController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter));

                if (!controller.Initialize())
                {
                    presenter.Dispose();
                    return null;
                }

                return presenter;
            }

            #endregion IFormInstanceController Members
        }
    }
}
