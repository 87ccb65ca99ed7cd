/*
 * Wraps a payment method for editing, with two-way name and core-method properties that write
 * straight into the model. Validation errors stay hidden until IsValidating is switched on, and
 * switching it re-announces every property so bound controls ask again. A delete-pending flag is
 * kept with its inverse so both stay in step.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    public class PaymentMethodViewModel : ViewModelBase<PaymentMethod>, IDisplayName
    {
        #region member variables

        bool _IsValidating;
        bool _DeleteIsPending;

        #endregion member variables

        #region properties

        public CorePayMethod CorePayMethod
        {
            get { return Model.CorePayMethod; }
            set
            {
                // The model is written and the change announced only when the value really
                // differs.
                if (Model.CorePayMethod == value)
                {
                    return;
                }

                Model.CorePayMethod = value;
                OnPropertyChanged(() => this.CorePayMethod);
            }
        }

        /// <summary>
        /// The attributes mark the name as required and limit it to 25 characters.
        /// </summary>
        [NordabexRequired("pay method name")]
        [NordabexStringLength(25, ClientExceptionName.StringLength, "pay method name", "25")]
        public string PayMethod
        {
            get { return Model.PayMethod; }
            set
            {
                if (Model.PayMethod == value)
                {
                    return;
                }

                Model.PayMethod = value;
                OnPropertyChanged(() => this.PayMethod);
                // DisplayName reads PayMethod, so it is announced too. Without this, anything
                // bound to DisplayName would show the old name.
                OnPropertyChanged(() => this.DisplayName);
            }
        }

        public bool PrintValidation
        {
            get { return Model.PrintValidation; }
        }

        public int PayMethodID
        {
            get { return Model.PayMethodID; }
        }

        /// <summary>
        /// Mirrors PayMethodID under the shorter name.
        /// </summary>
        public int ID
        {
            get { return PayMethodID; }
        }

        #endregion properties

        #region validation

        public bool IsValidating
        {
            get { return _IsValidating; }
            set
            {
                if (_IsValidating == value)
                {
                    return;
                }

                _IsValidating = value;
                // Re-announcing every property makes bound controls re-read their values and,
                // through the indexer, their errors. This is how errors appear or disappear at
                // once when validation is toggled.
                NotifyAllPropertiesChanged();
            }
        }

        public override string this[string columnName]
        {
            get
            {
                // While validation is off, every column reports no error, whatever the data holds.
                if (!this.IsValidating)
                {
                    return string.Empty;
                }
                return base[columnName];
            }
        }

        public override bool IsValid
        {
            get
            {
                return base.IsValid;
            }
        }

        #endregion validation

        public bool DeleteIsPending
        {
            get
            {
                return _DeleteIsPending;
            }
            set
            {
                if (_DeleteIsPending == value)
                {
                    return;
                }

                _DeleteIsPending = value;

                //always notify the UI for DeleteIsPending and DeleteNotPending
                OnPropertyChanged(() => this.DeleteIsPending);
                // DeleteNotPending has no field of its own; it is computed from the same flag.
                // Both must be announced, or bindings on the inverse would go stale.
                OnPropertyChanged(() => this.DeleteNotPending);
            }
        }

        public bool DeleteNotPending
        {
            get
            {
                return !_DeleteIsPending;
            }
        }

        #region ctors
        public PaymentMethodViewModel(PaymentMethod PaymentMethod)
            : base(PaymentMethod)
        { }

        #endregion ctors

        #region methods
        public override string ToString()
        {
            // Returns the name, so a null name gives null.
            return PayMethod;
        }

        #endregion methods

        #region IDisplayName

        //use PayMethod as the display name
        public string DisplayName
        {
            get { return this.PayMethod; }
        }

        #endregion IDisplayName
    }
}
