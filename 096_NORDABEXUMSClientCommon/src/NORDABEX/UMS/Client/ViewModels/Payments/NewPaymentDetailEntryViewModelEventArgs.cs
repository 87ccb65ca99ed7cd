/*
 * Event arguments carrying one NewPaymentDetailEntryViewModel, set once in the constructor and
 * exposed read-only, so handlers receive the payment entry line that the event concerns.
 */
using System;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class NewPaymentDetailEntryViewModelEventArgs : EventArgs
    {
        private readonly NewPaymentDetailEntryViewModel _NewPaymentDetailEntryViewModel;

        public NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel
        {
            get
            {
                return _NewPaymentDetailEntryViewModel;
            }
        }

        public NewPaymentDetailEntryViewModelEventArgs(NewPaymentDetailEntryViewModel NewPaymentDetailEntryViewModel)
        {
            _NewPaymentDetailEntryViewModel = NewPaymentDetailEntryViewModel;
        }
    }
}
