/*
 * Holds rate usage settings as a stateful view model that keeps its own backing fields rather than
 * reading through a wrapped model. Each setter raises a changing notification, stores the value,
 * then raises a changed notification. It skips both when the != operator finds the new value equal
 * to the current one. Four selection properties carry NordabexRequired with a readable label. The
 * parameterless constructor leaves every field at its default: references null, numbers zero,
 * flags false.
 */
using NORDABEX.UMS.Client.ViewModels.Accounting;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Shared.Models.Rates;
using System;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [Serializable]
    public class RateUsageVM : StatefulViewModelBase<RateUsage, RateUsageVM>
    {
        #region Fields

        /// <summary>
        /// Stored separately from rate: setting RateID does not change Rate, nor the reverse, and
        /// nothing in this class keeps the two in step.
        /// </summary>
        private int rateID;
        private RateVM rate;
        private ServiceVM altService;
        private UsageCalcMethodVM usageCalcMethod;
        private RoundDirectionVM roundDirection;
        private RoundIncrementVM roundIncrement;
        private bool isStairStep;
        private bool isDailyRate;
        private decimal usageMaxCost;
        private bool roundToNearUnit;
        private ProrateOptionVM prorate;
        private GLCodeVM usageGLCode;
        /// <summary>
        /// Backs CommodityAdjustmentRate, a second RateVM reference held apart from rate, so the
        /// two can point at different rates.
        /// </summary>
        private RateVM _commodityAdjustmentRate;

        #endregion Fields

        #region Properties

        public int RateID
        {
            get { return rateID; }
            set
            {
                if (rateID != value)
                {
                    // The changing notification goes out while the field still holds the old
                    // value; the changed notification follows the write, so listeners see both
                    // states in order.
                    this.OnPropertyChanging(() => RateID);
                    rateID = value;
                    this.OnPropertyChanged(() => RateID);
                }
            }
        }
        public RateVM Rate
        {
            get { return rate; }
            set
            {
                if (rate != value)
                {
                    this.OnPropertyChanging(() => Rate);
                    rate = value;
                    this.OnPropertyChanged(() => Rate);
                }
            }
        }
        /// <summary>
        /// Marked required with the label "alternate service"; because the constructor leaves the
        /// field null, a new instance has no value here until one is assigned.
        /// </summary>
        [NordabexRequired("alternate service")]
        public ServiceVM AltService
        {
            get { return altService; }
            set
            {
                if (altService != value)
                {
                    this.OnPropertyChanging(() => AltService);
                    altService = value;
                    this.OnPropertyChanged(() => AltService);
                }
            }
        }
        /// <summary>
        /// Like AltService, this starts null after construction and carries a required attribute
        /// with its own label.
        /// </summary>
        [NordabexRequired("usage calculation method")]
        public UsageCalcMethodVM UsageCalcMethod
        {
            get { return usageCalcMethod; }
            set
            {
                if (usageCalcMethod != value)
                {
                    this.OnPropertyChanging(() => UsageCalcMethod);
                    usageCalcMethod = value;
                    this.OnPropertyChanged(() => UsageCalcMethod);
                }
            }
        }
        [NordabexRequired("round direction")]
        public RoundDirectionVM RoundDirection
        {
            get { return roundDirection; }
            set
            {
                if (roundDirection != value)
                {
                    this.OnPropertyChanging(() => RoundDirection);
                    roundDirection = value;
                    this.OnPropertyChanged(() => RoundDirection);
                }
            }
        }
        [NordabexRequired("round increment")]
        public RoundIncrementVM RoundIncrement
        {
            get { return roundIncrement; }
            set
            {
                if (roundIncrement != value)
                {
                    this.OnPropertyChanging(() => RoundIncrement);
                    roundIncrement = value;
                    this.OnPropertyChanged(() => RoundIncrement);
                }
            }
        }
        public bool IsStairStep
        {
            get { return isStairStep; }
            set
            {
                if (isStairStep != value)
                {
                    this.OnPropertyChanging(() => IsStairStep);
                    isStairStep = value;
                    this.OnPropertyChanged(() => IsStairStep);
                }
            }
        }
        public bool IsDailyRate
        {
            get { return isDailyRate; }
            set
            {
                if (isDailyRate != value)
                {
                    this.OnPropertyChanging(() => IsDailyRate);
                    isDailyRate = value;
                    this.OnPropertyChanged(() => IsDailyRate);
                }
            }
        }
        /// <summary>
        /// A plain decimal with no range attribute or check in this class, so zero and negative
        /// values are stored as given.
        /// </summary>
        public decimal UsageMaxCost
        {
            get { return usageMaxCost; }
            set
            {
                if (usageMaxCost != value)
                {
                    this.OnPropertyChanging(() => UsageMaxCost);
                    usageMaxCost = value;
                    this.OnPropertyChanged(() => UsageMaxCost);
                }
            }
        }
        public bool RoundToNearUnit
        {
            get { return roundToNearUnit; }
            set
            {
                if (roundToNearUnit != value)
                {
                    this.OnPropertyChanging(() => RoundToNearUnit);
                    roundToNearUnit = value;
                    this.OnPropertyChanged(() => RoundToNearUnit);
                }
            }
        }
        /// <summary>
        /// Unlike the four selections above, this has no NordabexRequired attribute, so leaving it
        /// null is not flagged by that attribute.
        /// </summary>
        public ProrateOptionVM Prorate
        {
            get { return prorate; }
            set
            {
                if (prorate != value)
                {
                    this.OnPropertyChanging(() => Prorate);
                    prorate = value;
                    this.OnPropertyChanged(() => Prorate);
                }
            }
        }
        public GLCodeVM UsageGLCode
        {
            get { return usageGLCode; }
            set
            {
                if (usageGLCode != value)
                {
                    this.OnPropertyChanging(() => UsageGLCode);
                    usageGLCode = value;
                    this.OnPropertyChanged(() => UsageGLCode);
                }
            }
        }

        public RateVM CommodityAdjustmentRate
        {
            get
            {
                return _commodityAdjustmentRate;
            }

            set
            {
                if (_commodityAdjustmentRate != value)
                {
                    this.OnPropertyChanging(() => CommodityAdjustmentRate);
                    _commodityAdjustmentRate = value;
                    this.OnPropertyChanged(() => CommodityAdjustmentRate);
                }
            }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// The constructor.
        /// </summary>
        public RateUsageVM()
        {
        }
        #endregion Constructor
    }
}
