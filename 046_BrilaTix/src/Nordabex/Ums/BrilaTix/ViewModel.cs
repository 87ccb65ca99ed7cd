/*
 * Drives one update run for the window. ApplyUpdates resets state and starts a BackgroundWorker
 * whose DoWork connects to the updater service through Utils.ConnectPipe, calls DoUpdate or
 * Resume, and turns the returned UpdateStatus into status text or an error. While the work runs, a
 * background communicator thread reads progress lines from a named pipe into ProcessDetailMessage;
 * it stops once IsBusy drops and the shared stopping token is cancelled. RunWorkerCompleted sets
 * the final message and, when nothing failed or is pending, counts down and raises RequestClose.
 * Closing with pending updates rewires the same worker's handlers so the service is asked to
 * cancel.
 */
using Nordabex.Ums.RentaTec;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Strings = NORDABEX.UMS.SDK.Common.Utils.Extensions.Strings;
using NLog;
using NLog.Targets;
using Nordabex.Ums.BrilaTix.Properties;

namespace Nordabex.Ums.BrilaTix
{
    /// <summary>
    /// Manages and displays progress of updates
    /// </summary>
    internal class ViewModel : ViewModelBase
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Result of reading the log: its path, its bytes (empty when the file is missing), and
        /// whether the file existed, which OpenFile checks before opening anything.
        /// </summary>
        private class LogFile
        {
            public string FilePath { get; set; }
            public byte[] FileContents { get; set; }
            public bool Success { get; set; }
        }
        /// <summary>
        /// Raised by OnRequestClose; the window subscribes and closes itself.
        /// </summary>
        public event EventHandler<EventArgs> RequestClose;

        private bool _isBusy = false;
        private bool _isComplete = false;
        private bool _isError = false;
        /// <summary>
        /// Set when the service returns Aborted. While true, the next DoWork calls Resume instead
        /// of DoUpdate, auto-close is blocked, and closing starts a cancel run.
        /// </summary>
        private bool _hasPendingUpdates = false;

        /// <summary>
        /// Taken from the /pn: argument and used only to format the pending-status message.
        /// </summary>
        private readonly string _processName = null;
        /// <summary>
        /// Taken from the URL-decoded /pu: argument and passed to DoUpdate. It stays null when the
        /// argument is absent.
        /// </summary>
        private readonly string _updateUri;
        private readonly string _currentVersion;
        /// <summary>
        /// Read once here but parsed as a Guid only in DoWork, so a malformed value surfaces there
        /// as an error status.
        /// </summary>
        private readonly string _manifestClientSetupApplicationId;

        private string _availableVersion;
        private string _statusMessage = Resources.Status_Initializing;
        private string _processDetailMessage;
        /// <summary>
        /// Whole seconds left while WaitForServiceRestart runs, as text; reset to null when the
        /// wait ends.
        /// </summary>
        private string _countdownSeconds;

        private readonly DelegateCommand _logFileCommand;
        private readonly DelegateCommand _closeCommand;
        private readonly DelegateCommand _resumeCommand;

        /// <summary>
        /// One worker serves both the update runs and the cancel run. Handlers are wired in the
        /// constructor and swapped in ClearPendingUpdates.
        /// </summary>
        private readonly BackgroundWorker _BackgroundWorker;

        /// <summary>
        /// Static, so shared by every instance. InitStoppingToken replaces it at each run start,
        /// and RunWorkerCompleted cancels it to end the communicator loop.
        /// </summary>
        private static CancellationTokenSource _stoppingTokenSource;
        private static CancellationToken _stoppingToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModel" /> class.
        /// </summary>
        public ViewModel()
        {
            logger.Debug("ctor");

            this._manifestClientSetupApplicationId = Nordabex.Ums.RentaTec.Settings.ManifestApplicationId;

            this._closeCommand = new DelegateCommand(this.OnRequestClose);
            this._resumeCommand = new DelegateCommand(this.ResumeUpdates);
            this._logFileCommand = new DelegateCommand(this.DoLogFileCommand);

            string[] args = System.Environment.GetCommandLineArgs();
            if (args.Length > 0)
            {
                // Each argument is matched case-insensitively by prefix, and a later duplicate
                // overrides an earlier one; for example "/PN:Client" gives _processName "Client".
                foreach (string arg in args)
                {
                    if (arg.ToString().StartsWith("/pn:", System.StringComparison.OrdinalIgnoreCase)) _processName = arg.Substring(4);
                    if (arg.ToString().StartsWith("/pu:", System.StringComparison.OrdinalIgnoreCase)) _updateUri = WebUtility.UrlDecode(arg.Substring(4));
                }
            }
            else
            {
                throw new ArgumentException("At least one arg required.");
            }

            // Taken from AssemblyFileVersionAttribute, not the assembly version. DoWork later
            // parses it with new Version, which throws unless it is in dotted numeric form.
            _currentVersion = Assembly.GetExecutingAssembly()?.GetCustomAttributes<AssemblyFileVersionAttribute>()?.FirstOrDefault()?.Version;
            if (_currentVersion == null)
            {
                throw new System.Exception(Resources.Error_NoVersion);
            }

            //Set up backgroundworker
            this._BackgroundWorker = new BackgroundWorker();
            this._BackgroundWorker.DoWork += BackgroundWorker_DoWork;
            this._BackgroundWorker.RunWorkerCompleted += BackgroundWorker_RunWorkerCompleted;
            this._BackgroundWorker.ProgressChanged += BackgroundWorker_ProgressChanged;
            // Must stay true, or the ReportProgress(0) call at the start of DoWork throws
            // InvalidOperationException. With cancellation off, CancelAsync is not usable on this
            // worker.
            this._BackgroundWorker.WorkerReportsProgress = true;
            this._BackgroundWorker.WorkerSupportsCancellation = false;
        }

        public ICommand CloseCommand
        {
            get
            {
                return this._closeCommand;
            }
        }

        public ICommand ResumeCommand
        {
            get
            {
                return this._resumeCommand;
            }
        }

        public ICommand LogFileCommand
        {
            get
            {
                return this._logFileCommand;
            }
        }

        #region public properties
        public string CurrentVersion
        {
            get
            {
                return this._currentVersion;
            }
        }

        /// <summary>
        /// Each setter below raises PropertyChanged only when the value actually differs, so
        /// repeated assignments of the same value are silent.
        /// </summary>
        public string AvailableVersion
        {
            get
            {
                return this._availableVersion;
            }
            private set
            {
                if (this._availableVersion != value)
                {
                    this._availableVersion = value;
                    OnPropertyChanged($"{nameof(AvailableVersion)}");
                }
            }
        }

        public bool IsComplete
        {
            get
            {
                return this._isComplete;
            }
            private set
            {
                if (this._isComplete != value)
                {
                    this._isComplete = value;
                    OnPropertyChanged($"{nameof(IsComplete)}");
                }
            }
        }

        public bool HasPendingUpdates
        {
            get
            {
                return this._hasPendingUpdates;
            }
            private set
            {
                if (this._hasPendingUpdates != value)
                {
                    this._hasPendingUpdates = value;
                    OnPropertyChanged($"{nameof(HasPendingUpdates)}");
                }
            }
        }

        public bool IsError
        {
            get
            {
                return this._isError;
            }
            set
            {
                if (this._isError != value)
                {
                    this._isError = value;
                    OnPropertyChanged($"{nameof(IsError)}");
                }
            }
        }

        public string StatusMessage
        {
            get
            {
                return this._statusMessage;
            }
            private set
            {
                if (this._statusMessage != value)
                {
                    this._statusMessage = value;
                    // Every non-empty status change is also written to the info log, so the log
                    // records each message the user saw.
                    if (!string.IsNullOrEmpty(this._statusMessage)) logger.Info(this._statusMessage);
                    OnPropertyChanged($"{nameof(StatusMessage)}");
                }
            }
        }

        public string ProcessDetailMessage
        {
            get
            {
                return this._processDetailMessage;
            }
            private set
            {
                if (this._processDetailMessage != value)
                {
                    this._processDetailMessage = value;
                    OnPropertyChanged($"{nameof(ProcessDetailMessage)}");
                }
            }
        }

        public bool IsBusy
        {
            get
            {
                return this._isBusy;
            }
            private set
            {
                if (this._isBusy != value)
                {
                    this._isBusy = value;
                    OnPropertyChanged($"{nameof(IsBusy)}");
                }
            }
        }

        /// <summary>
        /// Computed, so no change notification is raised for it; it is read at completion and again
        /// inside DoAutoClose. It is true only after a finished, error-free run with nothing
        /// pending and IsBusy false.
        /// </summary>
        public bool CanAutoClose
        {
            get
            {
                return (!this.IsBusy && this.IsComplete && !this.IsError && !this.HasPendingUpdates);
            }
        }

        public string CountdownSeconds
        {
            get
            {
                return this._countdownSeconds;
            }
            private set
            {
                if (this._countdownSeconds != value)
                {
                    this._countdownSeconds = value;
                    OnPropertyChanged($"{nameof(CountdownSeconds)}");
                }
            }
        }
        #endregion

        /// <summary>
        /// Initialize to start / resume update
        /// </summary>
        private void InitUpdate()
        {
            // Must run before the worker starts. The communicator thread keeps reading while
            // IsBusy is true and reconnects until the fresh token is cancelled.
            logger.Debug(nameof(InitUpdate));

            //Reset
            this.IsError = false;

            this.IsBusy = true;
            this.IsComplete = false;

            InitStoppingToken();
        }

        /// <summary>
        /// Does the update
        /// </summary>
        public void ApplyUpdates()
        {
            logger.Debug(nameof(ApplyUpdates));
            InitUpdate();
            this.StatusMessage = Resources.Status_Processing;
            // Throws InvalidOperationException if the worker is still running; the window's
            // handler logs it.
            _BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Tries to resume updates
        /// </summary>
        private async void ResumeUpdates()
        {
            // Bound to ResumeCommand; it shows the resuming text for three seconds before starting
            // a normal run. ApplyUpdates calls InitUpdate again, so the stopping token is replaced
            // twice. Being async void, any exception from ApplyUpdates reaches the App's
            // dispatcher handler, which logs it and marks it handled.
            logger.Debug(nameof(ResumeUpdates));
            InitUpdate();
            this.StatusMessage = Resources.Status_Resuming;
            await Task.Delay(3000);
            ApplyUpdates();
        }

        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Raised on the UI thread once per run, from ReportProgress(0) at the start of DoWork;
            // the percentage is ignored.
            logger.Debug(nameof(BackgroundWorker_ProgressChanged));
            this.IsBusy = true;
            this.StatusMessage = Resources.Status_Installing;
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork returns. A message already set by SetError is
            // left in place; otherwise the status becomes Complete, or the Pending text with
            // _processName filled in.
            logger.Debug(nameof(BackgroundWorker_RunWorkerCompleted));
            logger.Info("Completed process");
            this.IsBusy = false;
            this.IsComplete = true;

            if (!this.IsError)
            {
                if (!HasPendingUpdates)
                {
                    this.StatusMessage = Resources.Status_Complete;
                }
                else
                {
                    this.StatusMessage = string.Format(Resources.Status_Pending, _processName);
                }
            }

            //Stop communicator pipe
            if (_stoppingToken.CanBeCanceled)
            {
                _stoppingTokenSource.Cancel();
            }

            if (this.CanAutoClose)
            {
                DoAutoClose();
            }

            ((BackgroundWorker)sender).Dispose();
        }

        /// <summary>
        /// Handles the DoWork event of the BackgroundWorker container.  Calls service to do update.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DoWorkEventArgs"/> instance containing the event data.</param>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, so UI-facing errors go through SetError's dispatcher
            // call.
            logger.Debug(nameof(BackgroundWorker_DoWork));
            logger.Info("Updating");

            //BackgroundWorker_ProgressChanged -> initial ui interaction
            _BackgroundWorker.ReportProgress(0);

            try
            {
                // A failed connection or a non-GUID manifest ID throws before InitCommunication,
                // so no reader thread is started for that run.
                INordabexUpdater service = Utils.ConnectPipe();
                Guid manifestId = new Guid(this._manifestClientSetupApplicationId);

                InitCommunication();

                logger.Info("Calling service");
                // Placeholder only; both branches below overwrite it.
                UpdateStatus status = UpdateStatus.Error;
                if (!this.HasPendingUpdates)
                {
                    this.AvailableVersion = service.AvailableVersion().ToString(); //THE NEW VERSION
                    logger.Info($"Available version: {this.AvailableVersion}");

                    logger.Info("Starting update");
                    // The current file version, parsed with new Version, and the decoded /pu:
                    // address are passed along with the manifest ID.
                    status = service.DoUpdate(manifestId, new Version(this.CurrentVersion)/*OLD VERSION*/, _updateUri.ToUri());
                }
                else
                {
                    // Cleared before calling Resume, so only another Aborted result sets it again.
                    this.HasPendingUpdates = false;

                    logger.Info("Resuming update");
                    status = service.Resume();
                }
                logger.Info($"Returned from service with status {status}");

                // Aborted (an activation paused until the client exits) is the one non-final result that is not an error:
                // HasPendingUpdates stays set, the window stays open and the next run calls Resume
                // instead of DoUpdate.
                if (status == UpdateStatus.Aborted) //Leave open so the service can resume updates after checking logon status.
                {
                    this.HasPendingUpdates = true; //Handled in BackgroundWorker_RunWorkerCompleted
                }
                else //All others, set here.
                {
                    // Shown briefly; for any non-Completed status the exception below makes
                    // SetError replace it.
                    this.StatusMessage = status.ToString();
                    // Any status other than Completed or the paused case is turned
                    // into an exception, so it reaches SetError below and shows the Open Log
                    // button.
                    if (status != UpdateStatus.Completed) //Update complete; pending reboot doesn't count.
                    {
                        throw new Exception(string.Format(Resources.Error_ServiceError, status));
                    }
                }
            }
            catch (EndpointNotFoundException ex)
            {
                // This catch must stay above the CommunicationException one, because
                // EndpointNotFoundException derives from that type and would otherwise be handled
                // there.
                logger.Error(ex);
                SetError(Resources.Error_ServiceConnection);
            }
            catch (CommunicationException ex)
            {
                // Matching is done on the message text. A pipe that closed mid-call goes to
                // WaitForServiceRestart, and if the service answers Alive within the wait, no
                // error is set and the run finishes as Complete or Pending.
                switch (ex.Message)
                {
                    case string s when s.Contains("The pipe has been ended.", System.StringComparison.InvariantCultureIgnoreCase):
                        if (!WaitForServiceRestart())
                        {
                            SetError(Resources.Error_ServiceConnection);
                        }
                        break;
                    default:
                        logger.Error(ex);
                        SetError(ex.Message);
                        break;
                }
            }
            catch (Exception ex)
            {
                // This also catches the exception thrown for a non-Completed status, so its
                // formatted Error_ServiceError text becomes the status.
                logger.Error(ex);
                SetError(ex.Message);
            }
        }

        private void InitCommunication()
        {
            // A background thread does not keep the process alive once the window closes.
            Thread communicatorThread = new Thread(new ThreadStart(CommunicatorThread))
            {
                Name = "BrilaTix.CommunicatorThread",
                IsBackground = true
            };
            communicatorThread.Start();
        }

        /// <summary>
        /// Reconnects about once per second until the stopping token is cancelled. Each connection
        /// copies lines into ProcessDetailMessage while IsBusy holds, then clears the text.
        /// </summary>
        private async void CommunicatorThread()
        {
            logger.Info("Communicator thread running");
            try
            {
                while (!_stoppingToken.IsCancellationRequested)
                {
                    logger.Debug("Creating NamedPipeClientStream");
                    using (NamedPipeClientStream pipeClient =
                        new NamedPipeClientStream(".", Nordabex.Ums.RentaTec.Settings.CommunicatorPipeName, PipeDirection.In))
                    {
                        logger.Info("Connecting to NordabexUpdaterCommunicator pipe");
                        try
                        {
                            // Connect with no timeout waits until the server pipe exists; any
                            // exception ends the whole thread through the outer catch.
                            pipeClient.Connect();
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }

                        logger.Info("Connected to the communicator pipe.");
                        using (StreamReader sr = new StreamReader(pipeClient))
                        {
                            // ReadLine blocks until a line arrives, so IsBusy is checked only
                            // between lines. It returns null at end of stream, and that null is
                            // then assigned to ProcessDetailMessage.
                            while (this.IsBusy)
                            {
                                this.ProcessDetailMessage = sr.ReadLine();
                                Thread.Sleep(Nordabex.Ums.RentaTec.Settings.CommunicatorSleepTimer);
                            }
                            this.ProcessDetailMessage = string.Empty;
                        }
                    }

                    try
                    {
                        // Cancelling the stopping token ends this delay early. The swallowed
                        // TaskCanceledException lets the while check exit the loop.
                        await Task.Delay(1000, _stoppingToken);
                    }
                    catch (TaskCanceledException) { }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                logger.Info("Communicator thread exiting");
            }
        }

        private void BackgroundWorker_CancelProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Wired only after ClearPendingUpdates swaps handlers; it replaces the CleaningUp text
            // with the stop-update message.
            logger.Debug(nameof(BackgroundWorker_CancelProgressChanged));
            this.IsBusy = true;
            this.StatusMessage = Resources.Status_StopUpdate;
        }

        //Only called by ClearPendingUpdates
        private void BackgroundWorker_CancelPending(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The Cancel result is only logged, and failures are logged
            // without setting IsError.
            logger.Debug(nameof(BackgroundWorker_CancelPending));
            _BackgroundWorker.ReportProgress(0);
            try
            {
                this.StatusMessage = Resources.Status_CleaningUp;

                INordabexUpdater service = Utils.ConnectPipe();

                logger.Info("Calling service");
                UpdateStatus status = service.Cancel();

                logger.Info($"Returned from service with status {status}");
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        private void BackgroundWorker_CancelRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Marks the cancel run finished without changing the status or auto-closing;
            // OnRequestClose already raised RequestClose when it started this run.
            logger.Debug(nameof(BackgroundWorker_CancelRunWorkerCompleted));
            logger.Info("Completed process");
            this.IsBusy = false;
            this.IsComplete = true;
            ((BackgroundWorker)sender).Dispose();
        }

        /// <summary>
        /// Count down for a given period while waiting for the service to restart.
        /// </summary>
        private bool WaitForServiceRestart()
        {
            // Runs on the worker thread and polls Alive every 3 s for up to 30 s. time goes 30000,
            // 27000 and down to 0, so there are at most ten attempts, and it returns true on the
            // first success.
            logger.Debug(nameof(WaitForServiceRestart));
            bool alive = false;

            CancellationTokenSource messageCancelToken = new CancellationTokenSource();
            CancellationToken ct = messageCancelToken.Token;
            try
            {
                // This countdown task is started without being awaited. It shows
                // totalMilliSeconds/1000 every 500 ms, so 30000 gives "30", 29500 and 29000 give
                // "29", and it ends at 500, which gives "0".
                Task.Run(async () =>
                {
                    int totalMilliSeconds = 30000;
                    int delay = 500;
                    while (totalMilliSeconds > 0)
                    {
                        if (ct.IsCancellationRequested) { break; }
                        this.CountdownSeconds = (totalMilliSeconds / 1000).ToString();
                        await Task.Delay(delay);
                        totalMilliSeconds -= delay;
                    }
                });

                bool retry = true;
                int time = 30000;
                int timeout = 3000;
                string message = Resources.Status_WaitServiceRestart;
                this.StatusMessage = message;
                while (retry)
                {
                    Thread.Sleep(timeout);

                    time = time - timeout;
                    try
                    {
                        // An exception from connecting or calling Alive counts as not alive, and
                        // polling continues until time runs out.
                        alive = Utils.ConnectPipe().Alive();
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex);
                        logger.Info(message);
                    }

                    retry = !alive && time > 0;
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex);
                SetError(ex.Message);
            }
            finally
            {
                // A token from a CancellationTokenSource can always be cancelled, so this stops
                // the countdown at its next check.
                if (ct.CanBeCanceled)
                {
                    messageCancelToken.Cancel();
                }
                this.CountdownSeconds = null;
            }

            return alive;
        }

        /// <summary>
        /// Set the error message from an asynchronous task
        /// </summary>
        private void SetError(string s)
        {
            // Invoke blocks the worker until the UI thread applies the error. That ensures IsError
            // is set before RunWorkerCompleted reads it.
            App.Current.Dispatcher.Invoke(() => SetErrorCore(s));
        }

        private void SetErrorCore(string s)
        {
            StatusMessage = s;
            IsError = true;
        }

        private void DoLogFileCommand()
        {
            // Bound to LogFileCommand; nothing opens when the log file is missing.
            LogFile oFile = ReadLogBytes();
            OpenFile(oFile);
        }

        private string GetLogFilePath(string targetName)
        {
            // Returns null when no target has that name, giving an empty path. A target of another
            // type makes the cast throw InvalidCastException.
            FileTarget ft = (FileTarget)LogManager.Configuration.FindTargetByName(targetName);
            if (ft == null)
                return string.Empty;

            // The file name is a layout, so it is rendered against a minimal Error-level event to
            // resolve level-dependent parts into a real path.
            LogEventInfo logEventInfo = new LogEventInfo { Level = LogLevel.Error };
            return Path.GetFullPath(ft.FileName.Render(logEventInfo));
        }

        private LogFile ReadLogBytes()
        {
            //Defaults; file not found so 0 bytes.
            byte[] fileContents = new byte[0];
            string sFilePath;
            bool bSuccess = false;

            //Get exception log
            sFilePath = GetLogFilePath("fileTarget");

            // File.Exists returns false for an empty path, so a missing target leaves Success
            // false and zero bytes.
            if (File.Exists(sFilePath))
            {
                fileContents = File.ReadAllBytes(sFilePath);
                bSuccess = true;
            }

            //Return LogFile object
            return new LogFile()
            {
                FilePath = sFilePath,
                FileContents = fileContents,
                Success = bSuccess
            };
        }

        private void OpenFile(LogFile oFile)
        {
            string sFileName = oFile.FilePath;
            byte[] fileContents = oFile.FileContents;

            //Open file if zero or more bytes were written.
            if (oFile.Success)
            {
                string sExtension = Path.GetExtension(sFileName);
                // GetTempFileName creates an empty .tmp file, and ChangeExtension names a sibling
                // with the log's extension, e.g. tmp1.tmp becomes tmp1.log. The copy is written
                // there, so the live log file is not opened directly.
                string sTempFilePath = Path.ChangeExtension(Path.GetTempFileName(), sExtension);
                File.WriteAllBytes(sTempFilePath, fileContents);
                Process.Start(sTempFilePath);
            }
        }

        private async void DoAutoClose()
        {
            // Called from RunWorkerCompleted on the UI thread. Setting IsBusy makes CanAutoClose
            // false during the five-second wait. HasPendingUpdates is false here, so
            // OnRequestClose only raises the event.
            logger.Debug(nameof(DoAutoClose));
            if (this.CanAutoClose)
            {
                try
                {
                    this.IsBusy = true;
                    this.StatusMessage = Resources.Status_AutoClose;
                    await Task.Delay(5000);
                    OnRequestClose();
                }
                catch (Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        /// <summary>
        /// Raises the event that requests the window be closed.
        /// </summary>
        protected void OnRequestClose()
        {
            // Bound to CloseCommand and also used by auto-close. With pending updates it starts
            // the cancel run, then raises RequestClose at once without waiting for it.
            logger.Debug(nameof(OnRequestClose));

            if (HasPendingUpdates)
            {
                ClearPendingUpdates();
            }

            this.RequestClose?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Explicitly clear pending updates on user close.
        /// </summary>
        private void ClearPendingUpdates()
        {
            // Moves all three handlers from the update path to the cancel path on the same worker,
            // so this RunWorkerAsync runs the cancel handlers; HasPendingUpdates stays true.
            if (HasPendingUpdates)
            {
                try
                {
                    this._BackgroundWorker.DoWork -= BackgroundWorker_DoWork;
                    this._BackgroundWorker.DoWork += BackgroundWorker_CancelPending;

                    this._BackgroundWorker.RunWorkerCompleted -= BackgroundWorker_RunWorkerCompleted;
                    this._BackgroundWorker.RunWorkerCompleted += BackgroundWorker_CancelRunWorkerCompleted;

                    this._BackgroundWorker.ProgressChanged -= BackgroundWorker_ProgressChanged;
                    this._BackgroundWorker.ProgressChanged += BackgroundWorker_CancelProgressChanged;

                    this._BackgroundWorker.RunWorkerAsync();
                }
                catch(Exception ex)
                {
                    logger.Error(ex);
                }
            }
        }

        private void InitStoppingToken()
        {
            // Called at each run start so every run gets an uncancelled token; the previous source
            // is disposed first.
            _stoppingTokenSource?.Dispose();
            _stoppingTokenSource = new CancellationTokenSource();
            _stoppingToken = _stoppingTokenSource.Token;
        }
    }
}
