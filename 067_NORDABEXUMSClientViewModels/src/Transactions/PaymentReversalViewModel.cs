/*
 * Edits a payment reversal: a comment, the void-transactions flag and a reversal date that may not
 * fall before the payment date, along with read-only customer, location and amount data. Errors
 * are looked up per property through the indexer, but only while IsValidating is on. Switching
 * IsValidating raises change for every property, so bound views read their errors again. The
 * constructor supplies empty customer and location objects and a minimum date, so the wrappers and
 * the ReversalDate getter do not meet null.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Customers;
using NORDABEX.UMS.Client.ViewModels.Locations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Transactions;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Transactions
{
    public class PaymentReversalViewModel : ViewModelBase<Shared.Models.Transactions.PaymentReversal>
    {
        private bool _IsValidating;
        private CustomerViewModel _ReversalCustomer;
        private LocationViewModel _ReversalLocation;

        public bool IsNew
        {
            // Rests on HasEmptyRowVersion over the model, not on an ID.
            get { return Model.HasEmptyRowVersion(); }
        }

        public bool VoidTransactions
        {
            get { return Model.voidTransactions; }
            set { Model.voidTransactions = value; }
        }

        public long PayMasterID
        {
            get { return Model.PayMasterID; }
        }

        public CustomerViewModel ReversalCustomer
        {
            get { return _ReversalCustomer; }
        }

        public int ReversalCustomerID
        {
            // Gives 0 when no customer wrapper is set, the same default the location ID uses.
            get { return ReversalCustomer == null ? 0 : ReversalCustomer.CustomerID; }
        }

        public string ReversalAccountNo
        {
            get { return ReversalCustomer == null ? string.Empty : ReversalCustomer.AccountNo; }
        }

        public LocationViewModel ReversalLocation
        {
            get { return _ReversalLocation; }
        }

        public int ReversalLocationID
        {
            get { return ReversalLocation == null ? 0 : ReversalLocation.LocationID; }
        }

        public string ReversalLocationNo
        {
            get { return ReversalLocation == null ? string.Empty : ReversalLocation.LocationNo; }
        }

        [NordabexStringLength(200, ControlEnumerations.ClientExceptionName.MAXIMUM_LENGTH_EXCEEDED, "Reference", "200")]
        public string Comment
        {
            get { return Model.Comment; }
            set
            {
                if (Model.Comment == value) return;
                Model.Comment = value;
                OnPropertyChanged(() => Comment);
            }
        }

        [NordabexPostingDateRange("Transaction date")]
        [NordabexIsTrueProperty("IsReversalDateAfterPaymentDate", ControlEnumerations.ClientExceptionName.TRAN_DATE_BEFORE_PAYMENT_DATE)]
        public DateTime ReversalDate
        {
            // Reads the nullable date's Value. The constructor sets DateTime.MinValue when the
            // date is null, so this does not throw for a freshly wrapped model.
            get { return Model.ReversalDate.Value; }
            set
            {
                if (Model.ReversalDate == value) return;
                Model.ReversalDate = value;
                OnPropertyChanged(() => ReversalDate);
                // The date comparison rule depends on this date, so that property is raised too,
                // and the check runs again.
                OnPropertyChanged(() => IsReversalDateAfterPaymentDate);
            }
        }

        public decimal ReversalAmount
        {
            get { return Model.ReversalAmount; }
        }

        public virtual decimal DisplayAmount
        {
            get { return ReversalAmount; }
        }

        public DateTime PaymentDate
        {
            get { return Model.PaymentDate; }
            set
            {
                if (Model.PaymentDate == value) return;
                Model.PaymentDate = value;
                OnPropertyChanged(() => PaymentDate);
                // ReversalDate is raised as well, so its rule against the payment date is checked
                // again.
                OnPropertyChanged(() => ReversalDate);
                OnPropertyChanged(() => IsReversalDateAfterPaymentDate);
            }
        }

        public bool IsReversalDateAfterPaymentDate
        {
            // Compares calendar days only and allows the same day: a reversal at 09:00 on a day
            // with a payment at 17:00 passes, while a reversal dated the day before does not.
            get { return ReversalDate.Date >= PaymentDate.Date; }
        }

        #region DataValidation

        public override string this[string columnName]
        {
            get
            {
                // While not validating, every column reports no error, so no errors show until
                // validation is switched on.
                if (!IsValidating) return string.Empty;
                return base[columnName];
            }
        }

        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    // Every property is announced, so bindings query the indexer again and show or
                    // hide errors at once.
                    NotifyAllPropertiesChanged();
                }
            }
        }

        #endregion

        public PaymentReversalViewModel(Shared.Models.Transactions.PaymentReversal PaymentReversal)
            : base(PaymentReversal)
        {
            if (Model.ReversalCustomer == null) { Model.ReversalCustomer = new Shared.Models.Customer(); }
            if (Model.ReversalLocation == null) { Model.ReversalLocation = new Shared.Models.Location(); }
            // With the MinValue placeholder, IsReversalDateAfterPaymentDate is false unless the
            // payment date is also the minimum.
            if (Model.ReversalDate == null) Model.ReversalDate = DateTime.MinValue;

            this._ReversalCustomer = new CustomerViewModel(Model.ReversalCustomer);
            this._ReversalLocation = new LocationViewModel(Model.ReversalLocation);
        }
    }
}
