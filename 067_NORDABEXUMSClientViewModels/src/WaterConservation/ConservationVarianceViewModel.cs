/*
 * Edits a conservation variance: a description, an amount, a reference and an effective date
 * range, each marked with validation attributes, plus a linked allocation association shown
 * read-only. Setters write straight into the model and announce every property whose value or
 * validity depends on the change. This keeps the two dates and the range flag refreshing together.
 * DisplayName mirrors Description.
 */
namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    using System;
    using System.Linq.Expressions;

    using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
    using NORDABEX.UMS.Client.ViewModels.Interfaces;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.WaterConservation;

    public class ConservationVarianceViewModel : ViewModelBase<ConservationVariance>, IDisplayName
    {
        private ConservationAssociationViewModel _ConservationAssociation;

        public int ConservationVarianceID
        {
            get
            {
                return this.Model.ConservationVarianceID;
            }
        }

        /// <summary>
        /// Required, and at most 25 characters.
        /// </summary>
        [NordabexRequired("variance")]
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.NameLength, "Variance", "25")]
        public string Description
        {
            get
            {
                return this.Model.Description;
            }
            set
            {
                if (this.Model.Description == value)
                    return;

                this.Model.Description = value;
                this.OnPropertyChanged(() => this.Description);
                // DisplayName is derived from Description, so it is announced as well.
                this.OnPropertyChanged(() => this.DisplayName);
            }
        }

        [NordabexNonZero(ControlEnumerations.ClientExceptionName.NonZeroValue, "Amount")]
        public decimal Amount
        {
            get
            {
                return this.Model.Amount;
            }
            set
            {
                if (this.Model.Amount == value)
                    return;

                this.Model.Amount = value;
                this.OnPropertyChanged(() => this.Amount);
            }
        }

        [NordabexStringLength(50, ControlEnumerations.ClientExceptionName.NameLength, "Reference", "50")]
        public string Reference
        {
            get
            {
                return this.Model.Reference;
            }
            set
            {
                if (this.Model.Reference == value)
                    return;

                this.Model.Reference = value;
                this.OnPropertyChanged(() => this.Reference);
            }
        }

        /// <summary>
        /// Both date properties name IsEffectiveDateRangeValid, so the same range failure can be
        /// reported on either field.
        /// </summary>
        [NordabexIsTrueProperty("IsEffectiveDateRangeValid", ControlEnumerations.ClientExceptionName.InvalidDateRange, "Effective from date", "Effective to date")]
        public DateTime EffectiveFrom
        {
            get
            {
                return this.Model.EffectiveFrom;
            }
            set
            {
                if (this.Model.EffectiveFrom == value)
                    return;

                this.Model.EffectiveFrom = value;
                this.OnPropertyChanged(() => this.EffectiveFrom);
                // Announcing the other date as well lets its binding recheck the range rule they
                // share.
                this.OnPropertyChanged(() => this.EffectiveTo);
                this.OnPropertyChanged(() => this.IsEffectiveDateRangeValid);
            }
        }

        [NordabexIsTrueProperty("IsEffectiveDateRangeValid", ControlEnumerations.ClientExceptionName.InvalidDateRange, "Effective from date", "Effective to date")]
        public DateTime EffectiveTo
        {
            get
            {
                return this.Model.EffectiveTo;
            }
            set
            {
                if (this.Model.EffectiveTo == value)
                    return;

                this.Model.EffectiveTo = value;
                this.OnPropertyChanged(() => this.EffectiveTo);
                // The same pairing as in EffectiveFrom, so editing either end refreshes both
                // fields and the flag.
                this.OnPropertyChanged(() => this.EffectiveFrom);
                this.OnPropertyChanged(() => this.IsEffectiveDateRangeValid);
            }
        }

        public bool IsEffectiveDateRangeValid
        {
            get
            {
                // Compares calendar dates only, so times are ignored and the same day is valid:
                // from the 5th at 17:00 to the 5th at 09:00 passes.
                return this.EffectiveFrom.Date <= this.EffectiveTo.Date;
            }
        }

        public ConservationAssociationViewModel ConservationAssociation
        {
            get
            {
                return this._ConservationAssociation;
            }
        }

        public string AllocationDetailDescription
        {
            get
            {
                if (this.ConservationAssociation == null)
                {
                    return string.Empty;
                }

                return this.ConservationAssociation.AllocationDetailDescription;
            }
        }

        public ConservationVarianceViewModel(ConservationVariance conservationVariance) : base(conservationVariance)
        {
            // A missing association is replaced with an empty one, so AllocationDetailDescription
            // reads through a real child.
            if (this.Model.ConservationAssociation == null)
                this.Model.ConservationAssociation = new ConservationAssociation();

            this._ConservationAssociation = new ConservationAssociationViewModel(this.Model.ConservationAssociation);
        }

        #region IDisplayName Members

        public string DisplayName
        {
            get
            {
                // Returns the raw description, which may be null or empty until one is entered.
                return this.Description;
            }
        }

        #endregion
    }
}
