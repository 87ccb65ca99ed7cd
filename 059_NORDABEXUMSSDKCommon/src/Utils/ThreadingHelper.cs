using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Runs work on pool threads (QueueWork) and brings calls back to the UI thread (SyncInvoke).
    /// The UI context is the one handed to Initialize at start-up; until then, and on the UI thread
    /// itself, SyncInvoke calls straight through.
    /// </summary>
    public static class ThreadingHelper
    {
        /// <summary>
        /// The UI thread's context set by Initialize; null before it.
        /// </summary>
        public static SynchronizationContext DefaultSyncContext { get; private set; }

        public static void Initialize(SynchronizationContext syncContext)
        {
            DefaultSyncContext = syncContext;
        }

        #region QueueWork

        /// <summary>
        /// Queues the work on the thread pool. An exception the work leaves unhandled is raised again
        /// on the UI context, where the application's error handler sees it.
        /// </summary>
        public static bool QueueWork(Action work)
        {
            return ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    var context = DefaultSyncContext;
                    if (context == null) throw;
                    var captured = ExceptionDispatchInfo.Capture(ex);
                    context.Post(s => captured.Throw(), null);
                }
            });
        }

        public static bool QueueWork<T1>(Action<T1> work, T1 arg1)
        { return QueueWork(() => work(arg1)); }

        public static bool QueueWork<T1, T2>(Action<T1, T2> work, T1 arg1, T2 arg2)
        { return QueueWork(() => work(arg1, arg2)); }

        public static bool QueueWork<T1, T2, T3>(Action<T1, T2, T3> work, T1 arg1, T2 arg2, T3 arg3)
        { return QueueWork(() => work(arg1, arg2, arg3)); }

        public static bool QueueWork<T1, T2, T3, T4>(Action<T1, T2, T3, T4> work, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        { return QueueWork(() => work(arg1, arg2, arg3, arg4)); }

        #endregion

        #region SyncInvoke

        /// <summary>
        /// Runs the method on the UI context and waits for it; an exception it throws comes back to
        /// the caller.
        /// </summary>
        public static void SyncInvoke(Action method)
        {
            var context = DefaultSyncContext;
            if (context == null || SynchronizationContext.Current == context)
            {
                method();
                return;
            }

            ExceptionDispatchInfo error = null;
            context.Send(state =>
            {
                try
                {
                    method();
                }
                catch (Exception ex)
                {
                    error = ExceptionDispatchInfo.Capture(ex);
                }
            }, null);
            if (error != null) error.Throw();
        }

        public static void SyncInvoke<T1>(Action<T1> method, T1 arg1)
        { SyncInvoke(() => method(arg1)); }

        public static void SyncInvoke<T1, T2>(Action<T1, T2> method, T1 arg1, T2 arg2)
        { SyncInvoke(() => method(arg1, arg2)); }

        public static void SyncInvoke<T1, T2, T3>(Action<T1, T2, T3> method, T1 arg1, T2 arg2, T3 arg3)
        { SyncInvoke(() => method(arg1, arg2, arg3)); }

        public static void SyncInvoke<T1, T2, T3, T4>(Action<T1, T2, T3, T4> method, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        { SyncInvoke(() => method(arg1, arg2, arg3, arg4)); }

        public static TResult SyncInvoke<TResult>(Func<TResult> function)
        {
            TResult result = default(TResult);
            SyncInvoke(() => { result = function(); });
            return result;
        }

        public static TResult SyncInvoke<T1, TResult>(Func<T1, TResult> function, T1 arg1)
        { return SyncInvoke(() => function(arg1)); }

        public static TResult SyncInvoke<T1, T2, TResult>(Func<T1, T2, TResult> function, T1 arg1, T2 arg2)
        { return SyncInvoke(() => function(arg1, arg2)); }

        public static TResult SyncInvoke<T1, T2, T3, TResult>(Func<T1, T2, T3, TResult> function, T1 arg1, T2 arg2, T3 arg3)
        { return SyncInvoke(() => function(arg1, arg2, arg3)); }

        public static TResult SyncInvoke<T1, T2, T3, T4, TResult>(Func<T1, T2, T3, T4, TResult> function, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        { return SyncInvoke(() => function(arg1, arg2, arg3, arg4)); }

        #endregion
    }
}
