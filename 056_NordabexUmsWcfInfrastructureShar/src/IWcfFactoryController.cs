/*
 * Runs a caller's delegate against a channel for service contract T.
 */
using System;

namespace Nordabex.Ums.Wcf.Infrastructure.Shared
{
    public interface IWcfFactoryController
    {
        void Invoke<T>(Action<T> action);
        TResult Invoke<T, TResult>(Func<T, TResult> func);
    }
}
