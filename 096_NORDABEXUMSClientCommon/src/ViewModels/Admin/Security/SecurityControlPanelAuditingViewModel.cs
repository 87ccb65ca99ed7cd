/*
 * Loads audit (user log) entries for a chosen date range from the administration service into a
 * filterable list, and exports a user log report for the same range. Initialization calls
 * RefreshCore directly, and the refresh command validates the dates before calling the base
 * RefreshAsync. RefreshCore clears the list, fetches entries for StartDate to EndDate, adds them
 * in one deferred batch and re-applies the filter. Export sends the dates, plus the user, action
 * and customer IDs taken from the rows the filter currently shows, to the report service, then
 * builds the report with the dates written into its parameters. Every command is disabled while
 * IsRefreshing is true, and OnIsRefreshingChanged re-queries them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using System.Linq.Expressions;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Admin.Security;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin.Security
{
    using ReportDocumentName = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
    using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;
    using ReportAction = NORDABEX.UMS.FWK.UI.ControlEnumerations.ReportAction;
    public class SecurityControlPanelAuditingViewModel : SecurityControlPanelPageViewModelBase
    {
        /// <summary>
        /// Holds the fetched entries (AllItems), the displayed ones (DisplayItems) and the
        /// selection; the list properties below only forward to it.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<UserLogReportEntryViewModel> _FilterConditions;

        /// <summary>
        /// Date range used both for fetching entries and for the exported report; the constructor
        /// sets it to today and tomorrow.
        /// </summary>
        private DateTime _StartDate;
        private DateTime _EndDate;
        private bool _ShowSearchInResults;

        private readonly DelegateCommand _RefreshCommand;
        private readonly DelegateCommand _ExportCommand;
        private readonly DelegateCommand _RequestStartDateFocusCommand;
        private readonly DelegateCommand _RequestEndDateFocusCommand;
        private readonly DelegateCommand _RequestFilterFocusCommand;

        /// <summary>
        /// Kept so DoExportCommand can test which fields are in ActiveFilterFields; only the user,
        /// action and customer fields are tested there.
        /// </summary>
        private readonly FilterFieldInfo UserDisplayNameFilterField;
        private readonly FilterFieldInfo MachineNameFilterField;
        private readonly FilterFieldInfo LogActionDescFilterField;
        private readonly FilterFieldInfo CustomerAccountNoFilterField;
        private readonly FilterFieldInfo ParametersFilterField;

        public BindingListFilterConditionsViewModel<UserLogReportEntryViewModel> FilterConditions
        {
            get { return _FilterConditions; }
        }
        public IEnumerable<UserLogReportEntryViewModel> AllAuditEntries
        {
            get { return FilterConditions.AllItems; }
        }
        public IEnumerable<UserLogReportEntryViewModel> DisplayAuditEntries
        {
            get { return FilterConditions.DisplayItems; }
        }
        public UserLogReportEntryViewModel SelectedAuditEntry
        {
            get { return FilterConditions.SelectedItem; }
            set { FilterConditions.SelectedItem = value; }
        }

        /// <summary>
        /// Validation rule tied to IsStartDateBeforeEndDate; because that check uses &lt;=, equal
        /// dates pass.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsStartDateBeforeEndDate), ClientExceptionName.START_DATE_BEFORE_END_DATE, "Start Date", "End Date")]
        public DateTime StartDate
        {
            get { return _StartDate; }
            set
            {
                // Skipping equal values avoids redundant notifications; a real change also
                // notifies IsStartDateBeforeEndDate so the date-order rule is read again.
                if (_StartDate == value)
                {
                    return;
                }

                _StartDate = value;
                OnPropertyChanged(() => StartDate);
                OnPropertyChanged(() => IsStartDateBeforeEndDate);
            }
        }
        public DateTime EndDate
        {
            get { return _EndDate; }
            set
            {
                if (_EndDate == value)
                {
                    return;
                }

                _EndDate = value;
                OnPropertyChanged(() => EndDate);
                OnPropertyChanged(() => IsStartDateBeforeEndDate);
            }
        }
        /// <summary>
        /// True when the start is not after the end: with the defaults, start today at midnight and
        /// end tomorrow at midnight, it is true, and two equal times are true as well.
        /// </summary>
        public bool IsStartDateBeforeEndDate
        {
            get { return StartDate <= EndDate; }
        }

        /// <summary>
        /// Set to true by the filter-focus command; nothing in this class sets it back to false.
        /// </summary>
        public bool ShowSearchInResults
        {
            get { return _ShowSearchInResults; }
            set
            {
                if (_ShowSearchInResults == value)
                {
                    return;
                }

                _ShowSearchInResults = value;
                OnPropertyChanged(() => ShowSearchInResults);
            }
        }

        public ICommand RefreshCommand
        {
            get { return _RefreshCommand; }
        }
        public ICommand ExportCommand
        {
            get { return _ExportCommand; }
        }
        public ICommand RequestStartDateFocusCommand
        {
            get { return _RequestStartDateFocusCommand; }
        }
        public ICommand RequestEndDateFocusCommand
        {
            get { return _RequestEndDateFocusCommand; }
        }
        public ICommand RequestFilterFocusCommand
        {
            get { return _RequestFilterFocusCommand; }
        }

        /// <summary>
        /// Raised through RaiseEvent by the focus commands and by OnGroupDeactivated, to ask the
        /// view to move keyboard focus or to end a filter edit.
        /// </summary>
        public event EventHandler RequestStartDateFocus;
        public event EventHandler RequestEndDateFocus;
        public event EventHandler RequestFilterFocus;
        public event EventHandler RequestEndFilterEdit;
        #region Initialize

        public SecurityControlPanelAuditingViewModel()
        {
            _FilterConditions = new BindingListFilterConditionsViewModel<UserLogReportEntryViewModel>();
            _FilterConditions.SelectedItemChanged += FilterConditions_SelectedItemChanged;
            // Each filter field pairs a localized grid header with an entry property name given as
            // plain text; the returned objects are stored for the export step.
            UserDisplayNameFilterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Auditing.UserDisplayName"), "UserDisplayName");
            MachineNameFilterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Auditing.MachineName"), "MachineName");
            LogActionDescFilterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Auditing.LogActionDesc"), "LogActionDesc");
            CustomerAccountNoFilterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Auditing.CustomerAccountNo"), "CustomerAccountNo");
            ParametersFilterField = _FilterConditions.AddFilterField(ResourceHolder.GetGridHeaders("Auditing.LimitParameters"), "LimitParameters");

            // The default range covers today: from midnight today to midnight tomorrow.
            _StartDate = DateTime.Today;
            _EndDate = DateTime.Today.AddDays(1);

            // All five CanExecute checks return !IsRefreshing, and each action checks it again
            // before running.
            _RefreshCommand = new DelegateCommand(DoRefreshCommand, CanDoRefreshCommand);
            _ExportCommand = new DelegateCommand(DoExportCommand, CanDoExportCommand);
            _RequestStartDateFocusCommand = new DelegateCommand(DoRequestStartDateFocusCommand, CanDoRequestStartDateFocusCommand);
            _RequestEndDateFocusCommand = new DelegateCommand(DoRequestEndDateFocusCommand, CanDoRequestEndDateFocusCommand);
            _RequestFilterFocusCommand = new DelegateCommand(DoRequestFilterFocusCommand, CanDoRequestFilterFocusCommand);
        }
        #endregion

        #region Event Handlers      

        /// <summary>
        /// SelectedAuditEntry only forwards FilterConditions.SelectedItem, so a selection change
        /// made in the filter model is announced again under this property's name.
        /// </summary>
        private void FilterConditions_SelectedItemChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => SelectedAuditEntry);
        }
        #endregion

        #region Command Handlers
        private void DoRefreshCommand()
        {
            if (!CanDoRefreshCommand())
            {
                return;
            }

            // IsValidating is switched on before IsValid is read; on invalid input the method
            // returns with it still true, otherwise it is switched off after RefreshAsync returns.
            IsValidating = true;

            if (!IsValid)
            {
                return;
            }

            RefreshAsync();

            IsValidating = false;
        }
        private bool CanDoRefreshCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// Writes StartDate and EndDate into the report's prmFromDate and prmToDate parameters. A
        /// missing report, parameter collection or parameter is skipped, and each parameter's
        /// current values are cleared first so that it holds exactly one value.
        /// </summary>
        private void SetParams(NordabexReportBaseForm objReportBase)
        {
            var fromDate = objReportBase?.Report?.ParameterFields?.Find("prmFromDate", null);
            if (fromDate != null)
            {
                fromDate.CurrentValues.Clear();
                fromDate.CurrentValues.Add(new CrystalDecisions.Shared.ParameterDiscreteValue { Value = StartDate });
            }

            var toDate = objReportBase?.Report?.ParameterFields?.Find("prmToDate", null);
            if (toDate != null)
            {
                toDate.CurrentValues.Clear();
                toDate.CurrentValues.Add(new CrystalDecisions.Shared.ParameterDiscreteValue { Value = EndDate });
            }
        }

        private void DoExportCommand()
        {
            if (!CanDoExportCommand())
            {
                return;
            }

            // Both results stay null if either remote call throws; the check after the try block
            // relies on this to stop before building the report.
            DataSet objResultData = null;
            DataTable objReportDocumentName = null;

            // The finally block resets the wait cursor whatever the remote calls do.
            UseWaitCursor = true;

            try
            {
                var Parameters = new UserLogReportParameters
                {
                    FromDate = StartDate,
                    ToDate = EndDate
                };

                // With no filter values only the date range is sent, and the ID arrays keep
                // whatever UserLogReportParameters gives them.
                if (FilterConditions.HasFilterConditionValues)
                {
                    // Only the user, action and customer fields map to report parameters; a
                    // machine-name or parameters filter has no counterpart here.
                    FilterFieldInfo[] FilterFields = FilterConditions.ActiveFilterFields.ToArray();

                    Boolean IncludesUserDisplayNameFilter = FilterFields.Contains(UserDisplayNameFilterField);
                    Boolean IncludesLogActionDescFilter = FilterFields.Contains(LogActionDescFilterField);
                    Boolean IncludesCustomerAccountNoFilter = FilterFields.Contains(CustomerAccountNoFilterField);

                    // Each dictionary is keyed by the value itself and works as a set, so each ID
                    // or action appears once.
                    Dictionary<Int32, Int32> UserIDNos = new Dictionary<Int32, Int32>();
                    Dictionary<LogAction, LogAction> LogActions = new Dictionary<LogAction, LogAction>();
                    Dictionary<Int32, Int32> CustomerIDs = new Dictionary<Int32, Int32>();

                    // IDs come from DisplayItems, the rows the current filter shows, so a text
                    // filter becomes ID lists. For example, displayed rows with UserIDNo 5, 5, 0
                    // and 7 give UserIDNos holding 5 and 7, because zero and repeats are skipped.
                    foreach (UserLogReportEntryViewModel o in FilterConditions.DisplayItems)
                    {
                        if (IncludesUserDisplayNameFilter && o.UserIDNo > 0 && UserIDNos.ContainsKey(o.UserIDNo) == false)
                        {
                            UserIDNos.Add(o.UserIDNo, o.UserIDNo);
                        }

                        // The enum's default value is left out, like the zero IDs.
                        if (IncludesLogActionDescFilter && o.LogAction != default(LogAction) && LogActions.ContainsKey(o.LogAction) == false)
                        {
                            LogActions.Add(o.LogAction, o.LogAction);
                        }

                        if (IncludesCustomerAccountNoFilter && o.CustomerID > 0 && CustomerIDs.ContainsKey(o.CustomerID) == false)
                        {
                            CustomerIDs.Add(o.CustomerID, o.CustomerID);
                        }
                    }

                    Parameters.UserIDNos = UserIDNos.Values.ToArray();
                    Parameters.LogActions = LogActions.Values.ToArray();
                    Parameters.CustomerIDs = CustomerIDs.Values.ToArray();
                }

                // Both the report data and the document name table are fetched inside the try, so
                // a failure in either shows a message instead of escaping the command.
                objResultData = RemoteObjects.Invoke<IReport, DataSet>(r => r.GetUserLogReportData(Parameters));
                objReportDocumentName = ReportingUtils.GetReportDocumentNameDataTable((int)ReportDocumentName.UserLogReport, AccessManager.CompanyID, 0, AccessManager.UserIDNo);
            }
            catch (FacadeException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception Exception)
            {
                this.ShowMessageBox(Exception, ErrorType.Error);
            }
            finally
            {
                UseWaitCursor = false;
            }

            // Stops here when either fetch failed; a message has already been shown.
            if (objResultData == null || objReportDocumentName == null)
            {
                return;
            }

            try
            {
                NordabexReportBaseForm reportBase = new NordabexReportBaseForm();
                NordabexReportBaseForm.SetObjectParams objSetObjectParams;
                // The delegate captures reportBase, so when the form raises SetParameters,
                // SetParams writes the current dates into that form's report. It is attached
                // before generation and detached after it.
                objSetObjectParams = delegate
                {
                    SetParams(reportBase);
                };

                reportBase.SetParameters += objSetObjectParams;
                reportBase.Text = string.Empty;

                // If no report document comes back, generation is skipped and no message is shown.
                var objReportDocument = AccessManager.ReportManager.GetReportDocument(ReportingUtils.GetReportDocumentNameDataTable((int)ReportDocumentName.UserLogReport, AccessManager.CompanyID, 0, AccessManager.UserIDNo));
                if (objReportDocument != null)
                {
                    // The document is refreshed before GenerateReport exports it with the fetched
                    // data set.
                    objReportDocument.Refresh();
                    reportBase.GenerateReport(ReportAction.Export, objResultData, objReportDocument, objResultData);
                }


                reportBase.SetParameters -= objSetObjectParams;
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }
        private bool CanDoExportCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// Only raises an event asking the view to focus the start date.
        /// </summary>
        private void DoRequestStartDateFocusCommand()
        {
            if (!CanDoRequestStartDateFocusCommand())
            {
                return;
            }

            this.RaiseEvent(RequestStartDateFocus);
        }
        private bool CanDoRequestStartDateFocusCommand()
        {
            return !IsRefreshing;
        }

        private void DoRequestEndDateFocusCommand()
        {
            if (!CanDoRequestEndDateFocusCommand())
            {
                return;
            }

            this.RaiseEvent(RequestEndDateFocus);
        }
        private bool CanDoRequestEndDateFocusCommand()
        {
            return !IsRefreshing;
        }

        /// <summary>
        /// ShowSearchInResults is set before the event is raised, so handlers already see the
        /// search area as shown when they move focus.
        /// </summary>
        private void DoRequestFilterFocusCommand()
        {
            if (!CanDoRequestFilterFocusCommand())
            {
                return;
            }

            ShowSearchInResults = true;
            this.RaiseEvent(RequestFilterFocus);
        }
        private bool CanDoRequestFilterFocusCommand()
        {
            return !IsRefreshing;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Initialization runs RefreshCore directly with a null state, so the first load uses the
        /// default one-day range.
        /// </summary>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            RefreshCore(null);
        }

        /// <summary>
        /// Items are cleared before the remote call, so if the fetch throws the list stays empty.
        /// New entries are added as one batch inside DeferUpdate, and ApplyFilter runs after the
        /// batch so the current filter values apply to the new rows.
        /// </summary>
        protected override void RefreshCore(object[] state)
        {
            base.RefreshCore(state);

            FilterConditions.ClearItems();

            var Parameters = new UserLogReportParameters
            {
                FromDate = StartDate,
                ToDate = EndDate
            };

            ModelCollection<UserLogReportEntry> objModelCollection = RemoteObjects.Invoke<IAdministration, ModelCollection<UserLogReportEntry>>(r => r.GetUserLogReportEntries(Parameters));
            using (FilterConditions.DeferUpdate())
            {
                FilterConditions.AllItems.AddRange(
                    objModelCollection.Select(o => new UserLogReportEntryViewModel(o))
                    );
            }

            FilterConditions.ApplyFilter();
        }

        /// <summary>
        /// All five commands depend on IsRefreshing, so every change asks DelegateCommand to
        /// re-query CanExecute, called through ThreadingHelper.SyncInvoke.
        /// </summary>
        protected override void OnIsRefreshingChanged()
        {
            base.OnIsRefreshingChanged();
            ThreadingHelper.SyncInvoke(DelegateCommand.InvalidateRequerySuggested);
        }

        /// <summary>
        /// RequestEndFilterEdit is raised before the base handling, so any filter edit can be ended
        /// while the page is still active.
        /// </summary>
        protected override void OnGroupDeactivated(CancelEventArgs e)
        {
            this.RaiseEvent(RequestEndFilterEdit);
            base.OnGroupDeactivated(e);
        }
        #endregion
    }
}
