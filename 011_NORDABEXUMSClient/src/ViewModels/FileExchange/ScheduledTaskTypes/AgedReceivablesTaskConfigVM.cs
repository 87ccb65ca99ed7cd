using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Reports;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace NORDABEX.UMS.Client.ViewModels.FileExchange.ScheduledTaskTypes
{
    /// <summary>
    /// Configuration for the Aged Receivables task type
    /// </summary>
    public class AgedReceivablesTaskConfigVM : ScheduledTaskViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// For internal use; to handle the logic of the <see cref="BaseLimitOptionsView"/>
        /// </summary>
        private BaseLimitOptionsViewModel baseLimitOptionsViewModel;

        /// <summary>
        /// A collection of reports
        /// </summary>
        private ObservableCollection<ReportListVM> _reports;

        /// <summary>
        /// The selected report
        /// </summary>
        private ReportListVM _selectedReport;

        /// <summary>
        /// The aging periods
        /// </summary>
        private ObservableCollection<AgingPeriodVM> _agingPeriods;

        /// <summary>
        /// The selected aging period
        /// </summary>
        private AgingPeriodVM _selectedAgingPeriod;

        /// <summary>
        /// The date bases
        /// </summary>
        private ObservableCollection<DateBaseVM> _dateBases;

        /// <summary>
        /// The selected date base
        /// </summary>
        private DateBaseVM _selectedDateBase;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _negativeBalances;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _positiveBalances;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _zeroBalance;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _taxDetails;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _currentCustomers;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _finalCustomers;

        /// <summary>
        /// For internal use
        /// </summary>
        private bool _waitingCustomers;

        /// <summary>
        /// For internal use
        /// </summary>
        private int _agingPeriod;

        /// <summary>
        /// For internal use
        /// </summary>
        private string _emailAddresses;

        /// <summary>
        /// For internal use
        /// </summary>
        private string _serializedData;

        /// <summary>
        /// For internal use
        /// </summary>
        private ObservableCollection<ReportSortOrderVM> _sortOrder;

        /// <summary>
        /// For internal use
        /// </summary>
        private ReportSortOrderVM _selectedSortOrder;

        /// <summary>
        /// For internal use
        /// </summary>
        private ObservableCollection<ReportViewVM> _reportViews;

        /// <summary>
        /// For internal use
        /// </summary>
        private ReportViewVM _selectedReportView;

        /// <summary>
        /// The report type is fixed here and is passed to ListReports in the constructor, so the
        /// Reports list only ever holds reports of the aged receivables type.
        /// </summary>
        private ReportTypeEnum ReportType => ReportTypeEnum.AgedReceivables;

        /// <summary>
        /// Gets the file exchange type identifier.
        /// </summary>
        /// <value>
        /// The file exchange type identifier.
        /// </value>
        public override int FileExchangeTypeId => 6;

        /// <summary>
        /// Gets or sets the base limit options view model.
        /// </summary>
        /// <value>
        /// The base limit options view model.
        /// </value>
        public BaseLimitOptionsViewModel BaseLimitOptionsViewModel
        {
            get { return baseLimitOptionsViewModel; }
            set
            {
                if (baseLimitOptionsViewModel != value)
                {
                    OnPropertyChanging(() => BaseLimitOptionsViewModel);
                    baseLimitOptionsViewModel = value;
                    OnPropertyChanged(() => BaseLimitOptionsViewModel);
                }
            }
        }

        /// <summary>
        /// Gets or sets the reports.
        /// </summary>
        /// <value>
        /// The reports.
        /// </value>
        public ObservableCollection<ReportListVM> Reports
        {
            get
            {
                return _reports;
            }
            set
            {
                if (_reports != value)
                {
                    OnPropertyChanging(() => this.Reports);

                    _reports = value;

                    OnPropertyChanged(() => this.Reports);
                }
            }
        }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
        /// <value>
        /// The sort order.
        /// </value>
        public ObservableCollection<ReportSortOrderVM> SortOrder
        {
            get
            {
                return _sortOrder;
            }
            set
            {
                if (_sortOrder != value)
                {
                    OnPropertyChanging(() => SortOrder);

                    _sortOrder = value;

                    OnPropertyChanged(() => SortOrder);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected sort order.
        /// </summary>
        /// <value>
        /// The selected sort order.
        /// </value>
        public ReportSortOrderVM SelectedSortOrder
        {
            get
            {
                return _selectedSortOrder;
            }
            set
            {
                if (_selectedSortOrder != value)
                {
                    OnPropertyChanging(() => SelectedSortOrder);

                    _selectedSortOrder = value;

                    OnPropertyChanged(() => SelectedSortOrder);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected report.
        /// </summary>
        /// <value>
        /// The selected report.
        /// </value>
        public ReportListVM SelectedReport
        {
            get
            {
                return _selectedReport;
            }
            set
            {
                if (_selectedReport != value)
                {
                    OnPropertyChanging(() => SelectedReport);

                    _selectedReport = value;

                    OnPropertyChanged(() => SelectedReport);
                }
            }
        }

        /// <summary>
        /// Gets or sets the report views.
        /// </summary>
        /// <value>
        /// The report views.
        /// </value>
        public ObservableCollection<ReportViewVM> ReportViews
        {
            get
            {
                return _reportViews;
            }
            set
            {
                if (_reportViews != value)
                {
                    OnPropertyChanging(() => ReportViews);

                    _reportViews = value;

                    OnPropertyChanged(() => ReportViews);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected report view.
        /// </summary>
        /// <value>
        /// The selected report view.
        /// </value>
        public ReportViewVM SelectedReportView
        {
            get
            {
                return _selectedReportView;
            }
            set
            {
                if (_selectedReportView != value)
                {
                    OnPropertyChanging(() => SelectedReportView);

                    _selectedReportView = value;

                    OnPropertyChanged(() => SelectedReportView);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AgedReceivablesTaskConfigVM" /> class.
        /// </summary>
        public AgedReceivablesTaskConfigVM()
        {
            try
            {
                // The limit options are created first because the PropertyChanged hookup below
                // dereferences this view model; if Create returned null, the catch block would
                // publish the exception and leave every collection unset.
                this.BaseLimitOptionsViewModel = NORDABEX.UMS.Client.ViewModels.Common.BaseLimitOptionsViewModel.Create(NORDABEX.UMS.FWK.UI.AccessManager.CompanyID, false);

                // Any change inside the limit options is forwarded as a HasChanges notification,
                // so edits made in that sub-view mark this task as changed even though none of
                // this class's own properties changed.
                this.BaseLimitOptionsViewModel.PropertyChanged += (s, e) => this.OnPropertyChanged(() => this.HasChanges);



                // One prepopulate DataSet feeds the sort orders, report views, aging periods and
                // date bases below; each Transform reads its own table from it, so the four lists
                // must be built from this same call.
                var ds = RemoteObjects.Invoke<IReport, DataSet>(svc => svc.AgedReceivablesPrepopulate());



                ModelCollection<ReportList> reports = WcfFactoryController.Invoke<IReport, ModelCollection<ReportList>>(svc => svc.ListReports(this.ReportType, NORDABEX.UMS.FWK.UI.AccessManager.CompanyID));

                // Reports flagged as default are ordered first so that FirstOrDefault below
                // selects the default report; Distinct relies on ReportListVM's own equality, and
                // without an override it removes only identical references, which fresh instances
                // never are.
                this.Reports = reports.OrderByDescending(rl => rl.ReportDefault)
                                      .Select(rl => new ReportListVM(rl))
                                      .Distinct()
                                      .ToDeepObservableCollection();

                // Each selection defaults to the first item, or to null when a list is empty; the
                // getters of AgingPeriodCustom and AgingPeriod, and Serialize, dereference these
                // selections and would throw on null.
                this.SelectedReport = this.Reports.FirstOrDefault();



                this.SortOrder = ReportSortOrderVM.Transform(ds);
                this.SelectedSortOrder = this.SortOrder.FirstOrDefault();

                this.ReportViews = ReportViewVM.Transform(ds);
                this.SelectedReportView = this.ReportViews.FirstOrDefault();



                // SelectedAgingPeriod must be set before anything reads AgingPeriod or
                // AgingPeriodCustom, because both getters dereference the selected period's Name.
                this.AgingPeriods = AgingPeriodVM.Transform(ds);
                this.SelectedAgingPeriod = this.AgingPeriods.FirstOrDefault();

                this.DateBases = DateBaseVM.Transform(ds);
                this.SelectedDateBase = this.DateBases.FirstOrDefault();

                // A new task includes every customer status and both positive and negative
                // balances; zero balances and tax details stay false.
                this.CurrentCustomers = true;
                this.FinalCustomers = true;
                this.WaitingCustomers = true;

                this.NegativeBalances = true;
                this.PositiveBalances = true;
            }
            catch (Exception ex)
            {
                // An exception here is published rather than rethrown, so a service failure still
                // yields an instance, but with null lists, and callers such as FromSerializedData
                // then fail on first use.
                ex.Publish();
            }
        }

        /// <summary>
        /// Gets the aged balance view model from serialized data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <returns>The view model.</returns>
        public static AgedReceivablesTaskConfigVM FromSerializedData(string data)
        {
            // The constructor runs the full service prepopulation first; the saved values below
            // only pick items out of the lists it loaded.
            AgedReceivablesTaskConfigVM configAgedBalanceVM = new AgedReceivablesTaskConfigVM();

            var vmData = XElement.Parse(data);

            // The LimitOptions node is optional; when it is absent, the limit options keep the
            // defaults from the constructor.
            string limitOptionsSchema = vmData.GetXmlDatasetNodes(XName.Get("LimitOptions"));

            if (limitOptionsSchema != null)
            {
                DataSet dsLimitOptions = new DataSet();

                using (var reader = new StringReader(limitOptionsSchema))
                {
                    dsLimitOptions.ReadXml(reader);
                }

                configAgedBalanceVM.BaseLimitOptionsViewModel.Import(dsLimitOptions);
            }

            configAgedBalanceVM.TaxDetails = vmData.GetBooleanFromSetting("IncludeTax");
            configAgedBalanceVM.PositiveBalances = vmData.GetBooleanFromSetting("IncludePositive");
            configAgedBalanceVM.NegativeBalances = vmData.GetBooleanFromSetting("IncludeNegative");
            configAgedBalanceVM.ZeroBalance = vmData.GetBooleanFromSetting("IncludeZero");
            configAgedBalanceVM.CurrentCustomers = vmData.GetBooleanFromSetting("CurrentCustomers");
            configAgedBalanceVM.FinalCustomers = vmData.GetBooleanFromSetting("FinalCustomers");
            configAgedBalanceVM.WaitingCustomers = vmData.GetBooleanFromSetting("WaitingCustomers");

            // Each saved value is matched by string against the freshly loaded list; if the server
            // list no longer holds that value, the selection falls back to the first item.
            configAgedBalanceVM.SelectedDateBase = configAgedBalanceVM.DateBases.FirstOrDefault(db => db.Value == vmData.GetSettingValue("AgingDatebase")) ?? configAgedBalanceVM.DateBases.FirstOrDefault();
            configAgedBalanceVM.SelectedSortOrder = configAgedBalanceVM.SortOrder.FirstOrDefault(so => so.Value == vmData.GetSettingValue("OrderBy")) ?? configAgedBalanceVM.SortOrder.FirstOrDefault();
            // Convert.ToInt32 turns a missing (null) setting into 0, which matches no report, but
            // it throws on non-numeric text.
            configAgedBalanceVM.SelectedReport = configAgedBalanceVM.Reports.FirstOrDefault(rp => rp.ReportListID == Convert.ToInt32(vmData.GetSettingValue("ReportListID"))) ?? configAgedBalanceVM.Reports.FirstOrDefault();
            configAgedBalanceVM.SelectedReportView = configAgedBalanceVM.ReportViews.FirstOrDefault(rv => rv.Value == vmData.GetSettingValue("ReportView")) ?? configAgedBalanceVM.ReportViews.FirstOrDefault();
            // The aging period is matched on Name against the AgingPeriodIndex setting, the same
            // Name that Serialize writes there.
            configAgedBalanceVM.SelectedAgingPeriod = configAgedBalanceVM.AgingPeriods.FirstOrDefault(ap => ap.Name == vmData.GetSettingValue("AgingPeriodIndex")) ?? configAgedBalanceVM.AgingPeriods.FirstOrDefault();
            // AgingPeriod is restored after SelectedAgingPeriod because its value only takes
            // effect when the selection is custom; Int32.Parse throws if the setting is missing or
            // non-numeric.
            configAgedBalanceVM.AgingPeriod = Int32.Parse(vmData.GetSettingValue("AgingPeriod"));

            configAgedBalanceVM.EmailAddresses = vmData.GetSettingValue("EmailAddresses");

            return configAgedBalanceVM;
        }

        /// <summary>
        /// Serializes this instance.
        /// </summary>
        /// <returns>The serialized view model.</returns>
        public override string Serialize()
        {
            /* Example of what this method should create:
             * <root>
             *  <ReportListID>NUMBER</ReportListID>
             *  <CompanyID>NUMBER</CompanyID>
             *  <ReportView>3</ReportView>
             *  <AsOfDate>2017-08-03T11:56:31.2586924-05:00</AsOfDate>
             *  <AgingPeriodIndex>OTHER</AgingPeriodIndex>
             *  <AgingPeriod>NUMBER</AgingPeriod>
             *  <IncludeTax>True</IncludeTax>
             *  <IncludePositive>True</IncludePositive>
             *  <IncludeNegative>True</IncludeNegative>
             *  <IncludeZero>True</IncludeZero>
             *  <CurrentCustomers>True</CurrentCustomers>
             *  <FinalCustomers>True</FinalCustomers>
             *  <WaitingCustomers>True</WaitingCustomers>
             *  <UtilityStatusID>1</UtilityStatusID>
             *  <AgingDatebase>NUMBER</AgingDatebase>
             *  <OrderBy>CONST_VAL</OrderBy>
             *  <ReportQueryID>NUMBER</ReportQueryID>
             *  <EmailAddresses>ADDRESSES</EmailAddresses> (REQUIRED)
             * </root>
             */

            DataSet dsLimitOptions = this.BaseLimitOptionsViewModel.Export();
            // Both helpers change the exported DataSet before it is written out as LimitOptions,
            // so the status and sort choices appear in that block as well as in the top-level
            // elements.
            this.GetUtilityStatusIncludes(dsLimitOptions);
            this.GetOrderBy(dsLimitOptions);

            // A non-custom period must have a numeric Name for Convert.ToInt32; a Name of "other"
            // takes the typed value instead. For example, a selected Name of "90" writes
            // AgingPeriodIndex 90 and AgingPeriod 90.
            return new XElement("root",
                new XElement("ReportListID", SelectedReport.ReportListID),
                new XElement("CompanyID", AccessManager.CompanyID),
                new XElement("ReportView", SelectedReportView.Value.ToString()),
                new XElement("AsOfDate", DateTime.Now),
                new XElement("AgingPeriodIndex", SelectedAgingPeriod.Name),
                new XElement("AgingPeriod", AgingPeriodCustom ? AgingPeriod : Convert.ToInt32(SelectedAgingPeriod.Name)),
                new XElement("IncludeTax", TaxDetails),
                new XElement("IncludePositive", PositiveBalances),
                new XElement("IncludeNegative", NegativeBalances),
                new XElement("IncludeZero", ZeroBalance),
                new XElement("CurrentCustomers", CurrentCustomers),
                new XElement("FinalCustomers", FinalCustomers),
                new XElement("WaitingCustomers", WaitingCustomers),
                new XElement("AgingDatebase", SelectedDateBase.Value),
                new XElement("OrderBy", SelectedSortOrder.Value.ToString()),
                new XElement("ReportQueryID", SelectedReport.ReportQueryID),
                new XElement("EmailAddresses", EmailAddresses),
                new XElement("LimitOptions", XElement.Parse(dsLimitOptions.GetXml()))
                ).ToString();
        }

        /// <summary>
        /// This adds a new "SortBy" table on each call, so it must run on a freshly exported
        /// DataSet; adding a second table with the same name to one DataSet throws.
        /// </summary>
        private void GetOrderBy(DataSet dsLimitOptions)
        {
            DataTable tbl = new DataTable("SortBy");
            tbl.Columns.Add("OrderBy", typeof(string));

            DataRow tblRow = tbl.NewRow();

            tblRow["OrderBy"] = SelectedSortOrder.Value.ToString();

            tbl.Rows.Add(tblRow);

            dsLimitOptions.Tables.Add(tbl);
        }

        /// <summary>
        /// The status table must already exist in the exported limit options with UtilityStatusID
        /// and UtilityStatus columns; otherwise tbl is null and Clear throws. Its rows are replaced
        /// by exactly the checked statuses, so when all three are unchecked the table is left
        /// empty.
        /// </summary>
        private void GetUtilityStatusIncludes(DataSet dsLimitOptions)
        {

            DataTable tbl = dsLimitOptions.Tables["tblUtilityStatus"];

            tbl.Clear();

            if (CurrentCustomers)
            {
                DataRow tblRow = tbl.NewRow();

                tblRow["UtilityStatusID"] = NORDABEX.UMS.Client.Utils.Enumerations.UtilityStatus.Current;
                tblRow["UtilityStatus"] = "Current";

                tbl.Rows.Add(tblRow);
            }

            if (WaitingCustomers)
            {
                DataRow tblRow = tbl.NewRow();

                tblRow["UtilityStatusID"] = NORDABEX.UMS.Client.Utils.Enumerations.UtilityStatus.Waiting;
                tblRow["UtilityStatus"] = "Waiting";

                tbl.Rows.Add(tblRow);
            }

            if (FinalCustomers)
            {
                DataRow tblRow = tbl.NewRow();

                tblRow["UtilityStatusID"] = NORDABEX.UMS.Client.Utils.Enumerations.UtilityStatus.Final;
                tblRow["UtilityStatus"] = "Final";

                tbl.Rows.Add(tblRow);
            }
        }

        /// <summary>
        /// Gets or sets the automated report limits.
        /// </summary>
        /// <value>
        /// The automated report limits.
        /// </value>
        public string AutomatedReportLimits
        {
            get
            {
                return _serializedData;
            }
            set
            {
                if (_serializedData != value)
                {
                    this.OnPropertyChanging(() => this.AutomatedReportLimits);
                    _serializedData = value;
                    this.OnPropertyChanged(() => this.AutomatedReportLimits);
                }
            }
        }

        /// <summary>
        /// Gets or sets the aging periods.
        /// </summary>
        /// <value>
        /// The aging periods.
        /// </value>
        public ObservableCollection<AgingPeriodVM> AgingPeriods
        {
            get
            {
                return _agingPeriods;
            }
            set
            {
                if (_agingPeriods != value)
                {
                    OnPropertyChanging(() => this.AgingPeriods);

                    _agingPeriods = value;

                    OnPropertyChanged(() => this.AgingPeriods);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected aging period.
        /// </summary>
        /// <value>
        /// The selected aging period.
        /// </value>
        public AgingPeriodVM SelectedAgingPeriod
        {
            get
            {
                return _selectedAgingPeriod;
            }
            // The selection decides both AgingPeriodCustom and the value that AgingPeriod returns,
            // so changing it raises notifications for those two properties as well.
            set
            {
                if (_selectedAgingPeriod != value)
                {
                    this.OnPropertyChanging(() => this.SelectedAgingPeriod);

                    this.OnPropertyChanging(() => this.AgingPeriodCustom);
                    this.OnPropertyChanging(() => this.AgingPeriod);

                    _selectedAgingPeriod = value;

                    this.OnPropertyChanged(() => this.SelectedAgingPeriod);

                    this.OnPropertyChanged(() => this.AgingPeriodCustom);
                    this.OnPropertyChanged(() => this.AgingPeriod);
                }
            }
        }

        /// <summary>
        /// Gets or sets the dates bases.
        /// </summary>
        /// <value>
        /// The date bases.
        /// </value>
        public ObservableCollection<DateBaseVM> DateBases
        {
            get
            {
                return _dateBases;
            }
            set
            {
                if (_dateBases != value)
                {
                    OnPropertyChanging(() => this.DateBases);

                    _dateBases = value;

                    OnPropertyChanged(() => this.DateBases);
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected date base.
        /// </summary>
        /// <value>
        /// The selected date base.
        /// </value>
        public DateBaseVM SelectedDateBase
        {
            get
            {
                return _selectedDateBase;
            }
            set
            {
                if (_selectedDateBase != value)
                {
                    OnPropertyChanging(() => this.SelectedDateBase);

                    _selectedDateBase = value;

                    OnPropertyChanged(() => this.SelectedDateBase);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether negative balances should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if negative balances should be included, <c>false</c> otherwise.
        /// </value>
        public bool NegativeBalances
        {
            get
            {
                return _negativeBalances;
            }
            set
            {
                if (_negativeBalances != value)
                {
                    OnPropertyChanging(() => this.NegativeBalances);
                    _negativeBalances = value;
                    OnPropertyChanged(() => this.NegativeBalances);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether positive balances should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if positive balances should be included, <c>false</c> otherwise.
        /// </value>
        public bool PositiveBalances
        {
            get
            {
                return _positiveBalances;
            }
            set
            {
                if (_positiveBalances != value)
                {
                    OnPropertyChanging(() => this.PositiveBalances);
                    _positiveBalances = value;
                    OnPropertyChanged(() => this.PositiveBalances);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether zero balances should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if zero balances should be included, <c>false</c> otherwise.
        /// </value>
        public bool ZeroBalance
        {
            get
            {
                return _zeroBalance;
            }
            set
            {
                if (_zeroBalance != value)
                {
                    OnPropertyChanging(() => this.ZeroBalance);
                    _zeroBalance = value;
                    OnPropertyChanged(() => this.ZeroBalance);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether tax details should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if tax details should be included, <c>false</c> otherwise.
        /// </value>
        public bool TaxDetails
        {
            get
            {
                return _taxDetails;
            }
            set
            {
                if (_taxDetails != value)
                {
                    OnPropertyChanging(() => this.TaxDetails);
                    _taxDetails = value;
                    OnPropertyChanged(() => this.TaxDetails);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether current customers should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if current customers should be included, <c>false</c> otherwise.
        /// </value>
        public bool CurrentCustomers
        {
            get
            {
                return _currentCustomers;
            }
            set
            {
                if (_currentCustomers != value)
                {
                    OnPropertyChanging(() => this.CurrentCustomers);
                    _currentCustomers = value;
                    OnPropertyChanged(() => this.CurrentCustomers);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether final customers should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if final customers should be included, <c>false</c> otherwise.
        /// </value>
        public bool FinalCustomers
        {
            get
            {
                return _finalCustomers;
            }
            set
            {
                if (_finalCustomers != value)
                {
                    OnPropertyChanging(() => this.FinalCustomers);
                    _finalCustomers = value;
                    OnPropertyChanged(() => this.FinalCustomers);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether waiting customers should be included.
        /// </summary>
        /// <value>
        ///   <c>true</c> if waiting customers should be included, <c>false</c> otherwise.
        /// </value>
        public bool WaitingCustomers
        {
            get
            {
                return _waitingCustomers;
            }
            set
            {
                if (_waitingCustomers != value)
                {
                    OnPropertyChanging(() => this.WaitingCustomers);
                    _waitingCustomers = value;
                    OnPropertyChanged(() => this.WaitingCustomers);
                }
            }
        }

        /// <summary>
        /// Gets or sets the aging period in days.
        /// </summary>
        /// <value>
        /// The aging period.
        /// </value>
        [NordabexRange(1, 999999, ClientExceptionName.GenericValidationStrMsg, "Aging Period", "1 and 999,999")]
        public int AgingPeriod
        {
            get
            {
                // When the period is not custom, the stored _agingPeriod is ignored and the value
                // comes from the selected period's Name; a Name that does not parse gives 0, which
                // lies outside the 1 to 999,999 range.
                if (this.AgingPeriodCustom)
                {
                    return this._agingPeriod;
                }
                else
                {
                    int value;

                    if (Int32.TryParse(this._selectedAgingPeriod.Name, out value))
                    {
                        return value;
                    }

                    return 0;
                }
            }
            // The setter always stores the value, even while the selection is not custom, but the
            // getter only returns it once "other" is selected.
            set
            {
                if (this._agingPeriod != value)
                {
                    OnPropertyChanging(() => this.AgingPeriod);

                    this._agingPeriod = value;

                    OnPropertyChanged(() => this.AgingPeriod);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the selected aging period is 'custom'
        /// </summary>
        /// <value>
        ///   <c>true</c> if the selected aging period is 'custom', <c>false</c> otherwise.
        /// </value>
        public bool AgingPeriodCustom
        {
            get
            {
                // The comparison ignores case, so a Name such as "Other" or "OTHER" also counts as
                // custom; a null selection or a null Name throws here.
                return this.SelectedAgingPeriod.Name.Equals("other", StringComparison.CurrentCultureIgnoreCase);
            }
        }

        /// <summary>
        /// Gets or sets the email addresses.
        /// </summary>
        /// <value>
        /// The email addresses.
        /// </value>
        [NordabexRequired("At least one email recipient is required.")]
        public string EmailAddresses
        {
            get
            {
                return this._emailAddresses;
            }
            set
            {
                if (this._emailAddresses != value)
                {
                    OnPropertyChanging(() => this.EmailAddresses);

                    this._emailAddresses = value;

                    OnPropertyChanged(() => this.EmailAddresses);
                }
            }
        }
    }
}
