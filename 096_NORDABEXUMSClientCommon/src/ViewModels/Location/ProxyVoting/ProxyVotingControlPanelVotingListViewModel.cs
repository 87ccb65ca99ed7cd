/*
 * Drives the voting-list page of the proxy-voting panel: the user picks a voting type and a sort
 * option, can limit the list to a share-amount range, and then previews, prints or exports a
 * report. On construction PrePopulate fills both pickers from one remote call, selecting the first
 * entry of each. Each command turns validation on, stops when the share range is inverted, and
 * otherwise calls ShowVotingListReport. That method maps the voting type to a report, fetches its
 * query ID and data remotely, and hands them to the shared report form, with SetParams attached so
 * the report's share-range parameters are filled from this view model.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Input;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System.Linq;
using System.Windows;
using System;

namespace NORDABEX.UMS.Client.Common.ViewModels.Location.ProxyVoting
{
    public class ProxyVotingControlPanelVotingListViewModel : ProxyVotingControlPanelPageViewModelBase
    {
        #region Properties

        public IWin32Window Owner { get; set; }
        /// <summary>
        /// PrePopulate holds this lock so two loads never clear and refill the collections at once.
        /// </summary>
        private readonly object PrePopulateLock = new object();
        /// <summary>
        /// Counter behind IsPrePopulating; it is true while any load is running, so overlapping
        /// loads keep it true until the last one finishes.
        /// </summary>
        private int _IsPrePopulating;
        public bool IsPrePopulating
        {
            get { return (_IsPrePopulating > 0); }
            private set
            {
                // Interlocked keeps the counter correct when the flag is raised and lowered from
                // different threads.
                if (value)
                    System.Threading.Interlocked.Increment(ref _IsPrePopulating);
                else
                    System.Threading.Interlocked.Decrement(ref _IsPrePopulating);
                OnPropertyChanged(() => IsPrePopulating);
            }
        }

        private ObservableCollection<VotingTypeViewModel> _VotingTypes;
        public ObservableCollection<VotingTypeViewModel> VotingTypes
        {
            get { return _VotingTypes; }
        }

        private VotingTypeViewModel _SelectedVotingType;
        public VotingTypeViewModel SelectedVotingType
        {
            get { return _SelectedVotingType; }
            set
            {
                if (_SelectedVotingType != value)
                {
                    _SelectedVotingType = value;
                    OnPropertyChanged(() => SelectedVotingType);
                }
            }
        }

        private ObservableCollection<VotingListSortOptionsViewModel> _SortOptions;
        public ObservableCollection<VotingListSortOptionsViewModel> SortOptions
        {
            get { return _SortOptions; }
        }

        private VotingListSortOptionsViewModel _SelectedSortOption;
        public VotingListSortOptionsViewModel SelectedSortOption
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

        private bool _IsFilteredBetween;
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

        private decimal _MinShareAmount;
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

        private decimal _MaxShareAmount;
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

        private DelegateCommand _PreviewCommand;
        public ICommand PreviewCommand
        {
            get { return _PreviewCommand; }
        }

        private DelegateCommand _PrintCommand;
        public ICommand PrintCommand
        {
            get { return _PrintCommand; }
        }

        private DelegateCommand _ExportCommand;
        public ICommand ExportCommand
        {
            get { return _ExportCommand; }
        }

        /// <summary>
        /// Reused by SetParams for each value it writes; a fresh instance is created per parameter
        /// before it is added.
        /// </summary>
        private ParameterDiscreteValue objDiscerete;
        /// <summary>
        /// Raw option tables from the last PrePopulate call, replaced on each load.
        /// </summary>
        public DataTable dtbVotingType;
        public DataTable dtbSortOptions;
        /// <summary>
        /// One-row table describing the chosen sort order, created in the constructor and refilled
        /// by GetSortOrder for each report.
        /// </summary>
        public DataTable dtbSortOrder;

        /// <summary>
        /// Error text per property for data binding; before the first command it returns nothing,
        /// so empty fields show no errors.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                if ((IsValidated == false))
                {
                    return string.Empty;
                }

                System.Text.StringBuilder result = new System.Text.StringBuilder(base[columnName]);

                // An empty name asks for errors of the whole object, which also includes the
                // share-range check.
                if (string.IsNullOrEmpty(columnName) || columnName == "MinShareAmount" || columnName == "MaxShareAmount")
                {
                    // With the filter on and minimum 500 above maximum 100 the range message is
                    // added; with the filter off the amounts are never compared.
                    if (this.IsFilteredBetween == true && this.MinShareAmount > this.MaxShareAmount)
                    {
                        result.Append(CustomMessage.Get(Globalization.GetMessage(ClientExceptionName.IDS_MSG_GREATER_THAN_EQUAL_TO), new string[] { "Minimum Share Amount", "Maximum Share Amount" }));
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                return result.ToString();
            }
        }

        private bool _IsValidated;
        /// <summary>
        /// Stays false until a command runs, which keeps the indexer silent while the user is still
        /// entering values.
        /// </summary>
        public bool IsValidated
        {
            get { return _IsValidated; }
            set
            {
                if (_IsValidated != value)
                {
                    _IsValidated = value;
                    // Refreshes every binding so the indexer is queried again now that errors are
                    // to be shown.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        /// <summary>
        /// Single report form reused for every preview, print and export made from this page.
        /// </summary>
        private NordabexReportBaseForm ReportBase = new NordabexReportBaseForm();

        #endregion

        #region Constructor

        public ProxyVotingControlPanelVotingListViewModel() 
        {
            _VotingTypes = new ObservableCollection<VotingTypeViewModel>();
            _SortOptions = new ObservableCollection<VotingListSortOptionsViewModel>();
            _IsFilteredBetween = false;
            // Default range is 0 to 999999999.99999 with the filter off, so the amounts only
            // matter once the user turns filtering on.
            MinShareAmount = 0.00000M;
            MaxShareAmount = 999999999.99999M;

            _PreviewCommand = new DelegateCommand(DoPreviewCommand, CanDoPreviewCommand);
            _PrintCommand = new DelegateCommand(DoPrintCommand, CanDoPrintCommand);
            _ExportCommand = new DelegateCommand(DoExportCommand, CanDoExportCommand);
            // The table name and both string columns are fixed here, and GetSortOrder fills rows
            // using those column names.
            dtbSortOrder = new DataTable("SortBy");
            dtbSortOrder.Columns.Add("OrderBy", typeof(System.String));
            dtbSortOrder.Columns.Add("OrderByDisplay", typeof(System.String));
            // Runs synchronously, so constructing this page blocks until the server returns the
            // options or an error is shown.
            this.PrePopulate();
        }

        #endregion

        #region BackgroundWorkers

        public void PrePopulate()
        {
            lock (PrePopulateLock)
            {
                IsPrePopulating = true;

                try
                {
                    Int32 Cnt = 0;
                    // Cleared first so a repeated load replaces the options instead of appending
                    // to them.
                    VotingTypes.Clear();
                    SortOptions.Clear();

                    // One remote call returns both option tables, looked up by name; each row's
                    // CONST_VAL becomes the ID and CONST_NAME the description.
                    DataSet VotingListComboOptions = RemoteObjects.Invoke<ILocation, DataSet>((r) => r.GetVotingListComboOptions(AccessManager.CompanyID));
                    dtbVotingType = VotingListComboOptions.Tables["dtbVotingType"];
                    dtbSortOptions = VotingListComboOptions.Tables["dtbSortOptions"];

                    Cnt = dtbVotingType.Rows.Count;
                    for (int i = 0; i < Cnt; i++)
                    {
                        var VotingTypeViewModel = new VotingTypeViewModel();

                        VotingTypeViewModel.VotingTypeID = Convert.ToInt32(dtbVotingType.Rows[i]["CONST_VAL"].ToString());
                        VotingTypeViewModel.VotingTypeDesc = dtbVotingType.Rows[i]["CONST_NAME"].ToString();
                        VotingTypes.Add(VotingTypeViewModel);
                    }
                    // Selects the first voting type, or null when the server returned none.
                    SelectedVotingType = VotingTypes.FirstOrDefault();

                    Cnt = dtbSortOptions.Rows.Count;
                    for (int i = 0; i < Cnt; i++)
                    {
                        var VotingListSortOptionsViewModel = new VotingListSortOptionsViewModel();

                        VotingListSortOptionsViewModel.SortOptionID = Convert.ToInt32(dtbSortOptions.Rows[i]["CONST_VAL"].ToString());
                        VotingListSortOptionsViewModel.SortOptionDesc = dtbSortOptions.Rows[i]["CONST_NAME"].ToString();
                        SortOptions.Add(VotingListSortOptionsViewModel);
                    }
                    SelectedSortOption = SortOptions.FirstOrDefault();
                }
                catch (FacadeException ex)
                {
                    // Load failures are shown to the user and not rethrown, leaving the pickers
                    // with whatever was added before the failure.
                    this.ShowMessageBox(ex);
                }
                catch (Exception ex)
                {
                    this.ShowMessageBox(ex);
                }
                finally
                {
                    // Runs on success and failure, so the busy flag always falls back once the
                    // load ends.
                    IsPrePopulating = false;
                }
            }

        }

        #endregion

        #region Command Modules

        
        public void DoPreviewCommand()
        {
            if (CanDoPreviewCommand() == false)
            {
                return;
            }

            IsValidated = true;
            // Sent again because the IsValidated setter notifies only on a change, so from the
            // second click onward this call refreshes the errors.
            NotifyAllPropertiesChanged();

            // Same range rule as the indexer; an inverted range shows its message and produces no
            // report.
            if (this.IsFilteredBetween == true && this.MinShareAmount > this.MaxShareAmount)
            {
                return;
            }
            ShowVotingListReport(ControlEnumerations.ReportAction.Preview);
        }

        public bool CanDoPreviewCommand()
        {
            return true;
        }

        public void DoPrintCommand()
        {
            if (CanDoPrintCommand() == false)
            {
                return;
            }

            IsValidated = true;
            NotifyAllPropertiesChanged();

            if (this.IsFilteredBetween == true && this.MinShareAmount > this.MaxShareAmount)
            {
                return;
            }

            ShowVotingListReport(ControlEnumerations.ReportAction.Print);
        }

        public bool CanDoPrintCommand()
        {
            return true;
        }

        public void DoExportCommand()
        {
            if (CanDoExportCommand() == false)
            {
                return;
            }

            IsValidated = true;
            NotifyAllPropertiesChanged();

            if (this.IsFilteredBetween == true && this.MinShareAmount > this.MaxShareAmount)
            {
                return;
            }

            ShowVotingListReport(ControlEnumerations.ReportAction.Export);
        }

        public bool CanDoExportCommand()
        {
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Shared by all three commands; rptAction decides whether the report is previewed, printed
        /// or exported.
        /// </summary>
        public void ShowVotingListReport(ControlEnumerations.ReportAction rptAction)
        {
            Int32 reportID;
            try
            {
                // Voting type 1 picks the thumb report and 2 the proxy-form report; any other ID
                // leaves reportID at 0.
                reportID = 0;
                if (SelectedVotingType.VotingTypeID == 1)
                    reportID = (Int32)AvailableReports.VotingList_Thumb;
                else if (SelectedVotingType.VotingTypeID == 2)
                    reportID = (Int32)AvailableReports.VotingList_ProxyForm;

                DataSet dstReport = new DataSet();

                // A copy is added because the reused sort table cannot belong to more than one
                // DataSet, and each call builds a new one.
                dstReport.Tables.Add(this.GetSortOrder().Copy());

                DataTable ReportList = RemoteObjects.Invoke<IReport, DataTable>((r) => r.GetReportListDetail(reportID));
                var intReportQueryID = 0;
                // The query ID comes from the first row of the report list and stays 0 when the
                // list is empty.
                if (ReportList.Rows.Count != 0)
                {
                    intReportQueryID = (int)ReportList.Rows[0]["ReportQueryID"];
                }

                NordabexReportBaseForm.SetObjectParams cst = new NordabexReportBaseForm.SetObjectParams(SetParams);
                // SetParams is attached for the report generation below and detached again after
                // it.
                ReportBase.SetParameters += cst;

                ReportBase.OpenForm = (System.Windows.Forms.Form)this.OwnerForm;
                ReportBase.Text = string.Empty;

                ReportDocument cryRpt = new ReportDocument();
                cryRpt = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable(reportID, AccessManager.CompanyID, 0, AccessManager.UserIDNo));
                // Data is fetched and the report generated only when a report document was found
                // for this report ID.
                if ((cryRpt != null))
                {
                    // The server query receives every filter: voting type, both share amounts, the
                    // filter flag, sort option and query ID.
                    ReportBase.GenerateReport(rptAction, RemoteObjects.Invoke<IReport, DataSet>((r) => r.GetVotingListReportData(reportID, AccessManager.CompanyID, this.SelectedVotingType.VotingTypeID, this.MinShareAmount, this.MaxShareAmount, this.IsFilteredBetween, this.SelectedSortOption.SortOptionID, intReportQueryID)), cryRpt, dstReport);
                }

                ReportBase.SetParameters -= cst;

            }
            catch (FacadeException ex)
            {
                // Errors are reported in a stop-icon box titled Voting List, owned by Owner; the
                // report is not retried.
                System.Windows.Forms.MessageBox.Show(this.Owner, ex.Message, "Voting List", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(this.Owner, CustomMessage.Get(ex), "Voting List", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Replaces the table's contents with one row: the chosen sort ID, stored as text, and its
        /// description.
        /// </summary>
        private DataTable GetSortOrder()
        {
            dtbSortOrder.Clear();

            System.Data.DataRow SortByRow = dtbSortOrder.NewRow();
            SortByRow["OrderBy"] = this.SelectedSortOption.SortOptionID;
            SortByRow["OrderByDisplay"] = this.SelectedSortOption.SortOptionDesc;
            dtbSortOrder.Rows.Add(SortByRow);

            return dtbSortOrder;
        }

        /// <summary>
        /// Writes the filter flag and both share amounts into the report's parameters of the same
        /// names; a parameter the report lacks is skipped.
        /// </summary>
        private void SetParams()
        {
            var prmIsFilteredBetween = new ParameterField();
            prmIsFilteredBetween = ReportBase.Report.ParameterFields.Find("prmIsFilteredBetween", null);
            if ((prmIsFilteredBetween != null))
            {
                // Existing values are cleared first, so each parameter ends up holding exactly one
                // value.
                prmIsFilteredBetween.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.IsFilteredBetween;
                prmIsFilteredBetween.CurrentValues.Add(objDiscerete);
            }

            var prmMinShareAmount = new ParameterField();
            prmMinShareAmount = ReportBase.Report.ParameterFields.Find("prmMinShareAmount", null);
            if ((prmMinShareAmount != null))
            {
                prmMinShareAmount.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.MinShareAmount;
                prmMinShareAmount.CurrentValues.Add(objDiscerete);
            }

            var prmMaxShareAmount = new ParameterField();
            prmMaxShareAmount = ReportBase.Report.ParameterFields.Find("prmMaxShareAmount", null);
            if ((prmMaxShareAmount != null))
            {
                prmMaxShareAmount.CurrentValues.Clear();
                objDiscerete = null;
                objDiscerete = new ParameterDiscreteValue();
                objDiscerete.Value = this.MaxShareAmount;
                prmMaxShareAmount.CurrentValues.Add(objDiscerete);
            }
        }

        # endregion
    }
}
