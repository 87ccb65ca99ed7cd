/*
 * Adapts a remote process identified by an integer to the Guid-based IProcessBase contract.
 * StartProcess runs the supplied delegate through WcfFactoryController and stores the returned id.
 * Status queries pass that stored id to remote calls for total and completed counts. Once those
 * counts meet, the export data and error records are fetched and cached until the next start or
 * free.
 */
using System;
using System.Data;
using NORDABEX.UMS.Interfaces;

namespace NORDABEX.UMS.Client.Common
{
    public class LegacyProcessWrapper: IProcessBase
    {
        /// <summary>
        /// Supplied by the constructor and run on each StartProcess to obtain the integer id.
        /// </summary>
        private Func<IProcess, int> startRemoteProcess;
        private LegacyProcessResult result;

        public int LegacyProcessId { get; private set; }
        public Guid GuidProcessId { get; private set; }

        public LegacyProcessWrapper(Func<IProcess, int> startRemoteProcess)
        {
            this.startRemoteProcess = startRemoteProcess;
        }

        public Guid StartProcess()
        {
            this.result = null;

            this.LegacyProcessId = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IProcess, int>(this.startRemoteProcess);

            // An id of 0 maps to Guid.Empty, and any other id gets a new Guid on each start.
            if (this.LegacyProcessId == 0)
            {
                this.GuidProcessId = Guid.Empty;
            }
            else
            {
                this.GuidProcessId = Guid.NewGuid();
            }

            return this.GuidProcessId;
        }

        public void FreeProcessEx()
        {
            this.FreeProcessEx(this.GuidProcessId);
        }

        /// <summary>
        /// The Guid argument is ignored, and clearing the cache makes the next finished query fetch
        /// again.
        /// </summary>
        public void FreeProcessEx(System.Guid processId)
        {
            this.result = null;
        }
        
        public ProcessStatus QueryStatus(object data)
        {
            return this.QueryStatusEx(this.GuidProcessId, data);
        }

        /// <summary>
        /// The Guid argument is ignored, and every remote call uses the stored integer id.
        /// </summary>
        public ProcessStatus QueryStatusEx(System.Guid guidProcessId, object data)
        {
            var total = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IProcess, int>(
                    p => p.TotalRecords(0, this.LegacyProcessId)
                );

            var completed = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IProcess, int>(
                    p => p.QueryStatus(0, this.LegacyProcessId)
                );

            // With total 10 and completed 10 the flag is false, so the first such query fetches
            // and caches the result.
            bool isComplete = total > completed;
            if (!isComplete && this.result == null)
            {
                this.result = new LegacyProcessResult();

                this.result.Result = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IProcess, string>(
                        p => p.GetEIExportData(0, this.LegacyProcessId)
                    );

                this.result.Errors = Nordabex.Ums.Wcf.Infrastructure.Shared.WcfFactoryController.Invoke<IProcess, DataTable>(
                        p => p.GetProcessErrorRecords(0, this.LegacyProcessId)
                    );
            }
            

            return new ProcessStatus(total, completed, isComplete, this.result);
        }
    }
}
