/*
 * Adds a selection flag to a payment method, starting unselected, and turns the flag into a
 * DisallowedPaymentMethod record for one customer.
 */
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class SelectablePaymentMethodViewModel : PaymentMethodViewModel, ISelectable, IDisplayName
    {
        private bool _IsSelected;

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                if (_IsSelected == value) return;

                _IsSelected = value;
                OnPropertyChanged(() => IsSelected);
            }
        }

        public SelectablePaymentMethodViewModel(PaymentMethod PaymentMethod)
            : base(PaymentMethod)
        {
        }

        /// <summary>
        /// Copies the current selection and the core pay method, cast to its integer ID, into a new
        /// record for the given customer; the record is rebuilt on each call.
        /// </summary>
        public DisallowedPaymentMethod ToModel(int CustomerID)
        {
            return new DisallowedPaymentMethod()
            {
                CustomerID = CustomerID,
                IsSelected = IsSelected,
                CorePayMethodID = (int)CorePayMethod
            };
        }
    }
}
