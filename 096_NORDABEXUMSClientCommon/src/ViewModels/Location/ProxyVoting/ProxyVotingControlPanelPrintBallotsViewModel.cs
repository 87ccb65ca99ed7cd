/*
 * Backs the print-ballots page of the proxy voting control panel. The constructor loads the
 * company's stock classes and the ballot-for and sort choices from remote services into bindable
 * collections, and selects the first choice of each list. The Preview, Print and Export commands
 * share one path. Each turns validation on, stops if the share range is inverted or if stock-class
 * limiting is on with no class selected, and then calls ShowProxyVotingBallotReport with its own
 * ReportAction. That method builds the sort table and the stock class filter, and can update the
 * date mailed. It then fetches the ballot data and hands it to one shared NordabexReportBaseForm,
 * whose SetParameters event calls SetParams while the handler is attached. Three small item view
 * models for the lists follow the main class.
 */
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using static NORDABEX.UMS.FWK.UI.NordabexReportBaseForm;
using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public class ProxyVotingControlPanelPrintBallotsViewModel : ProxyVotingControlPanelPageViewModelBase
    {
        /// <summary>
        /// Read once in the constructor for the LocProxyPanel activity, so
        /// IsUpdateDateMailedVisible stays fixed for this instance's lifetime.
        /// </summary>
        private AccessPermission EnterProxyVotesPermissionLevel;
        /// <summary>
        /// Counter behind IsPrePopulating, changed with Interlocked so overlapping true/false sets
        /// balance out.
        /// </summary>
        private int _IsPrePopulating;
        /// <summary>
        /// Serializes PrePopulate calls so two reloads cannot clear and fill the collections at the
        /// same time.
        /// </summary>
        private readonly object PrePopulateLock = new object();
        private ObservableCollectionFilterConditionsViewModel<IncludeStockClassViewModel> _StockClasses;
        private ObservableCollection<BallotsForViewModel> _BallotsFor;
        private BallotsForViewModel _SelectedBallotsFor;
        private ObservableCollection<PrintBallotsSortOptionsViewModel> _SortOptions;
        private PrintBallotsSortOptionsViewModel _SelectedSortOption;
        private bool _IsLimitByStockClass;
        private bool _IsFilteredBetween;
        private bool _IsUpdateDateMailedChecked;
        private bool _IsValidated;
        private decimal _MinShareAmount;
        private decimal _MaxShareAmount;
        /// <summary>
        /// Holds the ballot-for table returned by the last PrePopulate call; dtbSortOptions below
        /// holds its sort options table.
        /// </summary>
        public System.Data.DataTable dtbBallotFor;
        public System.Data.DataTable dtbSortOptions;
        /// <summary>
        /// dtbSortOrder gets its OrderBy and OrderByDisplay columns in the constructor and is
        /// refilled with one row by GetSortOrder on each report run.
        /// </summary>
        public System.Data.DataTable dtbSortOrder;
        public System.Data.DataTable dtbStockClasses;
        /// <summary>
        /// Scratch value reused by SetParams for each report parameter it sets.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        public IWin32Window Owner { get; set; }

        #region Added Print to Parent Class
        /// <summary>
        /// One report form instance serves every preview, print and export; SetParams is attached
        /// to it before each generation and detached afterwards.
        /// </summary>
        private NordabexReportBaseForm ReportBase = new NordabexReportBaseForm();
        #endregion
        #region Data/Properties

        #region IsPrePopulating Property
        /// <summary>
        /// True while the counter is above zero. For example, two sets to true and one to false
        /// leave it at 1, so it still reads true. Every set raises a change notification.
        /// </summary>
        public bool IsPrePopulating
        {
            get { return _IsPrePopulating > 0; }
            private set
            {
                if (value)
                    Interlocked.Increment(ref _IsPrePopulating);
                else
                    Interlocked.Decrement(ref _IsPrePopulating);
                OnPropertyChanged(() => IsPrePopulating);
            }
        }
        #endregion

        #region StockClasses Attribute 
        public ObservableCollectionFilterConditionsViewModel<IncludeStockClassViewModel> StockClasses
        {
            get { return _StockClasses; }
        }
        #endregion

        #region BallotsFor Attribute
        public ObservableCollection<BallotsForViewModel> BallotsFor
        {
            get { return _BallotsFor; }
        }
        #endregion

        #region SelectedBallotsFor Property
        public BallotsForViewModel SelectedBallotsFor
        {
            get { return _SelectedBallotsFor; }
            set
            {
                if (_SelectedBallotsFor != value)
                {
                    _SelectedBallotsFor = value;
                    OnPropertyChanged(() => SelectedBallotsFor);
                }
            }
        }
        #endregion

        #region SortOptions Attribute
        public ObservableCollection<PrintBallotsSortOptionsViewModel> SortOptions
        {
            get { return _SortOptions; }
        }
        #endregion

        #region SelectedSortOption Property
        public PrintBallotsSortOptionsViewModel SelectedSortOption
        {
            get { return _SelectedSortOption; }
            set
            {
                if (_SelectedSortOption != value)
                {
                    _SelectedSortOption = value;
                    OnPropertyChanged(() => SelectedSortOption);
                }
            }
        }
        #endregion

        #region IsLimitByStockClass Property
        public bool IsLimitByStockClass
        {
            get { return _IsLimitByStockClass; }
            set
            {
                if (_IsLimitByStockClass != value)
                {
                    _IsLimitByStockClass = value;
                    OnPropertyChanged(() => IsLimitByStockClass);
                }
            }
        }
        #endregion

        #region IsFilteredBetween Property
        public bool IsFilteredBetween
        {
            get { return _IsFilteredBetween; }
            set
            {
                if (_IsFilteredBetween != value)
                {
                    _IsFilteredBetween = value;
                    OnPropertyChanged(() => IsFilteredBetween);
                }
            }
        }
        #endregion

        #region IsUpdateDateMailedChecked Property
        public bool IsUpdateDateMailedChecked
        {
            get { return _IsUpdateDateMailedChecked; }
            set
            {
                if (_IsUpdateDateMailedChecked != value)
                {
                    _IsUpdateDateMailedChecked = value;
                    OnPropertyChanged(() => IsUpdateDateMailedChecked);
                }
            }
        }
        #endregion

        #region IsUpdateDateMailedVisible Property
        /// <summary>
        /// Visible when the permission's numeric value is at least ReadWrite. No change
        /// notification is raised for it, because the permission does not change after
        /// construction.
        /// </summary>
        public bool IsUpdateDateMailedVisible
        {
            get { return (int)EnterProxyVotesPermissionLevel >= (int)(AccessPermission.ReadWrite); }
        }
        #endregion

        #region MinShareAmount Property
        /// <summary>
        /// Starts at 0 in the constructor, while MaxShareAmount starts at 999999999.99999. These
        /// bounds are only checked and used for filtering when IsFilteredBetween is on.
        /// </summary>
        public decimal MinShareAmount
        {
            get { return _MinShareAmount; }
            set
            {
                if (_MinShareAmount != value)
                {
                    _MinShareAmount = value;
                    OnPropertyChanged(() => MinShareAmount);
                }
            }
        }
        #endregion

        #region MaxShareAmount Property
        public decimal MaxShareAmount
        {
            get { return _MaxShareAmount; }
            set
            {
                if (_MaxShareAmount != value)
                {
                    _MaxShareAmount = value;
                    OnPropertyChanged(() => MaxShareAmount);
                }
            }
        }
        #endregion

        #region PreviewCommand Property
        private DelegateCommand _PreviewCommand;
        public ICommand PreviewCommand
        {
            get { return _PreviewCommand; }
        }
        #endregion

        #region PrintCommand Property
        private DelegateCommand _PrintCommand;
        public ICommand PrintCommand
        {
            get { return _PrintCommand; }
        }
        #endregion

        #region ExportCommand Property
        private DelegateCommand _ExportCommand;
        public ICommand ExportCommand
        {
            get { return _ExportCommand; }
        }
        #endregion

        #region Error Handling 

        #region Error
        /// <summary>
        /// Validation text for a bound property. It is empty until a command sets IsValidated, and
        /// it starts from the base class message. A null or empty column name runs both the
        /// share-range check and the stock class check.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if (!IsValidated) return string.Empty;
                StringBuilder sb = new StringBuilder(base[columnName]);
                if (string.IsNullOrEmpty(columnName) || (columnName == "MinShareAmount" || columnName == "MaxShareAmount"))
                {
                    // Example: with the filter on, Min 500 and Max 100 append the invalid-value
                    // message naming both fields. A valid range returns an empty string right
                    // here, before the stock class check is reached.
                    if (IsFilteredBetween && MinShareAmount > MaxShareAmount)
                        sb.Append(CustomMessage.Get(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.ColumnNameValueNotValid), "Minimum Share Amount", "Maximum Share Amount"));
                    else
                        return string.Empty;
                }
                if (string.IsNullOrEmpty(columnName) || (columnName == "StockClasses"))
                {
                    if (IsLimitByStockClass)
                    {
                        // Counts selected classes through the sorted view. One or more selected
                        // returns an empty string; none appends the NoStockClassSelected message.
                        if (StockClasses.AllItemsView.Cast<IncludeStockClassViewModel>().Where(o => o.IsSelected).Count() == 0)
                            sb.Append(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(NORDABEX.UMS.Client.Utils.Enumerations.ClientExceptionName.NoStockClassSelected));
                        else
                            return string.Empty;
                    }
                }
                return sb.ToString();
            }
        }
        #endregion

        #region IsValidated Property
        /// <summary>
        /// Nothing in this class sets it back to false, so once any command runs, errors keep
        /// showing. A change re-raises every property so bindings query the indexer again.
        /// </summary>
        public bool IsValidated
        {
            get
            {
                return _IsValidated;
            }
            private set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;
                    NotifyAllPropertiesChanged();
                }
            }
        }
        #endregion

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Reads the permission, creates the collections and default values, and wires the three
        /// commands. It then defines the table schemas and ends with PrePopulate, which makes
        /// synchronous remote calls and needs the collections created first.
        /// </summary>
        public ProxyVotingControlPanelPrintBallotsViewModel()
        {
            EnterProxyVotesPermissionLevel = (AccessPermission)AccessManager.GetPermission(UMSActivity.LocProxyPanel);

            _StockClasses = new ObservableCollectionFilterConditionsViewModel<IncludeStockClassViewModel>();
            // Orders the stock class view by code; AllItems keeps insertion order.
            _StockClasses.AllItemsView.SortDescriptions.Add(new SortDescription("StockClassCode", ListSortDirection.Ascending));
            _BallotsFor = new ObservableCollection<BallotsForViewModel>();
            _SortOptions = new ObservableCollection<PrintBallotsSortOptionsViewModel>();
            _IsLimitByStockClass = false;
            _IsFilteredBetween = false;
            _IsUpdateDateMailedChecked = false;
            // Set through the properties, so change notifications are raised, unlike the flags
            // just above.
            MinShareAmount = 0.00000m;
            MaxShareAmount = 999999999.99999m;

            _PreviewCommand = new DelegateCommand(DoPreviewCommand, CanDoPreviewCommand);
            _PrintCommand = new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
            _ExportCommand = new DelegateCommand(DoExportCommand, CanDoExportCommand);

            dtbSortOrder = new System.Data.DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));

            dtbStockClasses = new System.Data.DataTable("StockClass");
            dtbStockClasses.Columns.Add("StockClassID");
            dtbStockClasses.Columns.Add("StockClassCode", typeof(System.String));
            dtbStockClasses.Columns.Add("StockClassDesc", typeof(System.String));

            // Must stay after the collection setup, because PrePopulate clears and fills those
            // collections.
            PrePopulate();
        }

        #endregion

        #region Commands
        /// <summary>
        /// Reloads the stock classes and the ballot-for list from the server for the current
        /// company and appends the sort options. It selects the first item of each list. Errors are
        /// shown in a message box instead of being thrown, and the finally block always lowers the
        /// IsPrePopulating counter.
        /// </summary>
        public void PrePopulate()
        {
            lock (PrePopulateLock)
            {
                int i = 0;
                IsPrePopulating = true;
                try
                {

                    #region Update lists/controls content
                    StockClasses.ClearItems();
                    BallotsFor.Clear();

                    // Each stock class arrives unselected; selection is set later through the
                    // bound IsSelected.
                    foreach (StockClassModel StockClass in RemoteObjects.Invoke((ICompany r) => r.GetCompanyStockClasses(AccessManager.CompanyID)))
                    {
                        var svm = new IncludeStockClassViewModel(StockClass);
                        StockClasses.AllItems.Add(svm);
                    }

                    // The returned DataSet must contain tables named dtbBallotsFor and
                    // dtbSortOptions, each with CONST_VAL and CONST_NAME columns. CONST_VAL is
                    // converted to int through its string form, so a non-numeric value throws and
                    // lands in the catch below.
                    DataSet ds = RemoteObjects.Invoke((ILocation r) => r.GetPrintBallotsComboOptions(AccessManager.CompanyID));
                    dtbBallotFor = ds.Tables["dtbBallotsFor"];
                    dtbSortOptions = ds.Tables["dtbSortOptions"];

                    i = dtbBallotFor.Rows.Count;
                    for (int j = 0; j < i; j++)
                    {
                        var bvm = new BallotsForViewModel();
                        bvm.BallotsForID = Convert.ToInt32(dtbBallotFor.Rows[j]["CONST_VAL"].ToString());
                        bvm.BallotsForDesc = dtbBallotFor.Rows[j]["CONST_NAME"].ToString();
                        BallotsFor.Add(bvm);
                    }
                    // FirstOrDefault gives null when the server returns no rows, and later report
                    // runs dereference this selection.
                    SelectedBallotsFor = BallotsFor.FirstOrDefault();

                    i = dtbSortOptions.Rows.Count;
                    for (int j = 0; j < i; j++)
                    {
                        var pbsovm = new PrintBallotsSortOptionsViewModel();
                        pbsovm.SortOptionID = Convert.ToInt32(dtbSortOptions.Rows[j]["CONST_VAL"].ToString());
                        pbsovm.SortOptionDesc = dtbSortOptions.Rows[j]["CONST_NAME"].ToString();
                        SortOptions.Add(pbsovm);
                    }
                    SelectedSortOption = SortOptions.FirstOrDefault();
                    #endregion
                }
                catch (FacadeException FEx)
                {
                    // Facade errors are shown as they are; any other exception is shown as a Logic
                    // error.
                    this.ShowMessageBox(FEx);
                }
                catch (Exception Ex)
                {
                    this.ShowMessageBox(Ex, ErrorType.Logic);
                }
                finally
                {
                    IsPrePopulating = false;
                }
            }
        }
        /// <summary>
        /// Preview flow: validate, stop on an invalid filter, otherwise open the ballot report for
        /// preview.
        /// </summary>
        public void DoPreviewCommand()
        {
            if (!CanDoPreviewCommand()) return;
            IsValidated = true;
            // Called as well because the IsValidated setter notifies only on change, so later
            // clicks still refresh the error display.
            NotifyAllPropertiesChanged();

            int iActiveStockClasses = this.StockClasses.AllItems.Where(o => o.IsSelected).Count();

            // The same two rules as the indexer. The command returns without a message box; the
            // reason is only available through the indexer's error text.
            if (IsFilteredBetween && MinShareAmount > MaxShareAmount)
            {
                return;
            }
            if (IsLimitByStockClass && iActiveStockClasses <= 0)
            {
                return;
            }

            ShowProxyVotingBallotReport(ReportAction.Preview);
        }
        /// <summary>
        /// Always true, so the guard at the top of DoPreviewCommand never stops it.
        /// </summary>
        public bool CanDoPreviewCommand()
        {
            return true;
        }
        /// <summary>
        /// Same steps as preview, but the report is sent straight to the printer.
        /// </summary>
        public void DoPrintCommand()
        {
            if (!CanDoPrintCommand()) return;
            IsValidated = true;
            NotifyAllPropertiesChanged();

            int iActiveStockClasses = this.StockClasses.AllItems.Where(o => o.IsSelected).Count();

            if (IsFilteredBetween && MinShareAmount > MaxShareAmount)
            {
                return;
            }
            if (IsLimitByStockClass && iActiveStockClasses <= 0)
            {
                return;
            }

            ShowProxyVotingBallotReport(ReportAction.Directprint);
        }
        public bool CanDoPrintCommand()
        {
            return true;
        }
        /// <summary>
        /// Same steps as preview, but the report is exported to PDF.
        /// </summary>
        public void DoExportCommand()
        {
            if (!CanDoExportCommand()) return;
            IsValidated = true;
            NotifyAllPropertiesChanged();

            int iActiveStockClasses = this.StockClasses.AllItems.Where(o => o.IsSelected).Count();

            if (IsFilteredBetween && MinShareAmount > MaxShareAmount)
            {
                return;
            }
            if (IsLimitByStockClass && iActiveStockClasses <= 0)
            {
                return;
            }

            ShowProxyVotingBallotReport(ReportAction.ExportPDF);
        }
        public bool CanDoExportCommand()
        {
            return true;
        }
        #endregion

        #region Additional Methods
        /// <summary>
        /// Builds the inputs for the fixed report and runs it with the given action. Facade and
        /// other errors are shown in a "Print Ballots" message box owned by Owner and are not
        /// rethrown.
        /// </summary>
        public void ShowProxyVotingBallotReport(ReportAction rptAction)
        {
            int reportID = 0;
            // This one report ID is used for the report list lookup, the document name and the
            // data request.
            reportID = 188;

            try
            {
                DataSet ds = new DataSet();
                // Copy is needed because a DataTable can belong to only one DataSet, and
                // dtbSortOrder is reused on every run.
                ds.Tables.Add(GetSortOrder().Copy());
                string strStockClasses = null;
                // Remains null unless limiting by stock class, and is passed that way to both
                // remote calls.
                if (IsLimitByStockClass)
                {
                    strStockClasses = GetStockClasses();
                }

                DataTable dtbReportInfo = RemoteObjects.Invoke((IReport r) => r.GetReportListDetail((int)reportID));

                int intReportQueryID = 0;
                // ReportQueryID comes from the first detail row; it stays 0 when the lookup
                // returns no rows.
                if (dtbReportInfo.Rows.Count != 0)
                {
                    intReportQueryID = (int)dtbReportInfo.Rows[0]["ReportQueryID"];
                }

                // Attached so the report form can ask for parameter values through SetParams while
                // generating. The handler is removed afterwards so handlers do not build up on the
                // shared ReportBase.
                NordabexReportBaseForm.SetObjectParams delSetParams = new NordabexReportBaseForm.SetObjectParams(SetParams);

                ReportBase.SetParameters += delSetParams;
                // OwnerForm must be a NordabexBaseForm, or the cast throws and the generic error
                // box is shown.
                ReportBase.OpenForm = (NordabexBaseForm)OwnerForm;
                ReportBase.Text = string.Empty;
                ReportDocument rptDocument = new ReportDocument();
                // The new ReportDocument created just above is replaced by the manager's result.
                // When that result is null, neither the date-mailed update nor report generation
                // happens.
                rptDocument = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable((int)reportID, AccessManager.CompanyID, 0, AccessManager.UserIDNo));
                if (rptDocument != null)
                {
                    // The date-mailed update runs before the report data is fetched, using the
                    // same ballot-for, range and stock class filters as the report.
                    if (IsUpdateDateMailedChecked)
                    {
                        RemoteObjects.Invoke((ILocation r) => r.UpdateProxyVotingBallotDateMailed(AccessManager.CompanyID,
                                                                                     SelectedBallotsFor.BallotsForID,
                                                                                     IsFilteredBetween,
                                                                                     MinShareAmount,
                                                                                     MaxShareAmount,
                                                                                     strStockClasses,
                                                                                     IsLimitByStockClass,
                                                                                     AccessManager.UserIDNo));
                    }
                    // The report data request also receives the date-mailed flag, the chosen sort
                    // option and the query ID. The rendered document is given ds, which holds the
                    // sort-order table.
                    ReportBase.GenerateReport(rptAction, RemoteObjects.Invoke((IReport r) => r.GetProxyVotingBallotReportData((int)reportID,
                                                                                                  AccessManager.CompanyID,
                                                                                                  SelectedBallotsFor.BallotsForID,
                                                                                                  IsFilteredBetween,
                                                                                                  MinShareAmount,
                                                                                                  MaxShareAmount,
                                                                                                  IsUpdateDateMailedChecked,
                                                                                                  SelectedSortOption.SortOptionID,
                                                                                                  strStockClasses,
                                                                                                  IsLimitByStockClass,
                                                                                                  intReportQueryID)), rptDocument, ds);
                }
                ReportBase.SetParameters -= delSetParams;
            }
            catch (FacadeException FEx)
            {
                MessageBox.Show(Owner, FEx.Message, "Print Ballots", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Owner, CustomMessage.Get(Ex, ErrorType.Logic), "Print Ballots", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Replaces the single row with the current sort option's ID and description. With no sort
        /// option selected this throws, and the caller's catch shows the error.
        /// </summary>
        private DataTable GetSortOrder()
        {
            dtbSortOrder.Clear();

            DataRow dr = dtbSortOrder.NewRow();
            dr["OrderBy"] = SelectedSortOption.SortOptionID;
            dr["OrderByDisplay"] = SelectedSortOption.SortOptionDesc;
            dtbSortOrder.Rows.Add(dr);

            return dtbSortOrder;
        }
        /// <summary>
        /// Example: selected IDs 3 and 7 build "3,7,", and Trim(',') turns it into "3,7". With
        /// nothing selected the result is an empty string.
        /// </summary>
        private string GetStockClasses()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var StockClass in this.StockClasses.AllItems.Where(o => o.IsSelected))
            {
                builder.Append(StockClass.StockClassID);
                builder.Append(",");
            }
            string strStockClasses = builder.ToString();
            if (strStockClasses != null)
                strStockClasses = strStockClasses.Trim(',');
            return strStockClasses;
        }
        /// <summary>
        /// For each of the three named parameters the report defines, replaces its current values
        /// with one discrete value taken from the filter properties. A parameter the report lacks
        /// is skipped.
        /// </summary>
        private void SetParams()
        {
            ParameterField objParams = new ParameterField();
            objParams = ReportBase.Report.ParameterFields.Find("prmIsFilteredBetween", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = IsFilteredBetween;
                objParams.CurrentValues.Add(objDiscerete);
            }

            objParams = ReportBase.Report.ParameterFields.Find("prmMinShareAmount", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = MinShareAmount;
                objParams.CurrentValues.Add(objDiscerete);
            }
            objParams = ReportBase.Report.ParameterFields.Find("prmMaxShareAmount", null);
            if (objParams != null)
            {
                objParams.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = MaxShareAmount;
                objParams.CurrentValues.Add(objDiscerete);
            }
        }
        #endregion
    }

    #region IncludeStockClassViewModel

    /// <summary>
    /// Stock class item with a selection flag for the filter list. Its display text is "code -
    /// description", built once in the constructor, so later changes to the code or description do
    /// not update it.
    /// </summary>
    public class IncludeStockClassViewModel : StockClassViewModel, ISelectable, IDisplayName
    {

        #region Constructor
        private bool _IsSelected;
        private string _DisplayName;

        public IncludeStockClassViewModel(StockClassModel Model) : base(Model)
        {
            _DisplayName = StockClassCode + " - " + StockClassDesc;
        }
        #endregion
        #region Data/Properties
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    _IsSelected = value;
                    OnPropertyChanged(() => IsSelected);
                }
            }
        }
        #endregion

        #region DisplayName Property
        public string DisplayName
        {
            get { return _DisplayName; }
        }
        #endregion
    }
    #endregion

    #region BallotsForViewModel
    /// <summary>
    /// ID and description pair built from one CONST_VAL/CONST_NAME row; the ID is what the report
    /// calls receive.
    /// </summary>
    public class BallotsForViewModel : ViewModelBase
    {
        private int _BallotsForID;
        private string _BallotsForDesc;

        #region Properties

        #region _BallotsForID property
        public int BallotsForID
        {
            get { return _BallotsForID; }
            set
            {
                if (_BallotsForID != value)
                {
                    _BallotsForID = value;
                    OnPropertyChanged(() => BallotsForID);
                }
            }
        }

        #endregion

        #region _BallotsForDesc property

        public string BallotsForDesc
        {
            get { return _BallotsForDesc; }
            set
            {
                if (_BallotsForDesc != value)
                {
                    _BallotsForDesc = value;
                    OnPropertyChanged(() => BallotsForDesc);
                }
            }
        }
        #endregion
        #endregion

    }
    #endregion

    #region PrintBallotsSortOptionsViewModel
    /// <summary>
    /// ID and description pair for one sort choice; GetSortOrder writes the ID into OrderBy and the
    /// description into OrderByDisplay.
    /// </summary>
    public class PrintBallotsSortOptionsViewModel : ViewModelBase
    {
        private int _SortOptionID;
        private string _SortOptionDesc;

        #region Properties

        #region _SortOptionID property
        public int SortOptionID
        {
            get { return _SortOptionID; }
            set
            {
                if (_SortOptionID != value)
                {
                    _SortOptionID = value;
                    OnPropertyChanged(() => SortOptionID);
                }
            }
        }

        #endregion

        #region _SortOptionDesc property

        public string SortOptionDesc
        {
            get { return _SortOptionDesc; }
            set
            {
                if (_SortOptionDesc != value)
                {
                    _SortOptionDesc = value;
                    OnPropertyChanged(() => SortOptionDesc);
                }
            }
        }
        #endregion
        #endregion

    }
    #endregion
}
