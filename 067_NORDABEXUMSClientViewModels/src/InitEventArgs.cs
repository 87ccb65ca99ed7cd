/*
 * Event data for the end of initialization. It carries the exception that stopped initialization,
 * or null, in which case Success is true.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    [System.Diagnostics.DebuggerStepThrough]
    public class InitEventArgs : EventArgs
    {
        private readonly Exception _Error;

        public Exception Error { get { return _Error; } }

        public bool Success
        {
            get
            {
                return Error == null;
            }
        }

        public InitEventArgs( Exception error )
        {
            _Error = error;
        }
    }
}
