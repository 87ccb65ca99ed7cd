/*
 * Watches a server process from the moment it is constructed. It polls IProcess.QueryStatusEx
 * through RemoteObjects every three seconds, in work handed to ThreadingHelper.QueueWork, so the
 * constructor does not wait. While the process runs, the progress callback receives the processed
 * share of records. Once it stops, the callbacks get 1 and the final status, and the process is
 * freed on the server.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using System;

namespace NORDABEX.UMS.SDK.Client
{
    public class ServerProcessWrangler
    {
        private readonly Guid processId;
        private readonly Action<decimal> progressUpdateCallback;
        private readonly Action<ProcessStatus> processCompletedCallback;

        public ServerProcessWrangler(Guid processId, Action<decimal> progressUpdateCallback, Action<ProcessStatus> processCompletedCallback)
        {
            this.processId = processId;
            this.progressUpdateCallback = progressUpdateCallback;
            this.processCompletedCallback = processCompletedCallback;

            // When this object is created it wrangles the process...
            WranglerProcessCore();
        }

        private void WranglerProcessCore()
        {
            // This is intended to be fire and forget...
            ThreadingHelper.QueueWork(() =>
            {
                bool processCompleted;

                do
                {
                    // Asking the server about the process will cause the status to either be automatically closed on the server, or freed by us
                    processCompleted = AskServerAboutProcess();

                    // The pause also follows the final check that reports completion, so the
                    // queued work ends about three seconds after that.
                    System.Threading.Thread.Sleep(3000);
                } while (!processCompleted);
            });
        }

        private bool AskServerAboutProcess()
        {
            ProcessStatus processStatus = null;

            try
            {
                processStatus = RemoteObjects.Invoke<IProcess, ProcessStatus>(p => p.QueryStatusEx(processId,null));
            }
            catch
            {
                // A failed query counts as not finished, so the loop tries again after the pause.
                return false;
            }

            if (processStatus.IsProcessing)
            {
                var progress = 0m;

                if (processStatus.TotalRecordsCount > 0)
                {
                    // Decimal division keeps fractions: 25 of 200 records gives 0.125. With no
                    // total the progress stays 0.
                    progress = (decimal)processStatus.ProcessedRecordCount / (decimal)processStatus.TotalRecordsCount;
                }

                if (this.progressUpdateCallback is not null)
                {
                    this.progressUpdateCallback(progress);
                }
            }
            else
            {
                if (this.progressUpdateCallback is not null)
                {
                    this.progressUpdateCallback(1m);
                }

                if (this.processCompletedCallback is not null)
                {
                    this.processCompletedCallback(processStatus);
                }

                try
                {
                    // Freeing happens after the completion callback, and any failure is ignored
                    // because the method still reports completion.
                    RemoteObjects.Invoke<IProcess>(p => p.FreeProcessEx(processId));
                }
                catch
                {
                    // We tried...
                }

                return true;
            }

            return false;
        }
    }
}
