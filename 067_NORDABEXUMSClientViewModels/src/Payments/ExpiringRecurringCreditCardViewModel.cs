/*
 * Wraps an expiring recurring credit card record for display, passing each of its fields through
 * as read-only properties. The only state of its own is a selection flag, which starts out true
 * and raises change notifications when it flips.
 */
using NORDABEX.UMS.Shared.Models.Payments.RecurringPayments;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class ExpiringRecurringCreditCardViewModel : ViewModelBase<ExpiringRecurringCreditCard>
    {
        #region member variables

        bool _isSelected;

        #endregion member variables

        #region ctors

        /// <summary>
        /// Builds an empty model so the view model can be created without data, then runs the same
        /// setup as the model constructor.
        /// </summary>
        public ExpiringRecurringCreditCardViewModel()
            : this(new ExpiringRecurringCreditCard())
        { }

        public ExpiringRecurringCreditCardViewModel(ExpiringRecurringCreditCard model)
            : base(model)
        {
            // Every new row starts selected. The value is set through the property, so the change
            // is announced to any listener already attached.
            IsSelected = true;
        }

        #endregion ctors

        #region properties

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Notifications fire only on a real change, so setting the same value again raises
                // nothing.
                if (_isSelected != value)
                {
                    OnPropertyChanging(() => this.IsSelected);
                    _isSelected = value;
                    OnPropertyChanged(() => this.IsSelected);
                }
            }
        }

        public string AccountNo
        {
            get { return Model.AccountNo; }
        }

        public string Name
        {
            get { return Model.Name; }
        }

        public string MailingAddress
        {
            get { return Model.MailingAddress; }
        }

        public string CardLast4
        {
            get { return Model.CardLast4; }
        }

        public string CardExpiry
        {
            get { return Model.CardExpiry; }
        }

        public string ExpiryDateFormatted
        {
            // The custom format gives a two-digit month and a two-digit year, so a month of 7
            // shows as 07. The "/" is replaced by the current culture's date separator, so some
            // cultures show a different character.
            get { return Model.ExpiryDate.ToString("MM/yy"); }
        }

        public string PhoneNo
        {
            get { return Model.PhoneNo; }
        }

        public string EmailAdrs
        {
            get { return Model.EmailAdrs; }
        }

        public string SmsPhoneNo
        {
            get { return Model.SmsPhoneNo; }
        }

        public bool IsWallet
        {
            get { return Model.IsWallet; }
        }

        public int LocationID
        {
            get { return Model.LocationID; }
        }

        public int CustomerID
        {
            get { return Model.CustomerID; }
        }

        #endregion properties
    }
}
