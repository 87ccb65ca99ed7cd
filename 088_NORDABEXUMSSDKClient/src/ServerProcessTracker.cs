/*
 * Polls a server-side process for its status on a BackgroundWorker and reports what it finds
 * through events. TryTrackProcess stores the process ID and starts the worker. DoWork waits the
 * timeout, calls QueryStatusEx on service contract T and reports progress, repeating until the
 * status stops showing processing, a query fails or cancellation is requested. It then queries
 * once more for the final result and calls FreeProcessEx to release the process on the server.
 * ProcessProgressed and ProcessCompleted come from BackgroundWorker's progress and completion
 * events, while ExceptionEncountered is raised on the worker thread itself.
 */
using NORDABEX.UMS.Interfaces;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace NORDABEX.UMS.SDK.Client
{
    public class ServerProcessTracker<T> : IDisposable where T : IProcessBase
    {
        public event EventHandler<ProcessStatus> ProcessProgressed;
        public event EventHandler<ProcessStatus> ProcessCompleted;
        public event EventHandler<Exception> ProcessErrored;
        public event EventHandler<Exception> ExceptionEncountered;

        private readonly TimeSpan _timeout;
        private Guid _processId;

        private readonly BackgroundWorker _worker;

        /// <summary>
        /// Called on the worker thread before each query; its result is passed to QueryStatusEx as
        /// the data argument.
        /// </summary>
        public Func<object> GetQueryStatusData { get; set; }

        public bool IsRunning => this._worker?.IsBusy ?? false;

        public ServerProcessTracker(TimeSpan? timeout = null, Func<object> getQueryStatusData = null)
        {
            // The timeout is the pause before every status query, two seconds unless given.
            this._timeout = timeout ?? TimeSpan.FromSeconds(2);
            this.GetQueryStatusData = getQueryStatusData;

            this._worker = new BackgroundWorker();
            this._worker.WorkerSupportsCancellation = true;
            this._worker.WorkerReportsProgress = true;
            this._worker.DoWork += DoWork;
            this._worker.ProgressChanged += ProgressChanged;
            this._worker.RunWorkerCompleted += RunWorkerCompleted;
        }

        public void Dispose()
        {
            if (this._worker != null)
            {
                this._worker.DoWork -= DoWork;
                this._worker.ProgressChanged -= ProgressChanged;
                this._worker.RunWorkerCompleted -= RunWorkerCompleted;
                this._worker.Dispose();
            }
        }

        public bool TrySignalCancellation()
        {
            if (!IsRunning) return false;
            // Only requests cancellation; DoWork sees it after its current sleep and query, then
            // still fetches a final status and frees the process.
            this._worker.CancelAsync();
            return true;
        }

        public bool TryTrackProcess(Guid processId)
        {
            if (IsRunning) return false;
            // The ID must be set before RunWorkerAsync because DoWork and FreeProcess read it; a
            // tracker that is already running refuses a new ID.
            this._processId = processId;
            this._worker.RunWorkerAsync();
            return true;
        }

        public ProcessStatus GetCurrentProcessStatus(object data)
        {
            return Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController
                .Invoke<T, ProcessStatus>(service => service.QueryStatusEx(this._processId, data));
        }

        private void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ProcessErrored?.Invoke(this, e.Error);
                return;
            }

            // e.Cancelled is checked first because reading e.Result of a cancelled run throws. A
            // cancelled run completes with null, and a run that errored raises only
            // ProcessErrored.
            this.ProcessCompleted?.Invoke(this, e.Cancelled ? null : e.Result as ProcessStatus);
        }

        private void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.ProcessProgressed?.Invoke(this, e.UserState as ProcessStatus);
        }

        private void DoWork(object sender, DoWorkEventArgs e)
        {
            ProcessStatus resultStatus;

            do
            {
                Thread.Sleep(this._timeout);

                resultStatus = GetProcessStatus();

                // The percentage argument is 0 when the status is null, the total is zero, or more
                // records are reported processed than exist; the status itself travels as
                // UserState.
                this._worker.ReportProgress(resultStatus?.TotalRecordsCount > 0 &&
                    resultStatus.ProcessedRecordCount <= resultStatus.TotalRecordsCount ?
                    resultStatus.ProcessedRecordCount / resultStatus.TotalRecordsCount : 0, resultStatus);

                if (this._worker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            while (resultStatus != null && resultStatus.IsProcessing && !e.Cancel);

            e.Result = GetProcessStatus();
            FreeProcess();
        }

        private ProcessStatus GetProcessStatus()
        {
            try
            {
                return GetCurrentProcessStatus(GetQueryStatusData?.Invoke());
            }
            catch (Exception ex)
            {
                this.ExceptionEncountered?.Invoke(this, ex);
                // A failed query yields null, which ends the polling loop.
                return null;
            }
        }

        private void FreeProcess()
        {
            try
            {
                Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<T>
                    (service => service.FreeProcessEx(this._processId));
            }
            catch (Exception ex)
            {
                this.ExceptionEncountered?.Invoke(this, ex);
            }
        }
    }
}
