/*
 * Event data carrying one ReadExceptionViewModel, set in the constructor and exposed read-only.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class ReadExceptionViewModelEventArgs:EventArgs
    {
        private readonly ReadExceptionViewModel _vm;
        public ReadExceptionViewModel ReadExceptionViewModel { get { return _vm; } }

        public ReadExceptionViewModelEventArgs(ReadExceptionViewModel arg)
        {
            _vm=arg;
        }
    }
}
