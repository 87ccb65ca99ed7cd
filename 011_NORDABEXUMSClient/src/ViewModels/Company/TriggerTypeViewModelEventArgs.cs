/*
 * Carries one TriggerTypeViewModel as an event payload; the reference passed to the constructor is
 * stored read-only and returned unchanged by the property.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    public class TriggerTypeViewModelEventArgs : EventArgs
    {
        #region Fields

        private readonly TriggerTypeViewModel _vm;
        #endregion

        #region Constructors

        public TriggerTypeViewModelEventArgs(TriggerTypeViewModel arg)
        {
            _vm = arg;
        }

        #endregion

        #region Public Properties

        public TriggerTypeViewModel TriggerTypeViewModel
        {
            get { return _vm; }
        }
        #endregion
    }
}
