/*
 * Base for extended controllers that run on the caller's thread or on a new thread, each
 * identified by a fresh Guid and tracked through Interlocked-updated counters, a processing flag
 * and a result. Process and ProcessAsync both set the flag and end in ProcessStart, which calls
 * the subclass's ProcessCore, publishes any exception, clears the flag and raises Processed.
 * RequestStatus packs the counts, flag and result into a ProcessStatus for polling.
 */
using System;
using System.Threading;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;


namespace NORDABEX.UMS.Process
{
    public abstract class ProcessControllerEx : IProcessControllerEx
    {
        private int _TotalRecordCount;
        private int _ProcessedRecordCount;
        private Guid _ProcessID;
        private object _Result;
        /// <summary>
        /// Held as an int (1 running, 0 idle) so Interlocked can update it; IsProcessing reads it
        /// as a bool.
        /// </summary>
        private int _IsProcessing;

        private SessionContext _SessionContext;

        public event EventHandler Processed;

        protected ProcessControllerEx()
        {
            // This Guid is the key under which ProcessControllerExManager registers the
            // controller.
            _ProcessID = Guid.NewGuid();
            _ProcessedRecordCount = 0;
            //Get the context from the creating process
            this._SessionContext =  NORDABEX.UMS.Interfaces.SessionContext.CurrentContext;
        }

        public void Process(object data)
        {
            Interlocked.Exchange(ref _IsProcessing, 1);

            ProcessStart(data);
        }

        public void ProcessAsync(object data)
        {
            // The flag is set before the thread starts, so a status query made right after
            // ProcessAsync returns already reports processing.
            Interlocked.Exchange(ref _IsProcessing, 1);

            // Each call creates a new thread that is not a background thread, so it keeps the
            // application alive until ProcessCore finishes.
            Thread t = new Thread(ProcessAsyncStart);

            t.Start(data);
        }

        public void Increment()
        {
            Interlocked.Increment(ref _ProcessedRecordCount);
        }

        public void Reset()
        {
            Interlocked.Exchange(ref _ProcessedRecordCount, 0);
        }

        public Guid ProcessID
        {
            get { return _ProcessID; }
        }

        public int TotalRecordCount
        {
            get { return _TotalRecordCount; }
            protected set { Interlocked.Exchange(ref _TotalRecordCount, value); }
        }

        public bool IsProcessing
        {
            get { return _IsProcessing > 0; }
        }

        public int ProcessedRecordCount
        {
            get { return _ProcessedRecordCount; }
            protected set { Interlocked.Exchange(ref _ProcessedRecordCount, value); }
        }

        public object Result
        {
            get { return _Result; }
            set { Interlocked.Exchange(ref  _Result, value); }
        }
        public virtual ProcessStatus RequestStatus(object data)
        {
            // Each value is read separately, so while processing runs the snapshot can mix values
            // from slightly different moments.
            return new ProcessStatus(TotalRecordCount, ProcessedRecordCount, IsProcessing, Result);
        }

        public SessionContext SessionContext
        {
            get
            {
                return _SessionContext;
            }
        }

        private void ProcessAsyncStart(object data)
        {
            // Set the SessionContext.ThreadCurrentContext for this thread. This will be using
            // threadstatic variables. So each thread has its own value for ThreadCurrentContext
            //Set the Context to the current thread; this is for multithread processing(mainly for email and production print)
            NORDABEX.UMS.Interfaces.SessionContext.ThreadCurrentContext = this.SessionContext;
            ProcessStart(data);
        }

        private void ProcessStart(object data)
        {
            try
            {
                this.ProcessCore(data);
            }

            catch (Exception ex)
            {
                ExceptionManager.Publisher.Publish(ex);
            }
            finally
            {
                // The flag is cleared before Processed is raised, so handlers see IsProcessing as
                // false along with any Result set by ProcessCore.
                Interlocked.Exchange(ref _IsProcessing, 0);

                Events.RaiseEvent(this, Processed);
            }
        }


        protected abstract void ProcessCore(object data);
    }
}
