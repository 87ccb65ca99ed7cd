using System;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

namespace NORDABEX.UMS.Client.Utils
{
    public static class RemoteObjects
    {
        /// <summary>
        /// Calls pass straight through to the WCF factory controller, which owns the channel
        /// lifetime.
        /// </summary>
        public static void Invoke<T>(Action<T> action) =>
            WcfFactoryController.Invoke(action);

        public static TResult Invoke<T, TResult>(Func<T, TResult> func) =>
            WcfFactoryController.Invoke(func);

        /// <summary>
        /// Marks a run of Invoke calls on T. Each Invoke opens and closes its own channel through
        /// the factory controller, so the scope has nothing left to release.
        /// </summary>
        public static IDisposable Setup<T>() => new SetupScope();

        private sealed class SetupScope : IDisposable
        {
            public void Dispose() { }
        }
    }
}
