/*
 * Validates a payment lockbox file chosen on the previous wizard page and lets the user correct
 * the records before moving on. On forward activation the whole file is read and sent to a remote
 * process, and a 250 ms timer polls that process's status until it finishes. The timer then loads
 * the returned container into the full record list and rebuilds the displayed list, which can be
 * filtered to error rows only. Edits to records re-raise the error state. Revalidate resubmits
 * only the included records through the same polling path. ActiveProcessID, Mode and
 * ValidationResult are shared by the start, poll and teardown steps, so the remote process is
 * freed and cleared before results are rebuilt or discarded.
 */
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Transactions;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.PaymentImport;
using NORDABEX.UMS.Shared.Models.Search;
using NORDABEX.UMS.Shared.Models.Search.CustomerLocation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using SearchType = NORDABEX.UMS.Shared.Models.Search.SearchType;

namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    public class ImportPaymentsValidationPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Tracks which validation is running. Activation is the file check started when the page
        /// opens, Grid is a resubmission of edited rows, and any value other than None blocks
        /// moving next.
        /// </summary>
        private enum ValidationMode
        {
            None,
            Activation,
            Grid
        }

        /// <summary>
        /// Bound command that previews the error report; it is enabled only while at least one
        /// record has errors.
        /// </summary>
        public DelegateCommand GenerateReportCommand { get; private set; }

        /// <summary>
        /// Every record from the last completed validation. Its ListChanged handler turns item
        /// edits into total, error and ItemChanged notifications.
        /// </summary>
        private readonly SortableBindingList<PaymentRecordViewModel> _PaymentRecordsList;
        /// <summary>
        /// The rows actually shown: either the same view model instances as the full list, or only
        /// its error records, rebuilt by ApplyErrorFilter.
        /// </summary>
        private readonly SortableBindingList<PaymentRecordViewModel> _DisplayPaymentRecordsList;

        /// <summary>
        /// Fires every 250 ms while a remote validation runs; each tick stops it and restarts it
        /// only if the process is still working.
        /// </summary>
        private readonly System.Timers.Timer QueryStatusTimer;

        private string _ProgressMessage;
        private int _ResultsCount;
        private int _CurrentProgress;
        private bool _FilterErrors;
        /// <summary>
        /// Stored as an int so the flag can be set with Interlocked.Exchange; any value above zero
        /// reads as true.
        /// </summary>
        private int _CanRefresh;

        /// <summary>
        /// Raised after any record's property changes, once the total and error notifications have
        /// gone out.
        /// </summary>
        public event EventHandler ItemChanged;

        #region Properties

        /// <summary>
        /// Gets the previous page's view model.
        /// </summary>
        public ImportPaymentsStartPageViewModel PreviousViewModel
        {
            // The as cast yields null when the previous page is not the start page, which
            // SelectedBatch and the activation check rely on.
            get { return base.PreviousViewModel as ImportPaymentsStartPageViewModel; }
        }

        /// <summary>
        /// Gets the <see cref="BatchInformationViewModel"/> from the previous page's view model.
        /// </summary>
        public BatchInformationViewModel SelectedBatch
        {
            get
            {
                if (PreviousViewModel == null) { return null; }
                return PreviousViewModel.SelectedBatch;
            }
        }

        public ImportRecordsContainer ValidationResult
        {
            get;
            private set;
        }

        public Boolean HasResult
        {
            get { return ValidationResult != null; }
        }

        /// <summary>
        /// Shown in currency format with two decimals, using the current culture; it is blank until
        /// a result exists.
        /// </summary>
        public String PaymentRecordsTotal
        {
            get
            {
                if (!HasResult) { return String.Empty; }
                return this.ValidationResult.PaymentRecordsTotalAmount.ToString("c2");
            }
        }

        /// <summary>
        /// Formatted with the invariant culture so the count has no culture-specific digit
        /// grouping.
        /// </summary>
        public String PaymentRecordsCount
        {
            get
            {
                if (!HasResult) { return String.Empty; }
                return this.ValidationResult.PaymentRecordsCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// A result can arrive without a trailer record, so the trailer totals below check this
        /// instead of HasResult alone.
        /// </summary>
        public Boolean HasTrailer
        {
            get { return HasResult && this.ValidationResult.TrailerRecord != null; }
        }

        public String TrailerRecordTotal
        {
            get
            {
                if (!HasTrailer) { return String.Empty; }
                return this.ValidationResult.TrailerRecord.BatchTotal.ToString("c2");
            }
        }

        public String TrailerRecordCount
        {
            get
            {
                if (!HasTrailer) { return String.Empty; }
                return this.ValidationResult.TrailerRecord.BatchCount.ToString(CultureInfo.InvariantCulture);
            }
        }

        public IEnumerable<PaymentRecordViewModel> PaymentRecordsList
        {
            get { return _PaymentRecordsList; }
        }

        public IEnumerable<PaymentRecordViewModel> DisplayPaymentRecordsList
        {
            get { return _DisplayPaymentRecordsList; }
        }

        public String ProgressMessage
        {
            get
            {
                return _ProgressMessage;
            }
            set
            {
                if (_ProgressMessage != value)
                {
                    _ProgressMessage = value;
                    OnPropertyChanged(() => ProgressMessage);
                }
            }
        }

        public Int32 ResultsCount
        {
            get
            {
                return _ResultsCount;
            }
            set
            {
                if (_ResultsCount != value)
                {
                    _ResultsCount = value;
                    OnPropertyChanged(() => ResultsCount);
                }
            }
        }

        public Int32 CurrentProgress
        {
            get
            {
                return _CurrentProgress;
            }
            set
            {
                if (_CurrentProgress != value)
                {
                    _CurrentProgress = value;
                    OnPropertyChanged(() => CurrentProgress);
                }
            }
        }

        /// <summary>
        /// Reports are only meaningful for error rows, so this simply mirrors whether any record
        /// has errors.
        /// </summary>
        public Boolean CanGenerateReport
        {
            get { return HasErrorRecords; }
        }

        /// <summary>
        /// Changing the value rebuilds the displayed list immediately; setting the same value again
        /// does nothing.
        /// </summary>
        public Boolean FilterErrors
        {
            get { return this._FilterErrors; }
            set
            {
                if (this._FilterErrors != value)
                {
                    this._FilterErrors = value;
                    OnPropertyChanged(() => FilterErrors);
                    ApplyErrorFilter();
                }
            }
        }

        /// <summary>
        /// Re-evaluated lazily on every access, so each use sees the current HasErrors state of the
        /// records.
        /// </summary>
        private IEnumerable<PaymentRecordViewModel> ErrorRecords
        {
            get
            {
                if (PaymentRecordsList != null)
                {
                    return PaymentRecordsList.Where(record => record.HasErrors);
                }
                return new List<PaymentRecordViewModel>();
            }
        }

        private Boolean HasErrorRecords
        {
            // Counts the whole error sequence, so every read walks all records.
            get { return (PaymentRecordsList != null) && (ErrorRecords.Count() > 0); }
        }

        /// <summary>
        /// Records the user has left ticked; only these are resubmitted by ValidateGrid and at
        /// least one is needed to move next.
        /// </summary>
        private IEnumerable<PaymentRecordViewModel> IncludedRecords
        {
            get
            {
                if (PaymentRecordsList != null)
                {
                    return PaymentRecordsList.Where(record => record.IncludeRecord);
                }
                return new List<PaymentRecordViewModel>();
            }
        }

        private Int32 IncludedRecordsCount
        {
            get { return IncludedRecords.Count(); }
        }

        /// <summary>
        /// Handle of the remote validation process; Guid.Empty means none is running or it has
        /// already been freed.
        /// </summary>
        private Guid ActiveProcessID
        {
            get;
            set;
        }

        private ValidationMode Mode
        {
            get;
            set;
        }

        /// <summary>
        /// True when no validation is running, so the user may revalidate. It is cleared when a
        /// validation starts and set again when results load or a grid submission fails.
        /// </summary>
        public Boolean CanRefresh
        {
            get { return _CanRefresh > 0; }
            set
            {
                if (value == true)
                {
                    Interlocked.Exchange(ref _CanRefresh, 1);
                }
                else
                {
                    Interlocked.Exchange(ref _CanRefresh, 0);
                }
                OnPropertyChanged(() => CanRefresh);
            }
        }

        #endregion Properties

        #region Constructors

        public ImportPaymentsValidationPageViewModel()
            : base()
        {
            // Display name for the page, also used as the caption of error message boxes.
            this.Name = ResourceHolder.GetString("PaymentWizard_Lockbox_Title");

            this._FilterErrors = false;
            this.Mode = ValidationMode.None;
            this.ProgressMessage = String.Empty;
            this.ActiveProcessID = Guid.Empty;

            // Only the full list is observed, because the displayed list holds the same view model
            // instances.
            this._PaymentRecordsList = new SortableBindingList<PaymentRecordViewModel>();
            this._PaymentRecordsList.ListChanged += new ListChangedEventHandler(PaymentRecordsList_CollectionChanged);
            this._DisplayPaymentRecordsList = new SortableBindingList<PaymentRecordViewModel>();

            // Interval in milliseconds between status polls.
            this.QueryStatusTimer = new System.Timers.Timer(250);
            this.QueryStatusTimer.Elapsed += new ElapsedEventHandler(QueryStatusTimer_Elasped);

            this.GenerateReportCommand = new DelegateCommand(GenerateReport, CanDoGenerateReport);
        }

        #endregion Constructors

        #region Event Handlers

        /// <summary>
        /// Reacts only to in-place item edits, not to adds or clears, so loading or clearing the
        /// list raises nothing here.
        /// </summary>
        private void PaymentRecordsList_CollectionChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // The previous cursor state is restored afterwards, so an edit made while
                // validation shows the wait cursor does not clear it.
                Boolean usePrevCursor = this.UseWaitCursor;
                this.UseWaitCursor = true;

                // Only amount edits can change the payment total, so other properties skip that
                // notification.
                if (e.PropertyDescriptor.Name == "PaymentAmount")
                {
                    OnPropertyChanged(() => PaymentRecordsTotal);
                }
                // Any edit may fix or introduce an error, so the report command and the next
                // button are re-evaluated every time.
                RaiseErrorEvents();
                this.RaiseEvent(ItemChanged);

                this.UseWaitCursor = usePrevCursor;
            }
        }

        /// <summary>
        /// One polling step. It queries the remote process, updates the progress display, and
        /// either reschedules itself or loads the finished result.
        /// </summary>
        private void QueryStatusTimer_Elasped(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A tick that arrives after the timer has been stopped elsewhere is ignored.
                if (this.QueryStatusTimer.Enabled)
                {
                    // Stopping first keeps a slow remote call from overlapping the next tick. The
                    // timer is restarted below only while the process reports it is still working.
                    this.QueryStatusTimer.Stop();

                    if (this.ActiveProcessID != Guid.Empty)
                    {
                        ProcessStatus status = null;
                        try
                        {
                            // A failed query leaves status null, so the error message is shown and
                            // the timer stays stopped.
                            status = RemoteObjects.Invoke<IProcess, ProcessStatus>(ProcessObject => ProcessObject.QueryStatusEx(ActiveProcessID, null));
                        }
                        catch (FacadeException fex)
                        {
                            ProgressMessage = CustomMessage.Get(fex);
                        }
                        catch (Exception ex)
                        {
                            ProgressMessage = CustomMessage.Get(ex, ErrorType.UnknownError);
                        }

                        if (status != null)
                        {
                            this.ResultsCount = status.TotalRecordsCount;
                            this.CurrentProgress = status.ProcessedRecordCount;

                            StringBuilder sb = new StringBuilder();
                            sb.Append("Validated ");
                            sb.Append(status.ProcessedRecordCount.ToString(CultureInfo.InvariantCulture));
                            // Chooses singular or plural: 1 processed gives "Validated 1 record
                            // out of 40.", and 5 gives "Validated 5 records out of 40.".
                            if (status.ProcessedRecordCount == 1)
                            {
                                sb.Append(" record out of ");
                            }
                            else
                            {
                                sb.Append(" records out of ");
                            }
                            sb.Append(status.TotalRecordsCount.ToString(CultureInfo.InvariantCulture));
                            sb.Append(".");
                            ProgressMessage = sb.ToString();

                            if (status.IsProcessing)
                            {
                                QueryStatusTimer.Start();
                            }
                            else
                            {
                                // If the result is not an ImportRecordsContainer, the as cast
                                // leaves ValidationResult null and SetRecordsList shows an
                                // unknown-error message.
                                this.ValidationResult = status.Result as ImportRecordsContainer;
                                try
                                {
                                    // Failures while freeing are ignored, and the handle is
                                    // cleared either way so teardown does not try to free it
                                    // again.
                                    RemoteObjects.Invoke<IProcess>(ProcessObject => ProcessObject.FreeProcessEx(ActiveProcessID));
                                }
                                catch { }
                                this.ActiveProcessID = Guid.Empty;
                                SetRecordsList();
                            }
                        }
                    }
                }
            }
            catch (FacadeException fex)
            {
                ProgressMessage = CustomMessage.Get(fex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex, ErrorType.UnknownError);
            }
        }

        #endregion Event Handlers

        #region Command Details

        /// <summary>
        /// Previews a report with one row per error record. It does nothing when no errors exist
        /// and shows any failure in a message box owned by the wizard.
        /// </summary>
        public void GenerateReport()
        {
            if (CanDoGenerateReport())
            {
                IEnumerable<PaymentRecordViewModel> errorRecords = this.ErrorRecords;
                if (errorRecords.Count() > 0)
                {
                    try
                    {
                        NordabexReportBaseForm reportForm = new NordabexReportBaseForm(true);

                        DataTable report = new DataTable();
                        // Columns added by name alone hold strings, so each value below is stored
                        // as its string form.
                        report.Columns.Add("LINE_NO");
                        report.Columns.Add("COMPANY_ID");
                        report.Columns.Add("ACCT_NO");
                        report.Columns.Add("SERV_ID");
                        report.Columns.Add("AMOUNT");
                        report.Columns.Add("HOW_PAID");
                        report.Columns.Add("PAY_DATE");
                        report.Columns.Add("PROBLEM");

                        foreach (PaymentRecordViewModel recordViewModel in errorRecords)
                        {
                            DataRow row = report.NewRow();
                            row["LINE_NO"] = (recordViewModel.RecordIndex + 1);
                            row["COMPANY_ID"] = recordViewModel.Model.CompanyID;
                            row["ACCT_NO"] = recordViewModel.AccountNumber;
                            row["SERV_ID"] = recordViewModel.LocationNumber;
                            row["AMOUNT"] = recordViewModel.PaymentAmount;
                            row["HOW_PAID"] = recordViewModel.PaymentMethod;
                            row["PAY_DATE"] = recordViewModel.PaymentDate;
                            row["PROBLEM"] = recordViewModel.Error;
                            report.Rows.Add(row);
                        }

                        DataSet ds = new DataSet();
                        ds.Tables.Add(report);

                        reportForm.GenerateReport(
                            ControlEnumerations.ReportAction.Preview,
                            ds,
                            Utilities.GetReportDocument(82, CompanyID, 0),
                            ds
                        );
                    }
                    catch (FacadeException fex)
                    {
                        MessageBox.Show(this.Owner, CustomMessage.Get(fex), this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this.Owner, CustomMessage.Get(ex, ErrorType.UnknownError), this.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private Boolean CanDoGenerateReport()
        {
            return CanGenerateReport;
        }

        /// <summary>
        /// Resubmits the included records after the user has edited or excluded rows.
        /// </summary>
        public void Revalidate()
        {
            ValidateGrid();
        }

        /// <summary>
        /// Opens the bad debt reinstatement dialog modally, only for records flagged with bad debt.
        /// Account and location are fixed to the record's values.
        /// </summary>
        public void EditBadDebt(PaymentRecordViewModel Record)
        {
            if (Record != null && Record.HasBadDebt)
            {
                using (EditBadDebtReinstatement badDebtForm = new EditBadDebtReinstatement())
                {
                    badDebtForm.FormID = 178;
                    badDebtForm.AccountNo = Record.AccountNumber;
                    badDebtForm.LocationNo = Record.LocationNumber;
                    badDebtForm.AccountNumberEditable = false;
                    badDebtForm.LocationNumberEditable = false;
                    badDebtForm.ShowDialog(this.Owner);
                }
            }
        }

        /// <summary>
        /// Changing IncludeRecord affects which rows ValidateGrid resubmits and whether moving next
        /// is allowed.
        /// </summary>
        public void SetRecordIncluded(PaymentRecordViewModel Record, Boolean value)
        {
            Record.IncludeRecord = value;
        }

        /// <summary>
        /// Opens an account search seeded with the record's current value. A null result, such as a
        /// cancelled search, leaves the record unchanged.
        /// </summary>
        public void FindAccountNumber(PaymentRecordViewModel Record)
        {
            CustomerLocationResult item = Utilities.SearchCustomerLocation(SearchType.Account, Record.AccountNumber, this.Owner);
            if (item != null)
            {
                Record.AccountNumber = item.AccountNo;
            }
        }

        /// <summary>
        /// Same as FindAccountNumber but searches service locations and updates the location
        /// number.
        /// </summary>
        public void FindLocationNumber(PaymentRecordViewModel Record)
        {
            CustomerLocationResult item = Utilities.SearchCustomerLocation(SearchType.ServiceLocation, Record.LocationNumber, this.Owner);
            if (item != null)
            {
                Record.LocationNumber = item.LocationNo;
            }
        }

        #endregion

        #region Internal Methods / Events

        /// <summary>
        /// Runs once a remote validation has finished. It loads records from ValidationResult,
        /// chooses the filter, resets the page to idle and refreshes every dependent binding.
        /// </summary>
        private void SetRecordsList()
        {
            if (this.ValidationResult == null)
            {
                ProgressMessage = CustomMessage.Get(ErrorType.UnknownError);
            }
            else if (this.ValidationResult != null && this.ValidationResult.PaymentRecordsCount > 0)
            {
                foreach (PaymentRecord model in this.ValidationResult.PaymentRecords)
                {
                    SafeAddPaymentRecord(new PaymentRecordViewModel(model));
                }
            }

            if (HasErrorRecords)
            {
                // When errors exist the page opens on the error-only view.
                this.FilterErrors = true;
            }

            this.UseWaitCursor = false;
            this.Mode = ValidationMode.None;
            this.Description = ResourceHolder.GetString("PaymentWizard_Lockbox_Description2");
            // Called explicitly because the FilterErrors setter only rebuilds the display when the
            // value changes, which would leave the display empty when it was already true or stays
            // false.
            ApplyErrorFilter();
            RaiseErrorEvents();
            RaiseTotalEvents();

            CanRefresh = true;
        }

        /// <summary>
        /// Adds to the bound list through the page's Invoke helper rather than directly; the same
        /// pattern is used for every list change below.
        /// </summary>
        private void SafeAddPaymentRecord(PaymentRecordViewModel ViewModel)
        {
            this.Invoke<PaymentRecordViewModel>(AddPaymentRecord, ViewModel);
        }

        private void AddPaymentRecord(PaymentRecordViewModel ViewModel)
        {
            _PaymentRecordsList.Add(ViewModel);
        }

        private void SafeClearPaymentRecords()
        {
            this.Invoke(ClearPaymentRecords);
        }

        private void ClearPaymentRecords()
        {
            _PaymentRecordsList.Clear();
        }

        /// <summary>
        /// Rebuilds the displayed list from scratch. It must be called again whenever the full list
        /// or the filter changes, since the two lists are not linked.
        /// </summary>
        private void ApplyErrorFilter()
        {
            SafeClearDisplayRecords();

            if (!FilterErrors)
            {
                foreach (var record in PaymentRecordsList)
                {
                    SafeAddDisplayRecord(record);
                }
            }
            else
            {
                foreach (var record in ErrorRecords)
                {
                    SafeAddDisplayRecord(record);
                }
            }
        }

        private void SafeAddDisplayRecord(PaymentRecordViewModel ViewModel)
        {
            this.Invoke<PaymentRecordViewModel>(AddDisplayRecord, ViewModel);
        }

        private void AddDisplayRecord(PaymentRecordViewModel ViewModel)
        {
            _DisplayPaymentRecordsList.Add(ViewModel);
        }

        private void SafeClearDisplayRecords()
        {
            this.Invoke(ClearDisplayRecords);
        }

        private void ClearDisplayRecords()
        {
            _DisplayPaymentRecordsList.Clear();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Next is allowed only when no record has errors, at least one record is included and no
        /// validation is running. For example, 10 included rows with 1 error keeps Next disabled.
        /// </summary>
        protected override Boolean GetCanMoveNextCore()
        {
            return !HasErrorRecords && IncludedRecordsCount > 0 && Mode == ValidationMode.None;
        }

        protected override Boolean GetCanMoveBackCore()
        {
            return true;
        }

        protected override Boolean GetCanFinishCore()
        {
            return false;
        }

        protected override Boolean GetCanCancelCore()
        {
            return true;
        }

        protected override Boolean ValidateMoveBackCore()
        {
            return true;
        }

        protected override Boolean ValidateMoveNextCore()
        {
            // Guards against moving on without a completed result or without a batch from the
            // start page.
            if (!HasResult || SelectedBatch == null) { return false; }
            return true;
        }

        protected override Type GetNextPageModelCore()
        {
            return typeof(ImportPaymentsUpdatePageViewModel);
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(ImportPaymentsStartPageViewModel);
        }

        /// <summary>
        /// Only forward entry starts a validation; returning from a later page keeps the existing
        /// results.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Forward)
            {
                if (PreviousViewModel == null)
                {
                    // The file name, format and batch all come from the previous page, so
                    // validation cannot start without it.
                    throw new InvalidOperationException("PreviousViewModel is null");
                }

                this.Description = ResourceHolder.GetString("PaymentWizard_Lockbox_Description1");

                // Stores the chosen file path as a per-user setting.
                ClientSettingsManager.SetApplicationSettingValue("PaymentmportDataFilePath", AccessManager.UserIDNo, PreviousViewModel.SelectedLockBoxFileName);
                // Must be set before Validate starts the timer so that Elapsed is raised through
                // the page's synchronizing object.
                this.QueryStatusTimer.SynchronizingObject = this.SyncObject;
                RaiseTotalEvents();
                RaiseBatchEvents();
                Validate();
            }
        }

        /// <summary>
        /// On going back or cancelling, frees any running remote process and discards all results.
        /// A forward move leaves them in place.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            if (Direction == MoveDirection.Reverse || Direction == MoveDirection.Cancel)
            {
                try
                {
                    if (this.ActiveProcessID != Guid.Empty)
                    {
                        RemoteObjects.Invoke<IProcess>(ProcessObject => ProcessObject.FreeProcessEx(ActiveProcessID));
                    }
                }
                catch { }
                finally
                {
                    // The finally block resets the page even if freeing throws.
                    this.UseWaitCursor = false;
                    this.ActiveProcessID = Guid.Empty;
                    ClearResults();
                    RaiseErrorEvents();
                }
            }
        }

        #endregion

        #region Excess Processing

        /// <summary>
        /// Starts validation of the whole file. On success the wait cursor and polling begin;
        /// otherwise a message is shown.
        /// </summary>
        private void Validate()
        {
            String formatted_data;
            Boolean file_read;
            try
            {
                this.CanRefresh = false;
                // The Activation mode blocks moving next until SetRecordsList resets it to None.
                this.Mode = ValidationMode.Activation;

                this.ProgressMessage = String.Empty;
                this.CurrentProgress = 0;

                file_read = true;
                formatted_data = null;
                try
                {
                    // The whole file is read as text. A read failure shows the exception message
                    // and no remote call is made.
                    formatted_data = File.ReadAllText(PreviousViewModel.SelectedLockBoxFileName);
                }
                catch (Exception ex)
                {
                    file_read = false;
                    ProgressMessage = ex.Message;
                }

                if (file_read)
                {
                    if (!String.IsNullOrEmpty(formatted_data))
                    {
                        // An empty Guid returned here is treated the same as an empty file.
                        ActiveProcessID = RemoteObjects.Invoke<IProcess, Guid>(ProcessObject => ProcessObject.VerifyLockBoxData2(formatted_data, this.PreviousViewModel.SelectedFormat.ApplicationType, this.CompanyID, base.UserID, this.PreviousViewModel.SelectedBatch.BatchID, CommonUtils.MachineID));
                        if (ActiveProcessID != Guid.Empty)
                        {
                            UseWaitCursor = true;
                            this.QueryStatusTimer.Start();
                        }
                        else
                        {
                            ProgressMessage = Globalization.GetMessage(ClientExceptionName.LockBoxFileEmpty);
                        }
                    }
                    else
                    {
                        ProgressMessage = Globalization.GetMessage(ClientExceptionName.LockBoxFileEmpty);
                    }
                }

            }
            catch (FacadeException fex)
            {
                ProgressMessage = CustomMessage.Get(fex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex, ErrorType.UnknownError);
            }
        }

        /// <summary>
        /// Resubmits the included rows as a new container that keeps the existing trailer, then
        /// polls for the new result through the same timer path.
        /// </summary>
        private void ValidateGrid()
        {
            ImportRecordsContainer Container;
            try
            {
                this.CanRefresh = false;
                this.Mode = ValidationMode.Grid;
                // Raised at once so the wizard disables Next while the Grid mode is active.
                RaiseCanMoveNextChanged();

                this.ProgressMessage = String.Empty;
                this.CurrentProgress = 0;

                Container = new ImportRecordsContainer();
                // The container is built before ClearResults runs below, because ClearResults
                // nulls ValidationResult, which supplies the trailer. If ValidationResult is
                // already null, the exception is caught and shown.
                Container.SetTrailerRecord(this.ValidationResult.TrailerRecord);
                IEnumerable<PaymentRecord> records = PaymentRecordsList.Where(r => r.IncludeRecord).Select(r => r.Model);
                Container.AddPaymentRecordsRange(records);

                ActiveProcessID = RemoteObjects.Invoke<IProcess, Guid>(ProcessObject => ProcessObject.VerifyLockBoxData(Container, this.CompanyID, base.UserID, this.PreviousViewModel.SelectedBatch.BatchID, CommonUtils.MachineID));
                if (ActiveProcessID != Guid.Empty)
                {
                    UseWaitCursor = true;
                    // Old results are dropped only after the remote process was started, so a
                    // failed submission keeps the current rows visible.
                    ClearResults();
                    QueryStatusTimer.Start();
                }
                else
                {
                    ProgressMessage = Globalization.GetMessage(ClientExceptionName.LockBoxFileEmpty);
                    // Refresh is re-enabled on every failure path so the user can try again.
                    this.CanRefresh = true;
                }
            }
            catch (FacadeException fex)
            {
                ProgressMessage = CustomMessage.Get(fex);
                CanRefresh = true;
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex, ErrorType.UnknownError);
                CanRefresh = true;
            }
        }

        /// <summary>
        /// Drops the result and both lists, then refreshes the totals so they show blank strings.
        /// </summary>
        private void ClearResults()
        {
            ValidationResult = null;
            SafeClearDisplayRecords();
            SafeClearPaymentRecords();
            RaiseTotalEvents();
        }

        #endregion

        #region Peripheral Changes

        /// <summary>
        /// Groups the notifications whose values depend on the current error records.
        /// </summary>
        private void RaiseErrorEvents()
        {
            RaiseCanGenerateReport();
            RaiseCanMoveNextChanged();
        }

        private void RaiseCanGenerateReport()
        {
            OnPropertyChanged(() => CanGenerateReport);
        }

        /// <summary>
        /// Every total and trailer property depends on ValidationResult, so all are re-raised
        /// together whenever it changes.
        /// </summary>
        private void RaiseTotalEvents()
        {
            OnPropertyChanged(() => HasResult);
            OnPropertyChanged(() => PaymentRecordsCount);
            OnPropertyChanged(() => PaymentRecordsTotal);
            OnPropertyChanged(() => HasTrailer);
            OnPropertyChanged(() => TrailerRecordCount);
            OnPropertyChanged(() => TrailerRecordTotal);
        }

        private void RaiseBatchEvents()
        {
            OnPropertyChanged(() => SelectedBatch);
        }

        #endregion Peripheral Changes
    }
}
