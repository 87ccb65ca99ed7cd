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
    }
}
