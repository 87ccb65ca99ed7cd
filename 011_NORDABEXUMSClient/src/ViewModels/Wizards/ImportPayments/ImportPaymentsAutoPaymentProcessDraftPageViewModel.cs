/*
 * Runs the draft-payment actions for an auto-payment import, using the batch, customers, date
 * range, ACH setup and limit options chosen on the preceding setup page. The constructor loads the
 * available draft actions from the server and wires one process command that dispatches on the
 * chosen action. Review actions run at once on the calling thread. Processing drafts, creating an
 * ACH file and emailing notifications start a server process whose ID is polled by a
 * quarter-second timer. When the poll reports the process finished, the process is freed and its
 * ACHExportResult drives the error report, the file write and the progress message. IsProcessing
 * gates the command and every navigation button, and ResetUI clears results when the page is
 * entered going forward or left going back.
 */
#region Using Directives

using NORDABEX.UMS.AMS.UMSTwilio.SMS.Client;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controls.Transactions;
using NORDABEX.UMS.Client.Presentation.Forms;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Company;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Common.Cityworks;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.ACH;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Customers;
using NORDABEX.UMS.Shared.Models.Deposits;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading;
using System.Timers;
using System.Windows.Data;
using System.Windows.Forms;
using ReportType = NORDABEX.UMS.Shared.Models.Reports.ReportTypeEnum;
using ReportReadRights = NORDABEX.UMS.Shared.Models.Reports.ReportView;
using System.Windows.Input;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
#endregion
namespace NORDABEX.UMS.Client.ViewModels.Wizards.ImportPayments
{
    /// <summary>
    /// Represents a class for AutoPayment Process Draft page.
    /// </summary>
    public class ImportPaymentsAutoPaymentProcessDraftPageViewModel : WizardPageViewModel
    {
        #region Private Member Variables

        /// <summary>
        /// Filled once in the constructor in the server's SORT_ORDER; the list view wraps this same
        /// collection, so the view never needs refreshing separately.
        /// </summary>
        private readonly ObservableCollection<DraftActionInfo> _AvailableDraftActions;
        private readonly ListCollectionView _AvailableDraftActionsView;

        /// <summary>
        /// The parameter is the action the user picked; CanDoProcessCommand decides whether it is
        /// enabled, and DoProcessCommand checks it again before dispatching.
        /// </summary>
        private readonly DelegateCommand<DraftActionInfo> _ProcessCommand;

        /// <summary>
        /// Held as an int so it can be written with Interlocked.Exchange from the timer's
        /// thread-pool callback and the reset thread; any value above zero means true.
        /// </summary>
        private int _IsProcessing;
        private string _ProgressMessage;

        private int _ProgressMinimum;
        private int _ProgressMaximum;
        private int _ProgressValue;

        /// <summary>
        /// Same int-as-flag pattern as _IsProcessing; set when a run finishes without creating a
        /// file, and cleared by ResetUI.
        /// </summary>
        private int _HasProcessedDrafts;

        /// <summary>
        /// Assigned just before an ACH file is written and cleared when there is nothing to write
        /// or the UI is reset; the ReviewACHFile action is enabled only while it is non-empty.
        /// </summary>
        private string _ACHExportFullFilePath;

        /// <summary>
        /// Last batch ID seen while a batch was selected; the export actions fall back to it when
        /// SelectedBatch is null, and it feeds the review report's batch parameter.
        /// </summary>
        private int PrevSelectedBatch;

        //Not sure of possible collision with other timers in the wizard, make this process specific
        private readonly System.Timers.Timer QueryStatusTimer;

        #endregion

        #region Public Member Variables

        /// <summary>
        /// Gets Process command.
        /// </summary>
        public ICommand ProcessCommand
        {
            get { return _ProcessCommand; }
        }

        /// <summary>
        /// Gets a PreviousViewModel.
        /// </summary>
        public new ImportPaymentsAutoPaymentSetupDraftPageViewModel PreviousViewModel
        {
            // The cast yields null when the previous page is any other type; only SelectedBatch
            // and BaseLimitOptions guard against that, so the other forwarding properties need the
            // setup page to be present.
            get { return base.PreviousViewModel as ImportPaymentsAutoPaymentSetupDraftPageViewModel; }
        }

        /// <summary>
        /// Gets Selected Batch.
        /// </summary>
        public BatchInformationViewModel SelectedBatch
        {
            get
            {
                // Null when there is no setup page, which CanDoProcessCommand and the export
                // methods handle by keeping or falling back to PrevSelectedBatch.
                if (PreviousViewModel == null) return null;
                else return PreviousViewModel.SelectedBatch;
            }
        }

        /// <summary>
        /// Gets Base Limit Options.
        /// </summary>
        public BaseLimitOptionsViewModel BaseLimitOptions
        {
            get
            {
                if (PreviousViewModel == null) return null;
                else return PreviousViewModel.BaseLimitOptions;
            }
        }

        /// <summary>
        /// Gets Selected ACH.
        /// </summary>
        public ACHViewModel SelectedACH
        {
            get
            {
                // Reads straight through to the setup page, so it needs that page to be present.
                return PreviousViewModel.SelectedACH;
            }
        }

        /// <summary>
        /// Gets ACH Export Path.
        /// </summary>
        public string ACHExportPath
        {
            get
            {
                return PreviousViewModel.ACHExportPath;
            }
        }

        /// <summary>
        /// Gets ACH Export File Path.
        /// </summary>
        public string ACHExportFullFilePath
        {
            get { return _ACHExportFullFilePath; }
            // Private setter that raises no change notification; the command's enabled state is
            // refreshed later through RaiseButtonEvents.
            private set
            {
                _ACHExportFullFilePath = value;
            }
        }

        /// <summary>
        /// Gets Display  Name.
        /// </summary>
        public string DisplayName { get { return "Review Transactions"; } }

        /// <summary>
        /// Gets AvailableDraftActions.
        /// </summary>
        public IEnumerable<DraftActionInfo> AvailableDraftActions
        {
            get { return _AvailableDraftActions; }
        }

        /// <summary>
        /// Gets View of AvailableDraftActions.
        /// </summary>
        public ICollectionView AvailableDraftActionsView
        {
            get { return _AvailableDraftActionsView; }
        }

        /// <summary>
        /// Gets Selected Customers To Include.
        /// </summary>
        public IEnumerable<CustomerToIncludeInfo> SelectedCustomersToInclude
        {
            get { return PreviousViewModel.SelectedCustomersToInclude; }
        }

        /// <summary>
        /// Gets From Date.
        /// </summary>
        public DateTime FromDate
        {
            get { return PreviousViewModel.FromDate; }
        }

        /// <summary>
        /// Gets To Date.
        /// </summary>
        public DateTime ToDate
        {
            get { return PreviousViewModel.ToDate; }
        }

        /// <summary>
        /// Gets a value indicating whether page has processed Drafts.
        /// </summary>
        public bool HasProcessedDrafts
        {
            // Any nonzero stored value reads as true.
            get { return _HasProcessedDrafts > 0; }
            private set
            {
                // Stores 1 or 0 atomically, then notifies even when the value did not change.
                if (value) Interlocked.Exchange(ref _HasProcessedDrafts, 1);
                else Interlocked.Exchange(ref _HasProcessedDrafts, 0);

                OnPropertyChanged(() => HasProcessedDrafts);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether page is processing.
        /// </summary>
        public bool IsProcessing
        {
            // Any nonzero stored value reads as true.
            get { return _IsProcessing > 0; }
            set
            {
                // Stores 1 or 0 atomically, because this setter runs from command handlers, the
                // timer callback and the reset thread.
                if (value) Interlocked.Exchange(ref _IsProcessing, 1);
                else Interlocked.Exchange(ref _IsProcessing, 0);

                OnPropertyChanged(() => IsProcessing);

                // The command's can-execute state and all four navigation checks depend on this
                // flag, so they are re-evaluated through the base Invoke helper every time it
                // changes.
                Invoke(RaiseButtonEvents);

                // ShowProgressBar combines IsProcessing with ProgressMaximum, so it must be
                // re-raised here as well as in the ProgressMaximum setter.
                OnPropertyChanged(() => ShowProgressBar);
            }
        }

        /// <summary>
        /// Gets or sets ProgressMessage.
        /// </summary>
        public string ProgressMessage
        {
            get { return _ProgressMessage; }
            set
            {
                // Notifies only when the text actually changes.
                if (_ProgressMessage != value)
                {
                    _ProgressMessage = value;
                    OnPropertyChanged(() => ProgressMessage);
                }
            }
        }

        /// <summary>
        /// Gets or sets ProgressMinimum.
        /// </summary>
        public int ProgressMinimum
        {
            get { return _ProgressMinimum; }
            set
            {
                // The timer callback writes this from a thread-pool thread, hence the atomic
                // store.
                Interlocked.Exchange(ref _ProgressMinimum, value);
                OnPropertyChanged(() => ProgressMinimum);
            }
        }

        /// <summary>
        /// Gets or sets ProgressMaximum.
        /// </summary>
        public int ProgressMaximum
        {
            get { return _ProgressMaximum; }
            set
            {
                Interlocked.Exchange(ref _ProgressMaximum, value);
                OnPropertyChanged(() => ProgressMaximum);
                // Setting the maximum to 0 hides the bar even while processing, which ExportACH
                // uses before a run starts.
                OnPropertyChanged(() => ShowProgressBar);
            }
        }

        /// <summary>
        /// Gets ShowProgressBar.
        /// </summary>
        public bool ShowProgressBar { get { return IsProcessing && ProgressMaximum > 0; } }

        /// <summary>
        /// Gets or sets ProgressValue.
        /// </summary>
        public int ProgressValue
        {
            get { return _ProgressValue; }
            set
            {
                // Updated from each status poll with the server's processed-record count.
                Interlocked.Exchange(ref _ProgressValue, value);
                OnPropertyChanged(() => ProgressValue);
            }
        }

        /// <summary>
        /// Gets or sets ActiveProgressID.
        /// </summary>
        private Guid ActiveProgressID { get; set; }

        #endregion  

        #region Public Constructor(s)

        /// <summary>
        /// Loads the draft actions synchronously from the server, so a remote failure here
        /// propagates out of the constructor.
        /// </summary>
        public ImportPaymentsAutoPaymentProcessDraftPageViewModel()
        {
            Name = ResourceHolder.GetString("PaymentWizard_AutoPayment_ProcessDraft_Title");
            Description = ResourceHolder.GetString("PaymentWizard_AutoPayment_ProcessDraft_Description");

            _AvailableDraftActions = new ObservableCollection<DraftActionInfo>();
            // Each server constant entry is wrapped in a DraftActionInfo after ordering by
            // SORT_ORDER.
            foreach (var DraftAction in RemoteObjects.Invoke<IPaymentsUtils, IEnumerable<NORDABEXConstantEntry>>(PaymentsUtilsObject => PaymentsUtilsObject.ListDraftProcessActions().OrderBy(o => o.SORT_ORDER)))
            {
                _AvailableDraftActions.Add(new DraftActionInfo(DraftAction));
            }
            _AvailableDraftActionsView = new ListCollectionView(_AvailableDraftActions);

            // The command is wired to the dispatch method and to its enabling rule.
            _ProcessCommand = new DelegateCommand<DraftActionInfo>(DoProcessCommand, CanDoProcessCommand);

            // Guid.Empty means no server process is being tracked, and the timer handler returns
            // early on it.
            ActiveProgressID = Guid.Empty;
            _ProgressMinimum = 0;

            _ACHExportFullFilePath = String.Empty;
            PrevSelectedBatch = 0;

            // Fires every 250 ms while running. The handler stops it on entry and restarts it only
            // while the server still reports work, so status queries do not pile up.
            QueryStatusTimer = new System.Timers.Timer(250); //every 1/4 second
            QueryStatusTimer.Elapsed += QueryStatusTimer_Elapsed;
        }

        #endregion

        #region Private Method(s)

        /// <summary>
        /// Polls the tracked server process once: it updates the bar and message, then either
        /// re-arms the timer or frees the process and applies its result.
        /// </summary>
        private void QueryStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // An Elapsed event raised after Stop finds Enabled false and is ignored.
            if (!QueryStatusTimer.Enabled) return;
            QueryStatusTimer.Stop();

            // Nothing to poll once the tracked process has been freed or was never started.
            if (ActiveProgressID == Guid.Empty) return;

            ProcessStatus RunStatus = null;
            try
            {
                // Remote failures are caught below and leave RunStatus null, with the error text
                // shown as the progress message.
                RunStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(ProcessObject => ProcessObject.QueryStatusEx(ActiveProgressID, null));
            }
            catch (FacadeException ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }

            // Without a status the page stops tracking and returns to idle; the error message set
            // in the catch stays visible.
            if (RunStatus == null)
            {
                IsProcessing = false;
                UseWaitCursor = false;
                ActiveProgressID = Guid.Empty;
                return; // Something bad happend
            }

            // With TotalRecordsCount 40 and ProcessedRecordCount 12, the bar shows 12 of 40 and
            // the plural message is formatted with "12" and "40".
            ProgressMaximum = RunStatus.TotalRecordsCount;
            ProgressValue = RunStatus.ProcessedRecordCount;

            StringBuilder ProgressMessageBuilder = new StringBuilder();

            // When exactly one record is processed, the singular message is given only the total
            // as its argument, for example "40".
            if (RunStatus.ProcessedRecordCount == 1)
            {
                ProgressMessageBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_ProcessingDraftProgress_Singular), new string[] {
                    RunStatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)}));
            }
            else
            {
                ProgressMessageBuilder.Append(CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_ProcessingDraftProgress_Plural), new string[] {
                    RunStatus.ProcessedRecordCount.ToString(CultureInfo.InvariantCulture),
                    RunStatus.TotalRecordsCount.ToString(CultureInfo.InvariantCulture)}));
            }
            ProgressMessage = ProgressMessageBuilder.ToString();

            // Still running: re-arm the timer and wait for the next quarter second.
            if (RunStatus.IsProcessing)
            {
                QueryStatusTimer.Start();
                return; //Nothing else to do at the moment
            }
            else
            {
                try
                {
                    // Releases the server-side process. Any failure is swallowed and the ID is
                    // cleared in finally, so later ticks stop at the Guid.Empty check.
                    RemoteObjects.Invoke<IProcess>(ProcessObject => ProcessObject.FreeProcessEx(ActiveProgressID));
                }
                catch { }
                finally
                {
                    ActiveProgressID = Guid.Empty;
                }

                // A result of another type casts to null; SetProcessResult then returns at once,
                // but its finally still clears the wait cursor and IsProcessing.
                SetProcessResult(RunStatus.Result as ACHExportResult);
            }
        }

        /// <summary>
        /// Applies a finished export or notification run. It shows any error records, then either
        /// writes the ACH file or marks the drafts as processed. The page always returns to idle
        /// because of the finally block.
        /// </summary>
        private void SetProcessResult(ACHExportResult ACHExportResult)
        {
            try
            {
                if (ACHExportResult == null) return;

                // The error report is shown before ErrorMessage is checked, so error records
                // appear even when the run also reports a failure.
                Invoke(ShowErrorReport, ACHExportResult);

                // A run-level error replaces the progress text and skips both the file write and
                // the success flag.
                if (!String.IsNullOrEmpty(ACHExportResult.ErrorMessage))
                {
                    ProgressMessage = ACHExportResult.ErrorMessage;
                    return;
                }

                // Only runs whose parameters asked for a file reach the write; ProcessDraftChecks
                // and EmailACHNotification send false and end in the else branch.
                if (ACHExportResult.ACHExportParameters.CreateACHFile)
                {
                    // ACH and ACHX use ACHExportPath itself as the full file path, while NPS
                    // builds a file name inside that folder.
                    switch (SelectedACH.ACHTypeType)
                    {
                        case Shared.Models.Companies.ACHTypeType.ACH:
                            ACHExportFullFilePath = ACHExportPath;
                            break;
                        case Shared.Models.Companies.ACHTypeType.NPS:
                            ACHExportFullFilePath = GetNPSFullFilePath();
                            break;
                        case Shared.Models.Companies.ACHTypeType.ACHX:
                            ACHExportFullFilePath = ACHExportPath;
                            break;
                        default:
                            // Any other ACH type throws, and the catch below turns the exception
                            // into the progress message.
                            throw new NotImplementedException(SelectedACH.ACHTypeType.ToString());
                    }

                    // The file is written only after the path is stored, so a failed write can
                    // leave the path set.
                    WriteACHFile(ACHExportFullFilePath, ACHExportResult.FileContents);
                }
                else
                {
                    // Setting this notifies, but it does not re-run the command's enabling checks.
                    HasProcessedDrafts = true;

                    // Appends the success text to the progress line with a space delimiter, so the
                    // final count message stays visible.
                    StringBuilder ProgressMessageBuilder = new StringBuilder(ProgressMessage);
                    ProgressMessageBuilder.AppendWithDelimiter(" ", ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_DraftsProcessedSuccessfully));
                    ProgressMessage = ProgressMessageBuilder.ToString();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the switch, the file write or the report are shown as the
                // progress message instead of escaping the timer callback.
                ProgressMessage = CustomMessage.Get(ex);
            }
            finally
            {
                // Runs after every path, including the early returns above, so the page never
                // stays stuck in processing.
                UseWaitCursor = false;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Writes the exported contents to disk and appends a saved message. Empty contents count
        /// as no accounts found.
        /// </summary>
        private void WriteACHFile(string FullFilePath, string FileContents)
        {
            // Empty contents mean no accounts were exported; the path is cleared so ReviewACHFile
            // stays disabled.
            if (String.IsNullOrEmpty(FileContents))
            {
                ProgressMessage = ResourceHolder.GetMessage(ClientExceptionName.ClientException_NoAccountsFound);
                ACHExportFullFilePath = String.Empty; //file not geneated, set property to empty-string.
                return;
            }

            try
            {

                // Creates the target folder first so the write does not fail on a missing
                // directory.
                string path = Path.GetDirectoryName(FullFilePath);
                if(!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                
                // File.WriteAllText cannot overwrite a read-only file, so the attribute is reset
                // to Normal first.
                if (File.Exists(FullFilePath) && File.GetAttributes(FullFilePath).HasFlag(FileAttributes.ReadOnly))
                    File.SetAttributes(FullFilePath, FileAttributes.Normal);

                // Replaces any existing file at the path.
                File.WriteAllText(FullFilePath, FileContents);

                StringBuilder ProgressMessageBuilder = new StringBuilder(ProgressMessage);
                ProgressMessageBuilder.AppendWithDelimiter(" ", ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_FileSavedSuccessfully));
                ProgressMessage = ProgressMessageBuilder.ToString();
            }
            catch (IOException ex)
            {
                // Only IOException is handled here and leaves ACHExportFullFilePath set; other
                // exceptions, such as access denied, reach SetProcessResult's general catch.
                ProgressMessage = CustomMessage.Get(ResourceHolder.GetMessage(ClientExceptionName.ClientException_CannotCreateFile), new string[] {
                    ex.Message});
            }
        }

        /// <summary>
        /// Builds the NPS file name from SatelliteID, today's local date in yyyyMMdd form, an
        /// optional server modifier and the ".UPL" extension, all inside ACHExportPath.
        /// </summary>
        private string GetNPSFullFilePath()
        {
            string fileModifier = string.Empty;

            try
            {
                // If the server call fails, the modifier stays empty and the name is built without
                // it.
                fileModifier = RemoteObjects.Invoke<IProcess, string>(ProcessObject => ProcessObject.GetFileModifier());
            }
            catch
            {
                //don't fail the export if this fails. just export it without a file modifier
            }

            string FileName = SelectedACH.SatelliteID + DateTime.Now.ToString("yyyyMMdd") + fileModifier + ".UPL";
            return System.IO.Path.Combine(ACHExportPath, FileName);
        }

        /// <summary>
        /// Shows a report of the customers the export rejected, one row per error record; it
        /// returns without showing anything when there are none.
        /// </summary>
        private void ShowErrorReport(ACHExportResult ACHExportResult)
        {
            if (ACHExportResult == null) throw new ArgumentNullException("ACHExportResult");
            // A null or empty error list means there is nothing to report.
            if (ACHExportResult.ACHErrorRecords == null || ACHExportResult.ACHErrorRecords.Count() == 0) return;

            //Build a minimal table to feed the report with...
            DataTable resultsDataTable = new DataTable();
            // Column order must match the argument order of the Rows.Add call below.
            resultsDataTable.Columns.Add("AccountNo", typeof(string));
            resultsDataTable.Columns.Add("LocationNo", typeof(string));
            resultsDataTable.Columns.Add("CustomerID", typeof(string));
            resultsDataTable.Columns.Add("LocationID", typeof(string));
            resultsDataTable.Columns.Add("PersonFName", typeof(string));
            resultsDataTable.Columns.Add("PersonLName", typeof(string));
            resultsDataTable.Columns.Add("ErrorMsg", typeof(string));
            foreach (var ACHCustomerEntry in ACHExportResult.ACHErrorRecords)
            {
                resultsDataTable.Rows.Add(ACHCustomerEntry.AccountNo, ACHCustomerEntry.LocationNo, ACHCustomerEntry.CustomerID,
                    ACHCustomerEntry.LocationID, ACHCustomerEntry.PersonFName, ACHCustomerEntry.PersonLName,
                    ACHCustomerEntry.ErrorMessage);
            }
            var resultsDataSet = new DataSet();
            resultsDataSet.Tables.Add(resultsDataTable);

            //Fetch report
            try
            {
                // Report failures only replace the progress message, so the caller's result
                // handling still runs.
                NordabexReportBaseForm ReportViewer = new NordabexReportBaseForm(true);
                var ReportDocument = Utilities.GetReportDocument((int)ReportType.ACHCustomersWithErrors, NORDABEXInit.CompanyID, 0);
                // The same data set is passed both as the report data and as the final argument.
                ReportViewer.GenerateReport(ReportAction.Direct, resultsDataSet, ReportDocument, resultsDataSet);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }

        /// <summary>
        /// Dispatches the chosen draft action to its handler, repeating the can-execute check so a
        /// stale or disabled action is ignored.
        /// </summary>
        private void DoProcessCommand(DraftActionInfo DraftActionInfo)
        {
            if (!CanDoProcessCommand(DraftActionInfo)) return;

            switch (DraftActionInfo.AutoPaymentDraftProcessAction)
            {
                case AutoPaymentDraftProcessAction.ReviewCalculations:
                    ReviewCalculations();
                    break;
                case AutoPaymentDraftProcessAction.ReviewACHFile:
                    ReviewACHFile();
                    break;
                case AutoPaymentDraftProcessAction.ReviewDraftChecks:
                    ReviewDraftChecks();
                    break;
                case AutoPaymentDraftProcessAction.ProcessDraftChecks:
                    ProcessDraftChecks();
                    break;
				case AutoPaymentDraftProcessAction.CreateACHFile:
                    CreateACHFile();
					break;
                case AutoPaymentDraftProcessAction.EmailACHNotification:
                    EmailACHNotification();
                    break;
                case AutoPaymentDraftProcessAction.ResetPreNotificationOption:
                    ResetPreNotificationOption();
                    break;
                default:
                    // An action value with no handler throws instead of being silently ignored.
                    throw new NotImplementedException(DraftActionInfo.AutoPaymentDraftProcessAction.ToString());
            }
        }

        /// <summary>
        /// Enabling rule for the process command. It also records the current batch ID into
        /// PrevSelectedBatch as a side effect whenever it is evaluated.
        /// </summary>
        private bool CanDoProcessCommand(DraftActionInfo DraftActionInfo)
        {
            if (DraftActionInfo == null) return false;

            // Nothing is enabled while a run is in progress or when the user lacks add rights for
            // the action's activity IDs.
            bool CanDoProcessCommand = !IsProcessing && AccessHelper.CanAdd(DraftActionInfo.ActivityIDs);
            if (!CanDoProcessCommand)
                return false; //exit early if we dont pass the first check

            // Captured here because this check runs every time the command is re-evaluated, which
            // keeps the fallback batch current.
            if (SelectedBatch != null)
                PrevSelectedBatch = SelectedBatch.BatchID;

            // ReviewCalculations, ReviewDraftChecks and ResetPreNotificationOption need only the
            // general check above.
            switch (DraftActionInfo.AutoPaymentDraftProcessAction)
            {
                case AutoPaymentDraftProcessAction.ProcessDraftChecks:
                case AutoPaymentDraftProcessAction.CreateACHFile:
                    CanDoProcessCommand = CanDoProcessCommand && SelectedACH != null;
                    break;
                case AutoPaymentDraftProcessAction.ReviewACHFile:
                    // Reviewing the file also needs a path left by a finished CreateACHFile run.
                    CanDoProcessCommand = CanDoProcessCommand && SelectedACH != null && !String.IsNullOrEmpty(ACHExportFullFilePath);
                    break;
                case AutoPaymentDraftProcessAction.EmailACHNotification:
                    // Emailing needs the company option turned on and at least one customer type
                    // selected.
                    CanDoProcessCommand = CanDoProcessCommand && SelectedACH != null && 
                        CompanyOptions.Instance.SendBankDraftNotification &&
                        SelectedCustomersToInclude.Count() > 0; //Make sure there are customers that can be notified
                    break;
            }

            return CanDoProcessCommand;
        }

        /// <summary>
        /// Opens the transaction review for the selected batch using the limit options built below;
        /// errors go to the progress message.
        /// </summary>
        private void ReviewCalculations()
        {
            try
            {
                ReviewTransactionsProcessController.Show(GetReviewLimitOptions());
            }
            catch (FacadeException ex)
            {
                ProgressMessage = ex.Message;
            }
            catch(Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }

        /// <summary>
        /// Copies the setup page's limit options and narrows them to the selected batch, its date
        /// and the payment-related transaction types. SelectedBatch must be non-null here.
        /// </summary>
        private PostTransactionLimitOption GetReviewLimitOptions()
        {
            PostTransactionLimitOption PostTransactionLimitOption = BaseLimitOptions.GetLimitOptions<PostTransactionLimitOption>();

            PostTransactionLimitOption.Batches = new ModelCollection<Batch>
            {
                new Batch
                {
                    BatchID = SelectedBatch.BatchID,
                    BatchDate = SelectedBatch.BatchDate
                }
            };

            PostTransactionLimitOption.CurrentUser = new User
            {
                UserIDNo = UserID,
            };

            // From and To are both the batch date, so the range covers that single day.
            PostTransactionLimitOption.FromDate = 
                PostTransactionLimitOption.ToDate = SelectedBatch.BatchDate;

            PostTransactionLimitOption.TransactionOption = TransactionOptions.ByTranDate;

            // TransType is set to -1 and the explicit transaction types are listed below.
            PostTransactionLimitOption.TransType = -1; //All
            PostTransactionLimitOption.TranTypes = new ModelCollection<TranType>();
            PostTransactionLimitOption.TranTypes.AddRange(
                new List<TranType>
                {
                    new TranType { TranTypeID = (int)Shared.Models.Transactions.TransactionType.Payment },
                    new TranType { TranTypeID = (int)Shared.Models.Transactions.TransactionType.WorkOrderFee },
                    new TranType { TranTypeID = (int)Shared.Models.Transactions.TransactionType.MiscChrg },
                    new TranType { TranTypeID = (int)Shared.Models.Transactions.TransactionType.Refund },
                    new TranType { TranTypeID = (int)Shared.Models.Transactions.TransactionType.ServiceFee },
                });

            PostTransactionLimitOption.DepositTypes = new ModelCollection<DepositTranMasterType>();
            PostTransactionLimitOption.DepositTypes.AddRange(new List<DepositTranMasterType>
            {
                new DepositTranMasterType
                {
                    DepositTranMasterTypeID = 4 //All
                },
            });

            return PostTransactionLimitOption;
        }

        /// <summary>
        /// Opens the exported file with the shell's default application for its type.
        /// </summary>
        private void ReviewACHFile()
        {
			string fileName = ACHExportFullFilePath;
            // The file may have been moved or deleted since the export, so its existence is
            // checked again.
            if (String.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.ClientException_ACHFileRequired), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                System.Diagnostics.Process.Start(fileName);	
            }
            catch (Exception ex)
            {	
                ProgressMessage = CustomMessage.Get(ex);
            }
        }

        /// <summary>
        /// Builds and shows the draft-check review report on the calling thread. IsProcessing is
        /// set for the duration so the buttons stay disabled, and the finally block restores it.
        /// </summary>
        private void ReviewDraftChecks()
        {
            IsProcessing = true;
            UseWaitCursor = true;
            try
            {
                int ReportTypeID = (int)ReportType.ReviewAutomatedDraftPayments;

                // The limit options are exported once and used twice: as XML for the server query
                // and as a data set for the report viewer.
                var LimitOptionsDataSet = BaseLimitOptions.Export();
                var ReportDocument = Utilities.GetReportDocument(ReportTypeID, NORDABEXInit.CompanyID, (int)ReportReadRights.CanDisplayDetail);

                if (SelectedBatch != null)
                    PrevSelectedBatch = SelectedBatch.BatchID;

                // Passes SelectedBatch.BatchDate, so a batch must be selected here, along with
                // PrevSelectedBatch as the batch ID.
                DataSet ReportDataSet = RemoteObjects.Invoke<IReport, DataSet>(ReportObject => ReportObject.GetReportDataForDraft(ReportTypeID, AccessManager.CompanyID, LimitOptionsDataSet.GetXml(),
                    FromDate, ToDate, SelectedBatch.BatchDate, PrevSelectedBatch, SelectedCustomersToInclude.Select(o => o.Model).ToArray(), Utilities.ReportQueryID));

                NordabexReportBaseForm ReportViewer = new NordabexReportBaseForm(true);
                // The viewer raises SetParameters when it needs report parameters, and the handler
                // fills them from this page.
                ReportViewer.SetParameters += delegate
                {
                    SetReviewDraftChecksParams(ReportDocument);
                };
                ReportViewer.Text = Name;
                ReportViewer.GenerateReport(ReportAction.Direct, ReportDataSet, ReportDocument, LimitOptionsDataSet);
            }
            catch (FacadeException ex)
            {
                ProgressMessage = ex.Message;
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            finally
            {
                UseWaitCursor = false;
                IsProcessing = false;
            }
        }

        /// <summary>
        /// Fills the report parameters for dates, batch and customer types. Each one is set only if
        /// the report defines it, and any old values are cleared first.
        /// </summary>
        private void SetReviewDraftChecksParams(ReportDocument ReportDocument)
        {
            ParameterField FromDateParam = ReportDocument.ParameterFields.Find("prmFromDate", null);
            if (FromDateParam != null)
            {
                FromDateParam.CurrentValues.Clear();
                ParameterDiscreteValue FromDate = new ParameterDiscreteValue();
                FromDate.Value = this.FromDate;
                FromDateParam.CurrentValues.Add(FromDate);
            }

            ParameterField ToDateParam = ReportDocument.ParameterFields.Find("prmToDate", null);
            if (ToDateParam != null)
            {
                ToDateParam.CurrentValues.Clear();
                ParameterDiscreteValue ToDate = new ParameterDiscreteValue();
                ToDate.Value = this.ToDate;
                ToDateParam.CurrentValues.Add(ToDate);
            }

            ParameterField BatchParam = ReportDocument.ParameterFields.Find("prmBatch", null);
            if (BatchParam != null)
            {
                BatchParam.CurrentValues.Clear();
                ParameterDiscreteValue ReportBatch = new ParameterDiscreteValue();
                // Uses PrevSelectedBatch, which ReviewDraftChecks has just refreshed from the
                // selected batch.
                ReportBatch.Value = PrevSelectedBatch;
                BatchParam.CurrentValues.Add(ReportBatch);
            }

            ParameterField ParameterFieldInfo = ReportDocument.ParameterFields.Find("prmCustomersToInclude", null);
            if (ParameterFieldInfo != null)
            {
                ParameterFieldInfo.CurrentValues.Clear();
                ParameterDiscreteValue DiscreteValue = new ParameterDiscreteValue();

                // I would have loved to use Extensions.ToCommaDelimitedList;
                // But CR can't do IN subquery params and this type of where clause in SQL.
                String CustomerTypesString = String.Empty;
                // Joins the CONST_NAME values with " OR ". For X, Y and Z this gives "X OR Y OR
                // Z"; one entry gives just its name, and none gives an empty string.
                var CustTypes = SelectedCustomersToInclude.ToList();
                for (int i = 0; i < CustTypes.Count; i++)
                {
                    CustomerToIncludeInfo item = CustTypes[i];
                    CustomerTypesString += item.Model.CONST_NAME;

                    // No separator is added after the last entry.
                    if (i < CustTypes.Count - 1)
                    {
                        CustomerTypesString += " OR ";
                    }                    
                }

                DiscreteValue.Value = CustomerTypesString;
                ParameterFieldInfo.CurrentValues.Add(DiscreteValue);
            }
        }

        /// <summary>
        /// Starts a server export that processes the drafts without creating a file, so the
        /// finished result sets HasProcessedDrafts.
        /// </summary>
        private void ProcessDraftChecks()
        {
            ACHExportParameters ACHExportParameters = new Shared.Models.ACH.ACHExportParameters();
            ACHExportParameters.CompanyID = AccessManager.CompanyID;
            ACHExportParameters.UserAltered = AccessManager.UserIDNo;
            ACHExportParameters.ACHID = SelectedACH.Model.ACHID;

            ACHExportParameters.CreateACHFile = false;

            ACHExportParameters.CustomersToInclude = SelectedCustomersToInclude.Select(o => o.Model).ToArray();

            ACHExportParameters.FromDate = FromDate;
            ACHExportParameters.ToDate = ToDate;

            ACHExportParameters.LimitOptionsXML = BaseLimitOptions.Export().GetXml();

            // Uses the current batch when there is one, otherwise the last batch recorded.
            if (SelectedBatch != null)
            {
                ACHExportParameters.BatchID = SelectedBatch.BatchID;
                PrevSelectedBatch = SelectedBatch.BatchID;
            }
            else
            {
                ACHExportParameters.BatchID = PrevSelectedBatch;
            }

            ExportACH(ACHExportParameters);
        }

        /// <summary>
        /// Starts a server export that produces ACH file contents, which SetProcessResult writes to
        /// disk when the run finishes.
        /// </summary>
        private void CreateACHFile()
        {
            ACHExportParameters ACHExportParameters = new ACHExportParameters();
            ACHExportParameters.CompanyID = AccessManager.CompanyID;
            ACHExportParameters.UserAltered = AccessManager.UserIDNo;
            ACHExportParameters.ACHID = SelectedACH.Model.ACHID;

            ACHExportParameters.CreateACHFile = true;

            ACHExportParameters.CustomersToInclude = SelectedCustomersToInclude.Select(o => o.Model).ToArray();

            ACHExportParameters.FromDate = FromDate;
            ACHExportParameters.ToDate = ToDate;

            ACHExportParameters.LimitOptionsXML = BaseLimitOptions.Export().GetXml();

            if (SelectedBatch != null)
            {
                ACHExportParameters.BatchID = SelectedBatch.BatchID;
                PrevSelectedBatch = SelectedBatch.BatchID;
            }
            else
            {
                ACHExportParameters.BatchID = PrevSelectedBatch;
            }

            // For NACHA-type ACH with the override turned on, the file header's immediate
            // destination field is replaced with the overriding value.
            if (PreviousViewModel.IsACHTypeNACHA && PreviousViewModel.OverrideSecCode)
            {
                ACHExportParameters.Overrides = new List<ACHExportOverrideParameter>() { 
                    new ACHExportOverrideParameter{
                        Section=ACHSection.FileHeader,
                        Field = ACHField.FileHeader_ImmediateDestination,
                        OverrideValue = PreviousViewModel.OverridingSecCode.ToString()
                    }};
            }

            //reset this setting here
            PreviousViewModel.MultipleLimits = false;

            var _overrideButton = GetShowNextButtonOverride();

            // MultipleLimits was cleared above, so the next-page checks now report no next page
            // once the button states are refreshed.
            ExportACH(ACHExportParameters);
        }

        /// <summary>
        /// Starts the server's email notification process for the selected customers and tracks it
        /// with the same status timer as an export.
        /// </summary>
        private void EmailACHNotification()
        {
            var ExportParameters = new ACHExportParameters();
            ExportParameters.CompanyID = AccessManager.CompanyID;
            ExportParameters.UserAltered = AccessManager.UserIDNo;
            ExportParameters.ACHID = SelectedACH.Model.ACHID;

            ExportParameters.CreateACHFile = false;

            ExportParameters.CustomersToInclude = SelectedCustomersToInclude.Select(o => o.Model).ToArray();

            ExportParameters.FromDate = FromDate;
            ExportParameters.ToDate = ToDate;

            ExportParameters.LimitOptionsXML = BaseLimitOptions.Export().GetXml();

            if (SelectedBatch != null)
            {
                ExportParameters.BatchID = SelectedBatch.BatchID;
                PrevSelectedBatch = SelectedBatch.BatchID;
            }
            else
            {
                ExportParameters.BatchID = PrevSelectedBatch;
            }

            // Copies the company option that CanDoProcessCommand already required, so normally the
            // branch below runs.
            ExportParameters.SendEmailNotification = CompanyOptions.Instance.SendBankDraftNotification;

            if (ExportParameters == null) throw new ArgumentNullException("ExportParameters");

            if (ExportParameters.SendEmailNotification)
            {
                // Clears any previous output and hides the bar until the first status poll reports
                // a total.
                ProgressMessage = string.Empty;
                ProgressMaximum = 0;
                ProgressValue = 0;

                try
                {
                    // A Guid.Empty reply means nothing was started, so the page stays idle and no
                    // polling begins.
                    ActiveProgressID = RemoteObjects.Invoke<IProcess, System.Guid>(svc => svc.EmailACH(ExportParameters));
                    if (ActiveProgressID != Guid.Empty)
                    {
                        IsProcessing = true;
                        UseWaitCursor = true;
                        QueryStatusTimer.Start();

                        var ProgressMessageBuilder = new StringBuilder(ProgressMessage);
                    }
                }
                catch (FacadeException ex)
                {
                    ProgressMessage = CustomMessage.Get(ex);
                }
                catch (Exception ex)
                {
                    ProgressMessage = CustomMessage.Get(ex);
                }
            }
        }

        /// <summary>
        /// Starts a server ACH export and, if it returns a process ID, switches the page into
        /// processing and begins polling.
        /// </summary>
        private void ExportACH(ACHExportParameters ExportParameters)
        {
            if (ExportParameters == null){
                throw new ArgumentNullException("ExportParameters");
            }

            // Clears the previous output; a maximum of 0 keeps the bar hidden until the first poll
            // reports a total.
            ProgressMessage = string.Empty;
            ProgressMaximum = 0;
            ProgressValue = 0;

            try
            {
                // A Guid.Empty reply leaves the page idle, and the timer is never started.
                ActiveProgressID = RemoteObjects.Invoke<IProcess, Guid>(ProcessObject => ProcessObject.ExportACH(ExportParameters));
                if (ActiveProgressID != Guid.Empty)
                {
                    IsProcessing = true;
                    UseWaitCursor = true;
                    // From here on, QueryStatusTimer_Elapsed owns the run and returns the page to
                    // idle when it ends.
                    QueryStatusTimer.Start();
                }
            }
            catch (FacadeException ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
        }

        /// <summary>
        /// Runs the reset on a background thread so the caller is not blocked; as a background
        /// thread it does not keep the process alive at exit.
        /// </summary>
        private void ResetPreNotificationOption()
        {
            Thread ResetPrenotificationThread = new Thread(ResetPreNotificationOptionCore) { IsBackground = true };
            ResetPrenotificationThread.Start();
        }

        /// <summary>
        /// Runs on the background thread. It sets processing state and a working message, calls the
        /// server, then shows the outcome and returns to idle in finally.
        /// </summary>
        private void ResetPreNotificationOptionCore()
        {
            IsProcessing = true;
            UseWaitCursor = true;
            ProgressMessage = ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_BankDraftUnsubmitingForPrebanking);

            try
            {
                // The server receives only the exported limit options XML, not the selected
                // customers or batch.
                RemoteObjects.Invoke<ICustomer>(CustomerObject => CustomerObject.ResetPreNotification(BaseLimitOptions.Export().GetXml()));

				ProgressMessage = ResourceHolder.GetMessage(ClientExceptionName.ClientMessage_BankDraftUnsubmittedForPreBanking);
            }
            catch (FacadeException ex)
            {
                ProgressMessage = ex.Message;
            }
            catch (Exception ex)
            {
                ProgressMessage = CustomMessage.Get(ex);
            }
            finally 
            {
                UseWaitCursor = false;
                IsProcessing = false;
            }
        }
        #endregion       

        #region Overridden

        /// <summary>
        /// Next is offered only when the setup page's MultipleLimits is set, which CreateACHFile
        /// clears.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return !IsProcessing && PreviousViewModel.MultipleLimits;
        }

        protected override bool GetCanMoveBackCore()
        {
            return !IsProcessing;
        }

        /// <summary>
        /// Finish is refused while a run is in progress.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return !IsProcessing;
        }

        protected override bool GetCanCancelCore()
        {
            return !IsProcessing;
        }

        protected override bool GetShowFinishButton()
        {
            return true;
        }

        protected override bool GetShowCancelButton()
        {
            // Cancel is hidden on this page.
            return false;
        }

        /// <summary>
        /// Results are cleared only when the page is entered from the previous page, not when
        /// returning from a later one.
        /// </summary>
        protected override void OnActivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Next:
                    ResetUI();
                    break;
            }
        }

        /// <summary>
        /// Going back to setup clears the results so they are not shown for different settings.
        /// </summary>
        protected override void OnDeactivated(MoveDirection Direction)
        {
            switch (Direction)
            {
                case MoveDirection.Back:
                    ResetUI();
                    break;
            }
        }

        /// <summary>
        /// Clears the results and output, then refreshes the batch display and all button states.
        /// </summary>
        private void ResetUI()
        {
            HasProcessedDrafts = false;
            ACHExportFullFilePath = string.Empty;
            ProgressMessage = string.Empty;

            RaiseBatchEvents();
            RaiseButtonEvents();
        }

        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        protected override bool ValidateMoveBackCore()
        {
            return true;
        }

        /// <summary>
        /// Shows Next only while MultipleLimits is set on the setup page.
        /// </summary>
        protected override PageVisibilityOverride GetShowNextButtonOverride()
        {
            if (PreviousViewModel.MultipleLimits)
            {
                return PageVisibilityOverride.ShowButton;
            }
            else
            {
                return PageVisibilityOverride.HideButton;
            }
        }

        /// <summary>
        /// Returning null means there is no next page when MultipleLimits is off.
        /// </summary>
        protected override Type GetNextPageModelCore()
        {
            if (PreviousViewModel.MultipleLimits)
            {
                return typeof(ImportPaymentsAutoPaymentLimitOptionsPageViewModel);
            }

            return null;
        }

        protected override Type GetBackPageModelCore()
        {
            return typeof(ImportPaymentsAutoPaymentSetupDraftPageViewModel);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Refreshes the process command's enabled state and all four navigation checks, since each
        /// depends on IsProcessing.
        /// </summary>
        private void RaiseButtonEvents()
        {
            _ProcessCommand.RaiseCanExecuteChanged();

            RaiseCanCancelChanged();
            RaiseCanFinishChanged();

            RaiseCanMoveNextChanged();
            RaiseCanMoveBackChanged();
        }

        /// <summary>
        /// Notifies bindings that SelectedBatch changed; the value itself comes from the setup
        /// page.
        /// </summary>
        private void RaiseBatchEvents()
        {
            OnPropertyChanged(() => SelectedBatch);
        }

        private DialogResult ShowMessageBox(string Message, MessageBoxButtons Buttons, MessageBoxIcon Icon)
        {
            // Uses the page's Name as the message box caption.
            return this.ShowMessageBox(Owner, Message, Name, Buttons, Icon);
        }

        private NordabexBaseElementHostForm GetHost()
        {
            NordabexBaseElementHostForm Host = new NordabexBaseElementHostForm(new ReviewTransactionsControl(), false)
            {
                FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable,
                Text = DisplayName,
                Size = new System.Drawing.Size(800, 400),
                ShowIcon = false,
            };
            return Host;
        }
        #endregion
    }
}
