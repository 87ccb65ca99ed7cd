using NORDABEX.UMS.Client.Common.Forms.Utility;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Utility;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using System.Windows.Threading;
namespace NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages
{
    #region End Page

    /// <summary>
    /// The BackflowTestResultEntryWizardViewModel EndPageVIewModel
    /// </summary>
    public class BackflowTestResultEntryEndPageViewModel : WizardPageViewModel
    {
        /// <summary>
        /// Counter rather than a flag so overlapping start/complete pairs balance; IsProcessing is
        /// true while any start is unmatched. Setting true twice needs two false sets to clear it.
        /// </summary>
        private int _isProcessing;
        /// <summary>
        /// Handle returned by the server for the running import; polling, the result lookup and
        /// FreeProcessEx all use it, so it must be set before QueryStatus is queued.
        /// </summary>
        private Guid _resultProcessingGuid;
        /// <summary>
        /// Written on the worker thread by QueryStatus and read on the UI thread by
        /// OnProcessComplete; the SyncInvoke in the finally block orders the read after the last
        /// write.
        /// </summary>
        private ProcessStatus _resultProcessStatus;
        private readonly DelegateCommand _RestartCommand;
        private readonly DelegateCommand _RestartAtDeviceCommand;

        /// <summary>
        /// Command to restart the wizard at the tester page.
        /// </summary>
        public System.Windows.Input.ICommand RestartCommand
        {
            get
            {
                return _RestartCommand;
            }
        }

        /// <summary>
        /// Command to restart the wizard at the device page.
        /// </summary>
        public System.Windows.Input.ICommand RestartAtDeviceCommand
        {
            get
            {
                return _RestartAtDeviceCommand;
            }
        }

        /// <summary>
        /// Mode indicating where to restart import.
        /// </summary>
        private RestartModeType RestartMode { get; set; }

        /// <summary>
        /// Mode indicating where to restart import.
        /// </summary>
        private enum RestartModeType
        {
            /// <summary>
            /// Restart from the beginning.
            /// </summary>
            Beginning,

            /// <summary>
            /// Restart from the device page.
            /// </summary>
            Device
        }

        private System.Collections.ObjectModel.ObservableCollection<TestResultImportWizardErrorRecord> _errors;
        private string _resultsMessage;
        private ModelCollection<GenericTestResult> _genericTestResults;
        private readonly DelegateCommand _printErrorReportCommand;

        /// <summary>
        /// Get the form model.
        /// </summary>
        public new BackflowTestResultEntryWizardViewModel FormModel
        {
            get { return base.FormModel as BackflowTestResultEntryWizardViewModel; }
        }

        /// <summary>
        /// A collection of the review results that were in error.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<TestResultImportWizardErrorRecord> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                OnPropertyChanged(() => Errors);
            }
        }

        /// <summary>
        /// The result message
        /// </summary>
        public string ResultsMessage
        {
            get { return _resultsMessage; }
            set
            {
                if (_resultsMessage != value)
                {
                    _resultsMessage = value;
                    OnPropertyChanged(() => ResultsMessage);
                }
            }
        }

        /// <summary>
        /// Whether the import is currently processing.
        /// </summary>
        public bool IsProcessing
        {
            // Any positive count means busy; a count pushed below zero by an unmatched false also
            // reads as not processing.
            get { return _isProcessing > 0; }
            set
            {
                // Interlocked keeps the count correct if the setter is reached from the polling
                // thread and the UI thread at once.
                if (value) System.Threading.Interlocked.Increment(ref _isProcessing);
                else System.Threading.Interlocked.Decrement(ref _isProcessing);

                OnPropertyChanged(() => IsProcessing);
            }
        }

        /// <summary>
        /// Get the list of test results that has been entered for import.
        /// </summary>
        public ModelCollection<GenericTestResult> GenericTestResults
        {
            get { return _genericTestResults; }
            set
            {
                if (_genericTestResults != value)
                {
                    _genericTestResults = value;
                    OnPropertyChanged(() => GenericTestResults);
                }
            }
        }

        /// <summary>
        /// Get the command to print the error report.
        /// </summary>
        public System.Windows.Input.ICommand PrintErrorReportCommand
        {
            get { return _printErrorReportCommand; }
        }

        /// <summary>
        /// Whether the current import has any error results.
        /// </summary>
        public bool HasResultErrors
        {
            // Errors is created in the constructor and only cleared or added to, so this never
            // sees null unless the setter is given null.
            get { return Errors.Count > 0; }
        }

        private bool _isImport;
        public bool IsImport
        {
            get { return _isImport; }
            set
            {
                if (_isImport != value)
                {
                    _isImport = value;
                    OnPropertyChanged(() => IsImport);
                }
            }
        }

        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                if (_isLoading != value)
                {
                    _isLoading = value;
                    OnPropertyChanged(() => IsLoading);
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackflowTestResultEntryEndPageViewModel()
        {
            Name = ResourceHolder.GetString("BackflowTestResultEntryWizard_EndPage_Title");
            Description = ResourceHolder.GetString("BackflowTestResultEntryWizard_EndPage_Description");
            _errors = new System.Collections.ObjectModel.ObservableCollection<TestResultImportWizardErrorRecord>();
            _resultsMessage = string.Empty;
            _RestartCommand = new DelegateCommand(DoRestartCommand, CanDoRestartCommand);
            _RestartAtDeviceCommand = new DelegateCommand(DoRestartAtDeviceCommand, CanDoRestartAtDeviceCommand);
            // Starts true so the page shows as loading until OnActivated either begins an import
            // or finds nothing to import.
            _isLoading = true;
            _printErrorReportCommand = new DelegateCommand(DoPrintErrorReport, CanDoPrintErrorReport);
        }

        #region Functions

        /// <summary>
        /// Restart the wizard at the tester page.
        /// </summary>
        private void DoRestartCommand()
        {
            if (!CanDoRestartCommand())
                return;

            RestartMode = RestartModeType.Beginning;
            RaiseRequestBackPage();
        }

        /// <summary>
        /// Whether the restart command can execute.
        /// </summary>
        /// <returns>True if the command can execute.</returns>
        private bool CanDoRestartCommand()
        {
            return true;
        }

        /// <summary>
        /// Restart the wizard at the device page.
        /// </summary>
        private void DoRestartAtDeviceCommand()
        {
            if (!CanDoRestartAtDeviceCommand())
                return;

            RestartMode = RestartModeType.Device;
            RaiseRequestBackPage();
        }

        /// <summary>
        /// Whether the restart at device command can execute.
        /// </summary>
        /// <returns>True if the command can execute.</returns>
        private bool CanDoRestartAtDeviceCommand()
        {
            return true;
        }

        /// <summary>
        /// Handles requesting the current page's back page.
        /// </summary>
        protected override Type GetBackPageModelCore()
        {
            // RestartMode defaults to Beginning, so without a restart command the back page is the
            // tester page.
            switch (RestartMode)
            {
                case RestartModeType.Device:
                    return typeof(BackflowTestResultEntryDevicePageViewModel);
                case RestartModeType.Beginning:
                    return typeof(BackflowTestResultEntryTesterPageViewModel);
                default:
                    // Reached only if a new RestartModeType value is added without a matching case
                    // here.
                    throw new NotImplementedException(RestartMode.ToString());
            }
        }

        /// <summary>
        /// Whether the wizard can move to the next page.
        /// </summary>
        protected override bool GetCanMoveNextCore()
        {
            return false;
        }

        /// <summary>
        /// Whether the wizard can move to the back page.
        /// </summary>
        protected override bool GetCanMoveBackCore()
        {
            return false;
        }

        /// <summary>
        /// Whether this page can finish the wizard.
        /// </summary>
        protected override bool GetCanFinishCore()
        {
            return true;
        }

        /// <summary>
        /// Whether this page can be canceled.
        /// </summary>
        protected override bool GetCanCancelCore()
        {
            return true;
        }

        /// <summary>
        /// Handles this page being activated.
        /// </summary>
        /// <param name="Direction">The direction the page is being activated.</param>
        protected override void OnActivated(MoveDirection Direction)
        {
            // Only a non-empty batch triggers the server import; a single saved result was already
            // persisted by the review page, so this page just stops loading.
            if (FormModel.GenericTestResults != null 
                && FormModel.GenericTestResults.Any())
            {
                IsImport = true;
                GenericTestResults = FormModel.GenericTestResults;
                OnProcessStart();
            }
            else
            {
                IsLoading = false;
            }
            
        }

        /// <summary>
        /// Handles this page being deactivated.
        /// </summary>
        /// <param name="Direction">The direction the page is being deactivated.</param>
        protected override void OnDeactivated(MoveDirection Direction)
        {
        }

        /// <summary>
        /// Whether the page should show a back button.
        /// </summary>
        protected override bool GetShowBackButton()
        {
            return false;
        }

        /// <summary>
        /// Whether the page should show a cancel button.
        /// </summary>
        protected override bool GetShowCancelButton()
        {
            return false;
        }

        /// <summary>
        /// Whether the page should show a finish button.
        /// </summary>
        protected override PageVisibilityOverride GetShowFinishButtonOverride()
        {
            return PageVisibilityOverride.Visible;
        }

        /// <summary>
        /// Validates the next command, returns true if it can move next.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveNextCore()
        {
            return true;
        }

        /// <summary>
        /// Validates the back command, returns true if it can move back.
        /// </summary>
        /// <returns></returns>
        protected override bool ValidateMoveBackCore()
        {
            return true;
        }
        #endregion

        #region PageProcessing
        /// <summary>
        /// Runs on the UI thread; clears the previous run's summary before a new import so counts
        /// do not accumulate across restarts.
        /// </summary>
        private void OnProcessStart()
        {
            Errors.Clear();
            ResultsMessage = string.Empty;
            IsProcessing = true;
            // Refresh Finish and Back now that IsProcessing is set, so bound buttons reflect the
            // busy state.
            RaiseCanFinishChanged();
            RaiseCanMoveBackChanged();
            try
            {

                // Must finish before QueryStatus is queued, because polling reads the guid this
                // call stores.
                ImportTestResults(GenericTestResults);
                ThreadingHelper.QueueWork(QueryStatus);
            }
            catch (Exception e)
            {
                // If the import call itself fails, polling is never queued, so OnProcessComplete
                // does not run and the processing state is cleared here instead.
                IsProcessing = false;
                IsLoading = false;
                RaiseCanFinishChanged();
                RaiseCanMoveBackChanged();
                CommandManager.InvalidateRequerySuggested();
                this.ShowMessageBox(Owner, CustomMessage.Get(e), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Polls the status of the import process until it has finished processing,
        /// then completes the page on the UI thread.
        /// </summary>
        private void QueryStatus()
        {
            try
            {
                // First status is read immediately so an import that is already done skips the
                // one-second wait.
                _resultProcessStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(p => p.QueryStatusEx(_resultProcessingGuid, null));
                // A null status ends the loop as well; OnProcessComplete then treats it as zero
                // records and no errors.
                while (_resultProcessStatus != null && _resultProcessStatus.IsProcessing)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(1));

                    _resultProcessStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(p => p.QueryStatusEx(_resultProcessingGuid, null));
                }
            }
            catch (Exception e)
            {
                // This runs on the worker thread, not the UI thread.
                this.ShowMessageBox(Owner, CustomMessage.Get(e), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Always marshals completion to the UI thread, even after an error, so the page
                // leaves its processing state.
                ThreadingHelper.SyncInvoke(OnProcessComplete);
            }
        }

        private void OnProcessComplete()
        {
            var insertedUpdates = new ModelCollection<TestResultImportWizardErrorRecord>();

            // The server result is expected to be the error-row collection; any other type or null
            // yields no errors.
            insertedUpdates = (_resultProcessStatus?.Result as ModelCollection<TestResultImportWizardErrorRecord>);
            if (insertedUpdates != null)
                _errors.AddRange(insertedUpdates);
            // Successes are total minus failures, e.g. 10 records with 3 errors gives 7; a null
            // status gives 0 minus errors.
            int successCount = (_resultProcessStatus?.TotalRecordsCount??0) - Errors.Count;
            // Arguments fill the message as count, plural suffix ("" when exactly 1, otherwise
            // "s"), then error count. Written to the field, so the change is announced only by
            // NotifyAllPropertiesChanged below.
            _resultsMessage = CustomMessage.Get(ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.BatchTestResultCompleteForm), new[] { successCount.ToString(), successCount == 1 ? "" : "s", Errors.Count.ToString() });

            try
            {
                // Releases the server-side process after its result has been read; the result is
                // not queried again afterwards.
                RemoteObjects.Invoke<IProcess>(p => p.FreeProcessEx(_resultProcessingGuid));
            }
            catch (Exception e)
            {
                this.ShowMessageBox(Owner, CustomMessage.Get(e), Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Balances the increment in OnProcessStart.
            IsProcessing = false;
            IsLoading = false;
            NotifyAllPropertiesChanged();
            RaiseCanFinishChanged();
            OnPropertyChanged(() => HasResultErrors);
            // Makes WPF re-query CanExecute so the print command enables once errors exist and
            // processing has ended.
            CommandManager.InvalidateRequerySuggested();
        }

        public void ImportTestResults(ModelCollection<GenericTestResult> importTestResults)
        {
            _resultProcessingGuid = RemoteObjects.Invoke<IProcess, Guid>(p => p.ImportTestResults(importTestResults));
        }
        #endregion



        private void PrintReport()
        {

            IEnumerable<FiveStrings> fiveStrings = null;
            // One row per failed record: serial number, test date, result description, note and
            // the error text.
            fiveStrings = Errors.Select(
                o =>
                new FiveStrings(o.GenericTestResultReviewRecord.ItemTested.SerialNo,
                                o.GenericTestResultReviewRecord.Result.TestDate.ToString(),
                                o.GenericTestResultReviewRecord.Result.Result.Description,
                                o.GenericTestResultReviewRecord.Result.TestNote, o.ErrorMessage));
            ReportingUtils.ShowGenericFiveColumnReport(
                ResourceHolder.GetString("ImportTestResultErrors"),
                ResourceHolder.GetString("SerialNo"),
                ResourceHolder.GetString("TestDate"),
                ResourceHolder.GetString("TestResult"),
                ResourceHolder.GetString("TestNote"),
                ResourceHolder.GetString("Error"),
                fiveStrings,
                Owner);
        }

        private void DoPrintErrorReport()
        {
            if (!CanDoPrintErrorReport())
                return;

            PrintReport();
        }

        private bool CanDoPrintErrorReport()
        {
            // Printing waits until the import is finished and at least one row has failed.
            return !IsProcessing && HasResultErrors;
        }
    }
    #endregion
}
