using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace NORDABEX.UMS.Client.ViewModels.Payments
{
    /// <summary>
    /// View model for a convenience fee. Validation errors are hidden until IsValidating is turned
    /// on.
    /// </summary>
    public class ConvFeeViewModel : ViewModelBase<ConvFee>
    {
        #region Fields


        private bool _IsValidating;


        #endregion Fields


        #region Properties


        /// <summary>
        /// Gets the ID of the convenience fee.
        /// </summary>
        public int ConvFeeID
        {
            get { return this.Model.ConvFeeID; }
        }

        /// <summary>
        /// Gets or sets the convenience fee amount.
        /// </summary>
        [NordabexRange(0.00, double.MaxValue, ClientExceptionName.E_PayConvFee_AmountOutOfRange, "Service fee", "0")]
        [NordabexIsFalseProperty("IsOverMaximum", ClientExceptionName.W_PayConvFee_AmountOverMaximum, "{MaximumAmount}")]
        public decimal ConvFeeAmount
        {
            get { return this.Model.ConvFeeAmount; }
            set
            {
                if (this.Model.ConvFeeAmount == value) return;
                this.Model.ConvFeeAmount = value;
                this.OnPropertyChanged(() => this.ConvFeeAmount);
                // IsOverMaximum depends on the amount, so a change here must notify its binding
                // and validation too.
                this.OnPropertyChanged(() => this.IsOverMaximum);
            }
        }

        /// <summary>
        /// Gets the maximum allowable convenience fee amount, setup on the client level.
        /// </summary>
        public decimal MaximumAmount
        {
            get { return this.Model.MaximumAmount; }
        }

        /// <summary>
        /// Determines if the convenience fee is over the maximum amount allowable.
        /// </summary>
        public bool IsOverMaximum
        {
            // The maximum is checked only when the amount is overridden at the client level. A
            // maximum of zero or less means no limit. For example, with an override and a maximum
            // of 5.00, a fee of 5.01 is over the limit and 5.00 is not.
            get { return this.IsAmountOverride ? this.MaximumAmount > 0 && this.ConvFeeAmount > this.MaximumAmount : false; }
        }

        /// <summary>
        /// Determines if the convenience fee amount is overridden at the client level.
        /// </summary>
        public bool IsAmountOverride
        {
            get { return this.Model.IsAmountOverride; }
        }

        /// <summary>
        /// Gets or sets the convenience fee tax amount.
        /// </summary>
        public decimal TaxAmount
        {
            get { return this.Model.TaxAmount; }
            set
            {
                if (this.Model.TaxAmount == value) return;
                this.Model.TaxAmount = value;
                this.OnPropertyChanged(() => this.TaxAmount);
            }
        }

        /// <summary>
        /// Determines if the convenience fee option is active.
        /// </summary>
        public bool IsActive
        {
            get { return this.Model.IsActive; }
        }

        public override string this[string columnName]
        {
            get
            {
                // Returns no error until IsValidating is true, so fields do not show errors before
                // the user is ready.
                if (!this.IsValidating) return String.Empty;
                return base[columnName];
            }
        }

        /// <summary>
        /// Gets or sets whether the model is fit for validation.
        /// </summary>
        public bool IsValidating
        {
            get { return this._IsValidating; }
            set
            {
                if (this._IsValidating != value)
                {
                    this._IsValidating = value;
                    // Notifies every property, so the bound fields ask the indexer again and show
                    // or clear their errors.
                    this.NotifyAllPropertiesChanged();
                }
            }
        }


        #endregion Properties


        #region ClassConstructors

        public ConvFeeViewModel(ConvFee ConvFee)
            : base(ConvFee)
        {
        }

        #endregion ClassConstructors

    }
}
