/*
 * Four event-argument types carry AccountPaymentEntryViewModel instances to event handlers: a
 * sequence of entries, a single entry, a single entry with the name of a changed property, and a
 * single entry with a cancel flag. Each constructor stores the reference it is given without
 * checking it for null.
 */
using System;
using System.ComponentModel;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class AccountPaymentEntryViewModelsEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the sequence exactly as passed in. It is not copied or enumerated here, so a lazy
        /// query is evaluated again each time a handler reads ViewModels.
        /// </summary>
        private readonly System.Collections.Generic.IEnumerable<AccountPaymentEntryViewModel> _ViewModels;

        public System.Collections.Generic.IEnumerable<AccountPaymentEntryViewModel> ViewModels { get { return _ViewModels; } }

        public AccountPaymentEntryViewModelsEventArgs(System.Collections.Generic.IEnumerable<AccountPaymentEntryViewModel> ViewModels)
        {
            _ViewModels = ViewModels;
        }
    }

    public class AccountPaymentEntryViewModelEventArgs : EventArgs
    {
        private readonly AccountPaymentEntryViewModel _ViewModel;

        public AccountPaymentEntryViewModel ViewModel { get { return _ViewModel; } }

        public AccountPaymentEntryViewModelEventArgs(AccountPaymentEntryViewModel ViewModel)
        {
            _ViewModel = ViewModel;
        }
    }

    public class AccountPaymentEntryViewModelPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        private readonly AccountPaymentEntryViewModel _ViewModel;

        public AccountPaymentEntryViewModel ViewModel { get { return _ViewModel; } }

        /// <summary>
        /// PropertyName is passed to the PropertyChangedEventArgs base, so handlers read it from
        /// the inherited PropertyName property.
        /// </summary>
        public AccountPaymentEntryViewModelPropertyChangedEventArgs(AccountPaymentEntryViewModel ViewModel, string PropertyName)
            : base(PropertyName)
        {
            _ViewModel = ViewModel;
        }
    }

    /// <summary>
    /// Inherits CancelEventArgs, so a handler can set Cancel to true. It starts false because the
    /// parameterless base constructor runs.
    /// </summary>
    public class AccountPaymentEntryViewModelCancelEventArgs : CancelEventArgs
    {
        private readonly AccountPaymentEntryViewModel _ViewModel;

        public AccountPaymentEntryViewModel ViewModel { get { return _ViewModel; } }

        public AccountPaymentEntryViewModelCancelEventArgs(AccountPaymentEntryViewModel ViewModel)
        {
            _ViewModel = ViewModel;
        }
    }
}
