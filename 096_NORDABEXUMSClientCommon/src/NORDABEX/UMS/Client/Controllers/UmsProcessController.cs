using NORDABEX.UMS.Client.Services;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Client.ViewModels;
using System;
using System.ComponentModel;
using System.Threading;

namespace NORDABEX.UMS.Client.Controllers
{
    /// <summary>
    /// Base for controllers that start a long server job, poll its status on a BackgroundWorker and
    /// report progress and the final result on the UI thread. Subclasses supply OnProcessStart and
    /// OnProcessCompleted.
    /// </summary>
    public abstract class UmsProcessController<T, V> : UmsControllerBase<T>, IUmsProcessController<T, V>
        where T : class, IUmsViewModel
        where V : IProcessBase
    {
        #region Attributes
        private readonly DelegateCommand _unloadCommand;
        private readonly DelegateCommand _processCommand;
        private Guid _processGuid;
        private BackgroundWorker _worker;
        private TimeSpan _timeout;
        private int _totalRecords;
        private int _processedRecords;
        private readonly SynchronizationContext _syncContext;
        #endregion

        #region Constructors

        public UmsProcessController()
            : this(null, null, null)
        {
        }

        public UmsProcessController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // Captured at construction so worker callbacks can be marshalled back to the thread
            // that built the controller; construct it on the UI thread.
            _syncContext = AsyncOperationManager.SynchronizationContext;
            _processCommand = new DelegateCommand(OnProcess, CanProcess);
            _unloadCommand = new DelegateCommand(OnUnload, CanUnload);
            _worker = new BackgroundWorker();
            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += new DoWorkEventHandler(DoWork);
            _worker.ProgressChanged += new ProgressChangedEventHandler(OnProgressChanged);
            _worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(OnRunWorkerCompleted);
            // Default polling interval of two seconds; subclasses change it by overriding
            // ProgressTimeout.
            _timeout = new TimeSpan(0, 0, 2);
        }

        #endregion

        #region Methods

        private void OnProcess()
        {
            OnProcessCore();
        }

        protected virtual bool CanProcess()
        {
            return !IsProcessing; // It can't process if the process is already running.
        }

        private void OnUnload()
        {
            if (ViewModel != null)
            {
                ViewModel.ResetHasChanges(); // If user manually closed the form the model should have been unmodified.
            }
            if (View != null && View.Presenter != null)
            {
                View.Presenter.UnloadPresenter(false);
            }
        }

        protected virtual bool CanUnload()
        {
            return !IsProcessing; //It can't close itself if its busy.
        }

        /// <summary>
        /// Runs on the worker thread. Each pass sleeps first, so the first status request comes one
        /// ProgressTimeout after the start.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            var processGuid = (Guid)e.Argument;
            var worker = sender as BackgroundWorker;

            do
            {
                // Sleep as long out process timeout
                Thread.Sleep(ProgressTimeout);
                //Request status from the server.
                var status = QueryStatus(processGuid);

                // A null status means QueryStatus caught an exception; it is treated like a
                // cancellation so OnRunWorkerCompleted sees Cancelled.
                if (worker.CancellationPending || status == null)
                {
                    //The process was cancelled via the cancel event or something went really wrong and was terminated.
                    e.Cancel = true;
                }
                // Set on every pass so the last status fetched is the result even when the loop
                // exits through break.
                e.Result = status; // Make it the default response in every scenario.

                // A finished or failed job ends the loop before any progress is reported, so the
                // final status never goes through OnProgressChanged.
                if ((status == null) || !status.IsProcessing)
                {
                    // The process is complete, no point in keeping the loop any longer, should break.
                    break;
                }

                var progress = 0;
                // Guards against division by zero when the server has not yet reported a total.
                // For example, 45 of 180 records gives 25.
                if (status.TotalRecordsCount > 0)
                {
                    progress = Convert.ToInt32(((decimal)status.ProcessedRecordCount / (decimal)status.TotalRecordsCount) * 100);
                }

                //Report Progress
                worker.ReportProgress(progress, status);
            } while (!e.Cancel);
        }

        /// <summary>
        /// ProgressChanged can arrive on a thread other than the UI thread; Send blocks until the
        /// UI handler has run.
        /// </summary>
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //Make sure your SynchronizationContext is not null; otherwise, there will be erroneous behavior.
            SyncContext.Send(
                s => { OnProgressChanged(s as ProcessStatus); },
                e.UserState
            );
        }

        protected virtual void OnProgressChanged(ProcessStatus result)
        {
            TotalRecords = result.TotalRecordsCount;
            ProcessedRecords = result.ProcessedRecordCount;
        }

        #region RunWorkerEvent
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            SyncContext.Send(
                s => { OnRunWorkerCompleted(s as RunWorkerCompletedEventArgs); }
                , e
            );
        }

        /// <summary>
        /// Runs on the UI thread. By now IsBusy is false, so these notifications publish the idle
        /// state.
        /// </summary>
        private void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
        {
            OnPropertyChanged(() => IsProcessing);
            OnPropertyChanged(() => IsIndeterminate);

            // Queried again because e.Result may hold a null or stale status; this must happen
            // before FreeProcessEx and before the GUID is cleared.
            var lastStatus = QueryStatus(_processGuid);
            try
            {
                FreeProcessEx();
            }
            catch (Exception ex)
            {
                ErrorService.GetErrorMessage(ex);
            }

            _processGuid = Guid.Empty;
            ProcessedRecords = 0;
            TotalRecords = 0;

            // A cancelled or failed run still goes on to OnProcessCompleted, so subclasses receive
            // the completion call in every case, and lastStatus may be null.
            if (e.Cancelled)
            {
                OnProcessCancelled(lastStatus);
            }

            if (e.Error != null)
            {
                OnProcessError(e.Error, lastStatus);
            }

            OnProcessCompleted(lastStatus);
        }
        #endregion

        protected virtual void FreeProcessEx()
        {
            Utils.RemoteObjects.Invoke<V>(r => r.FreeProcessEx(_processGuid));
        }

        private void OnProcessCore()
        {
            StartProcess(OnProcessStart);
        }

        /// <summary>
        /// A process controller only runs its server job (ProcessCommand) and never saves.
        /// </summary>
        public override bool Save()
        {
            throw new NotSupportedException();
        }

        #region Overrides

        /// <summary>
        /// Cancels closing the presenter while the worker is busy.
        /// </summary>
        private void PresenterUnloading(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!OnPresenterUnload())
            {
                e.Cancel = true;
            }
        }

        protected override bool OnPresenterUnload()
        {
            return !IsProcessing; // It can't unload itself if its busy.
        }

        /// <summary>
        /// Returns null on any remote failure. DoWork treats null as a signal to stop polling.
        /// </summary>
        protected virtual ProcessStatus QueryStatus(Guid processGuid)
        {
            try
            {
                return Utils.RemoteObjects.Invoke<V, ProcessStatus>(r => r.QueryStatusEx(processGuid, null));
            }
            catch (Exception ex)
            {
                ErrorService.GetErrorMessage(ex);
            }
            return null;
        }

        #endregion

        #region Template methods

        /// <summary>
        /// Indicates how often the wcf process is supposed to get the progress from the server.
        /// </summary>
        protected virtual TimeSpan ProgressTimeout
        {
            get { return _timeout; }
        }

        /// <summary>
        /// Method that is called once the process is started.
        /// </summary>
        /// <returns>The GUID Associated to this process, used to retrieve the progress information from the server/wcf.</returns>
        protected abstract Guid OnProcessStart();

        /// <summary>
        /// Method that is called once the process is completed.
        /// Indicates that the server stopped processing the request and has returned a response.
        /// </summary>
        /// <param name="status">Final process status returned by the server.</param>
        protected abstract void OnProcessCompleted(ProcessStatus status);

        /// <summary>
        /// Method that is called once the process has been cancelled.
        /// Indicates that the user has clicked cancel.
        /// </summary>
        /// <param name="status">Final process status returned by the server.</param>
        protected virtual void OnProcessCancelled(ProcessStatus status)
        {
        }

        /// <summary>
        /// Method that is called once an error is thrown during the server request.
        /// </summary>
        /// <param name="ex">The exception that was thrown by  the server.</param>
        /// <param name="status">Final process status returned by the server.</param>
        protected virtual void OnProcessError(Exception ex, ProcessStatus status)
        {
            var message = ex.Message;
            if (ErrorService != null)
            {
                message = ErrorService.GetErrorMessage(ex);
            }

            if (MessageService != null)
            {
                MessageService.ShowError(message);
            }
        }

        /// <summary>
        /// Turning validation on here makes the first Process click show validation errors that
        /// were hidden while the user edited.
        /// </summary>
        protected virtual void StartProcess(Func<Guid> callBack)
        {
            if (!ValidationEnabled)
            {
                ValidationEnabled = true;
            }

            if (!CanProcess() || !IsValid)
            {
                if (MessageService != null)
                {
                    MessageService.ShowError(ErrorService.GetErrorMessage(ErrorType.Validation));
                }
                return;
            }

            //// REMOTE CALL START THE PROCESS AND RETURNS THE PROCESS GUID TO BE USED BY THIS OBJECT TO QUERY THE SERVER.
            _processGuid = callBack();
            //// THIS LOOP REQUESTS THE UPDATE STATUS FROM THE SERVER, TRIGGERS TWO EVENTS BESIDES WHICH ARE
            //// BACKGROUND WORKER PROGRESS CHANGED, AND BACKGROUND WORKER COMPLETED WHICH ARE TRIGGERED ON ANOTHER THREAD.
            if (_processGuid != Guid.Empty)
            {
                // An empty GUID means the start failed, so no polling begins and the completion
                // callbacks never fire.
                _worker.RunWorkerAsync(_processGuid);
            }

            // Raised after RunWorkerAsync so that bindings read IsBusy as true.
            OnPropertyChanged(() => IsProcessing);
            OnPropertyChanged(() => IsIndeterminate);
            DelegateCommand.InvalidateRequerySuggested();
        }

        protected virtual bool IsValid
        {
            get
            {
                if (!ValidationEnabled)
                {
                    return true;
                }
                var isValid = ViewModel.IsValid;
                if (!isValid)
                {
                    // Re-raises every property so bound controls display their validation errors.
                    ViewModel.NotifyAllPropertiesChanged();
                }
                return isValid;
            }
        }

        protected virtual bool ValidationEnabled
        {
            get { return ViewModel.IsDataAnnotationValidationEnabled; }
            set { ViewModel.IsDataAnnotationValidationEnabled = value; }
        }

        public override IUmsView View
        {
            get
            {
                return base.View;
            }
            // Moves the PresenterUnloading subscription from the old presenter to the new one, so
            // only the current presenter is guarded against closing mid-process.
            protected set
            {
                var prevView = base.View;
                if (prevView == value) { return; }

                if (prevView != null && prevView.Presenter != null)
                {
                    prevView.Presenter.PresenterUnloading -= new EventHandler<System.ComponentModel.CancelEventArgs>(PresenterUnloading);
                }
                if (value != null && value.Presenter != null)
                {
                    value.Presenter.PresenterUnloading += new EventHandler<System.ComponentModel.CancelEventArgs>(PresenterUnloading);
                }
                base.View = value;
            }
        }

        #endregion
        #endregion

        #region Properties

        public DelegateCommand ProcessCommand { get { return _processCommand; } }

        public DelegateCommand UnloadCommand { get { return _unloadCommand; } }

        public virtual int TotalRecords
        {
            get { return _totalRecords; }
            set
            {
                if (value != _totalRecords)
                {
                    _totalRecords = value;
                    OnPropertyChanged(() => TotalRecords);
                    // IsIndeterminate depends on TotalRecords, so it is re-raised here as well.
                    OnPropertyChanged(() => IsIndeterminate);
                }
            }
        }

        public virtual int ProcessedRecords
        {
            get { return _processedRecords; }
            set
            {
                if (value != _processedRecords)
                {
                    _processedRecords = value;
                    OnPropertyChanged(() => ProcessedRecords);
                }
            }
        }

        public virtual bool IsProcessing
        {
            get { return _worker.IsBusy; }
        }

        public virtual SynchronizationContext SyncContext
        {
            get
            {
                return _syncContext;
            }
        }

        public virtual bool IsIndeterminate
        {
            // Shows an indeterminate bar while running until the server reports a positive total.
            get { return IsProcessing && TotalRecords <= 0; }
        }
        #endregion
    }
}
