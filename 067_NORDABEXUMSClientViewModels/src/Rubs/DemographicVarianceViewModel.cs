/*
 * Wraps a demographic variance for editing. The description, amount, both dates and reference pass
 * straight through to the model, and each setter raises notifications only when its value changes.
 * Validation attributes limit the lengths of the text fields and tie both dates to
 * IsEffectiveDateRangeValid, so an inverted range is reported on either date. RecordID and
 * RecordOperation are set by the caller and are not stored on the model.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rubs
{
    public class DemographicVarianceViewModel : ViewModelBase<Shared.Models.DemographicVariance>, IDisplayName
    {
        #region .:: Properties ::.
        public int DemographicVarianceID
        {
            get { return Model.DemographicVarianceID; }
        }
        public int RecordID { get; set; }
        public FormMode RecordOperation { get; set; }

        [NordabexRequired("variance")]
        [NordabexStringLength(25, ClientExceptionName.ErMaxLen, "Variance", "25")]
        public string Description
        {
            get { return Model.Description; }
            set
            {
                if (Model.Description == value)
                    return;

                Model.Description = value;
                this.OnPropertyChanged(() => Description);
                // DisplayName returns Description, so its listeners are notified too.
                this.OnPropertyChanged(() => DisplayName);
            }
        }
        
        [NordabexPrecision(15, 5, ClientExceptionName.ErPrecision45)]
        public decimal Amount
        {
            get { return Model.Amount; }
            set
            {
                if (Model.Amount == value)
                    return;

                Model.Amount = value;
                this.OnPropertyChanged(() => Amount);
            }
        }

        /// <summary>
        /// The same range check is attached to both dates, so the error appears on whichever field
        /// the user is looking at.
        /// </summary>
        [NordabexIsTrueProperty(nameof(IsEffectiveDateRangeValid), ClientExceptionName.ErInvalidRange, "Effective date", "expiration date")]
        public DateTime EffectiveDate
        {
            get { return Model.EffectiveDate; }
            set
            {
                if (Model.EffectiveDate == value)
                    return;

                Model.EffectiveDate = value;
                this.OnPropertyChanged(() => EffectiveDate);
                // Changing one date re-raises the other date and the validity flag. This lets a
                // range error show up or clear on both fields at once.
                this.OnPropertyChanged(() => ExpiryDate);
                this.OnPropertyChanged(() => IsEffectiveDateRangeValid);
            }
        }

        [NordabexIsTrueProperty(nameof(IsEffectiveDateRangeValid), ClientExceptionName.ErInvalidRange, "Effective date", "expiration date")]
        public DateTime ExpiryDate
        {
            get { return Model.ExpiryDate; }
            set
            {
                if (Model.ExpiryDate == value)
                    return;

                Model.ExpiryDate = value;
                this.OnPropertyChanged(() => ExpiryDate);
                this.OnPropertyChanged(() => EffectiveDate);
                this.OnPropertyChanged(() => IsEffectiveDateRangeValid);
            }
        }

        public bool IsEffectiveDateRangeValid
        {
            // Only the calendar dates are compared, and equal days count as valid. For example,
            // effective at 14:00 and expiry at 09:00 on the same day passes, while an expiry one
            // day earlier fails.
            get { return this.EffectiveDate.Date <= this.ExpiryDate.Date; }
        }

        [NordabexStringLength(50, ClientExceptionName.ErMaxLen, "Reference", "50")]
        public string Reference
        {
            get { return Model.Reference; }
            set
            {
                if (Model.Reference == value)
                    return;

                Model.Reference = value;
                this.OnPropertyChanged(() => Reference);
            }
        }
        #endregion.

        public DemographicVarianceViewModel(DemographicVariance demographicVariance)
            : base(demographicVariance)
        {
            // Only the link to the customer location demographic is filled in; no member of this
            // class reads it.
            if (Model.CustomerLocationDemographic == null)
                Model.CustomerLocationDemographic = new CustomerLocationDemographic();
        }

        #region .:: IDisplayName ::.
        public string DisplayName
        {
            get { return Description; }
        }
        #endregion.
    }
}
