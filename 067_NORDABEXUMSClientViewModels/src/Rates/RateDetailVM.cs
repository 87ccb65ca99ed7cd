/*
 * Holds one rate detail row as a bindable view model made of flat fields, each exposed through a
 * property. Every setter skips a write of an equal value; otherwise it calls OnPropertyChanging,
 * stores the value, then calls OnPropertyChanged. No property reads or updates another, so fields
 * can be set in any order, and each assignment causes only its own two calls. The generic base is
 * closed over the shared RateDetail model and this type itself. The constructor seeds four
 * properties so a new instance starts with non-empty values, and the parent rate and formula are
 * held as view model references.
 */
using System;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// [Serializable] puts every field below into a serialized graph, including the RateVM and
    /// FormulaVM references, so a new field joins that graph unless it is given [NonSerialized].
    /// </summary>
    [Serializable]
    public class RateDetailVM : StatefulViewModelBase<RateDetail, RateDetailVM>
    {
        private int _rateDetailID;
        private RateVM _rate;
        private int _rdTypeID;
        private int? _mfItemID;
        private int? _meterSizeID;
        private decimal? _unitVolume;
        private decimal _costPerUnit;
        private decimal? _volumeAllocation;
        /// <summary>
        /// A nullable byte, so a tier number is either absent or in the range 0 to 255; an int must
        /// be cast to fit, and an unchecked cast of 256 wraps to 0.
        /// </summary>
        private byte? _tierNo;
        private DateTime _effectiveDate;
        private decimal? _percentage;
        /// <summary>
        /// Twelve nullable month values, one field and one property each; null is kept distinct
        /// from 0, so going from null to 0 still counts as a change and notifies.
        /// </summary>
        private decimal? _january;
        private decimal? _february;
        private decimal? _march;
        private decimal? _april;
        private decimal? _may;
        private decimal? _june;
        private decimal? _july;
        private decimal? _august;
        private decimal? _september;
        private decimal? _october;
        private decimal? _november;
        private decimal? _december;
        /// <summary>
        /// Plain flags that default to false; no logic in this class acts on them beyond storing
        /// and notifying.
        /// </summary>
        private bool _tierMultiplierExcluded;
        private FormulaVM _formula;
        private bool _isPendingDeletion;

        /// <summary>
        /// Assigns through the properties rather than the fields, so each setter's hooks run during
        /// construction. The fields start at DateTime.MinValue, 0, null and null, and none equals
        /// its new value, so all four assignments pass the equality guard.
        /// </summary>
        public RateDetailVM()
        {
            // Everything not seeded here keeps its type default: CostPerUnit is 0, TierNo, Rate
            // and Formula are null, and every month value is null.
            EffectiveDate = new DateTime(1990, 1, 1);
            RDTypeID = 1;
            UnitVolume = 1;
            Percentage = 100;
        }

        public int RateDetailID
        {
            get => _rateDetailID;
            set
            {
                // Every setter has this shape: it returns early on an unchanged value, so
                // re-binding the same value raises nothing. Because the write sits between the two
                // calls, OnPropertyChanging still sees the old value and OnPropertyChanged sees
                // the new one.
                if (_rateDetailID == value)
                    return;

                OnPropertyChanging(() => RateDetailID);
                _rateDetailID = value;
                OnPropertyChanged(() => RateDetailID);
            }
        }

        public RateVM Rate
        {
            get => _rate;
            set
            {
                // RateVM is a class, so == here is reference identity unless RateVM overloads the
                // operator; a different instance with the same contents passes the guard and
                // replaces the reference.
                if (_rate == value)
                    return;

                OnPropertyChanging(() => Rate);
                _rate = value;
                OnPropertyChanged(() => Rate);
            }
        }

        public int RDTypeID
        {
            get => _rdTypeID;
            set
            {
                // The constructor seeds this to 1, so assigning 1 to a fresh instance is a no-op
                // and raises nothing.
                if (_rdTypeID == value)
                    return;

                OnPropertyChanging(() => RDTypeID);
                _rdTypeID = value;
                OnPropertyChanged(() => RDTypeID);
            }
        }

        public int? MFItemID
        {
            get => _mfItemID;
            set
            {
                // Lifted nullable comparison: null equals null, and null never equals a number, so
                // clearing a set value or filling a cleared one always notifies.
                if (_mfItemID == value)
                    return;

                OnPropertyChanging(() => MFItemID);
                _mfItemID = value;
                OnPropertyChanged(() => MFItemID);
            }
        }

        public int? MeterSizeID
        {
            get => _meterSizeID;
            set
            {
                if (_meterSizeID == value)
                    return;

                OnPropertyChanging(() => MeterSizeID);
                _meterSizeID = value;
                OnPropertyChanged(() => MeterSizeID);
            }
        }

        [NordabexRequired("number of units")]
        public decimal? UnitVolume
        {
            get => _unitVolume;
            set
            {
                // Decimal equality ignores scale. With 1 stored, assigning 1.00 returns early and
                // the field keeps 1 with scale 0, so a view that shows trailing zeros does not see
                // the new scale.
                if (_unitVolume == value)
                    return;

                OnPropertyChanging(() => UnitVolume);
                _unitVolume = value;
                OnPropertyChanged(() => UnitVolume);
            }
        }

        public decimal CostPerUnit
        {
            get => _costPerUnit;
            set
            {
                // Non-nullable, so this can never be empty; a new instance holds 0 until assigned.
                if (_costPerUnit == value)
                    return;

                OnPropertyChanging(() => CostPerUnit);
                _costPerUnit = value;
                OnPropertyChanged(() => CostPerUnit);
            }
        }

        public decimal? VolumeAllocation
        {
            get => _volumeAllocation;
            set
            {
                if (_volumeAllocation == value)
                    return;

                OnPropertyChanging(() => VolumeAllocation);
                _volumeAllocation = value;
                OnPropertyChanged(() => VolumeAllocation);
            }
        }

        [NordabexRequired("tier number")]
        public byte? TierNo
        {
            get => _tierNo;
            set
            {
                if (_tierNo == value)
                    return;

                OnPropertyChanging(() => TierNo);
                _tierNo = value;
                OnPropertyChanged(() => TierNo);
            }
        }

        [NordabexRequired("effective date")]
        public DateTime EffectiveDate
        {
            get => _effectiveDate;
            set
            {
                // DateTime == compares ticks only, so a value at the same instant but with a
                // different Kind returns early and the stored Kind is kept. The constructor's
                // start value has Kind Unspecified.
                if (_effectiveDate == value)
                    return;

                OnPropertyChanging(() => EffectiveDate);
                _effectiveDate = value;
                OnPropertyChanged(() => EffectiveDate);
            }
        }

        [NordabexRequired("percentage")]
        public decimal? Percentage
        {
            get => _percentage;
            set
            {
                // Seeded to 100 by the constructor; by the same scale rule as UnitVolume,
                // assigning 100.0 to a new instance is a no-op.
                if (_percentage == value)
                    return;

                OnPropertyChanging(() => Percentage);
                _percentage = value;
                OnPropertyChanged(() => Percentage);
            }
        }

        public decimal? January
        {
            get => _january;
            set
            {
                // The month setters are independent: changing one month notifies only that month's
                // name, so a listener that needs the whole year must watch all twelve.
                if (_january == value)
                    return;

                OnPropertyChanging(() => January);
                _january = value;
                OnPropertyChanged(() => January);
            }
        }

        public decimal? February
        {
            get => _february;
            set
            {
                if (_february == value)
                    return;

                OnPropertyChanging(() => February);
                _february = value;
                OnPropertyChanged(() => February);
            }
        }

        public decimal? March
        {
            get => _march;
            set
            {
                if (_march == value)
                    return;

                OnPropertyChanging(() => March);
                _march = value;
                OnPropertyChanged(() => March);
            }
        }

        public decimal? April
        {
            get => _april;
            set
            {
                if (_april == value)
                    return;

                OnPropertyChanging(() => April);
                _april = value;
                OnPropertyChanged(() => April);
            }
        }

        public decimal? May
        {
            get => _may;
            set
            {
                if (_may == value)
                    return;

                OnPropertyChanging(() => May);
                _may = value;
                OnPropertyChanged(() => May);
            }
        }

        public decimal? June
        {
            get => _june;
            set
            {
                if (_june == value)
                    return;

                OnPropertyChanging(() => June);
                _june = value;
                OnPropertyChanged(() => June);
            }
        }

        public decimal? July
        {
            get => _july;
            set
            {
                if (_july == value)
                    return;

                OnPropertyChanging(() => July);
                _july = value;
                OnPropertyChanged(() => July);
            }
        }

        public decimal? August
        {
            get => _august;
            set
            {
                if (_august == value)
                    return;

                OnPropertyChanging(() => August);
                _august = value;
                OnPropertyChanged(() => August);
            }
        }

        public decimal? September
        {
            get => _september;
            set
            {
                if (_september == value)
                    return;

                OnPropertyChanging(() => September);
                _september = value;
                OnPropertyChanged(() => September);
            }
        }

        public decimal? October
        {
            get => _october;
            set
            {
                if (_october == value)
                    return;

                OnPropertyChanging(() => October);
                _october = value;
                OnPropertyChanged(() => October);
            }
        }

        public decimal? November
        {
            get => _november;
            set
            {
                if (_november == value)
                    return;

                OnPropertyChanging(() => November);
                _november = value;
                OnPropertyChanged(() => November);
            }
        }

        public decimal? December
        {
            get => _december;
            set
            {
                // As with every month, assigning null to an already-null December returns early
                // without any notification.
                if (_december == value)
                    return;

                OnPropertyChanging(() => December);
                _december = value;
                OnPropertyChanged(() => December);
            }
        }

        public bool TierMultiplierExcluded
        {
            get => _tierMultiplierExcluded;
            set
            {
                if (_tierMultiplierExcluded == value)
                    return;

                OnPropertyChanging(() => TierMultiplierExcluded);
                _tierMultiplierExcluded = value;
                OnPropertyChanged(() => TierMultiplierExcluded);
            }
        }

        [NordabexRequired("formula")]
        public FormulaVM Formula
        {
            get => _formula;
            set
            {
                // Compared by == as for Rate; setting null after a formula was set passes the
                // guard and leaves Formula empty until it is reassigned.
                if (_formula == value)
                    return;
                OnPropertyChanging(() => Formula);
                _formula = value;
                OnPropertyChanged(() => Formula);
            }
        }

        public bool IsPendingDeletion
        {
            get => _isPendingDeletion;
            set
            {
                // This is only a flag: setting it removes nothing and clears no other field here.
                if (_isPendingDeletion == value)
                    return;
                OnPropertyChanging(() => IsPendingDeletion);
                _isPendingDeletion = value;
                OnPropertyChanged(() => IsPendingDeletion);
            }
        }
    }
}
