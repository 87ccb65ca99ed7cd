/*
 * Event data for a view model's request to close its view, with an optional dialog result where
 * null means none.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    [System.Diagnostics.DebuggerStepThrough]
    public class RequestCloseEventArgs : EventArgs
    {
        private readonly bool? _DialogResult;

        public bool? DialogResult { get { return _DialogResult; } }

        public RequestCloseEventArgs( bool? DialogResult )
        {
            _DialogResult = DialogResult;
        }
    }
}
