/*
 * View models for a tiered rate change. RateChangeTiersViewModel wraps a RateChangeTiers model and
 * builds one RateChangeUsageViewModel per entry of its RateTiers. It turns a percentage into a new
 * CostPerUnit for every tier, always working from each tier's OriginalCostPerUnit. Change
 * tracking, error reporting, validation switching and property notification are passed down to
 * every child tier, so the parent reports the state of the whole set. The generate command can run
 * only while the new effective date is later than the last effective date taken from the first
 * tier. RateChangeUsageViewModelCollection holds tiers in a deep observable collection and can
 * build them straight from models.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Parent view model for one rate detail's tiers; the tier view models it owns are the only
    /// state GenerateRate changes.
    /// </summary>
    public class RateChangeTiersViewModel : StatefulViewModelBase<RateChangeUsageViewModel, RateChangeTiersViewModel>
    {
        #region Fields
        decimal percentChange;
        DateTime effectiveDate;
        private int _rateID;
        private int _rdtypeID;
        private RateChangeTiers _ratechangeTiers;
        private ObservableCollection<RateChangeUsageViewModel> _rateChangeUsageTier;
        private DateTime lastEffectiveDate;
        #endregion

        #region Constructor
        /// <summary>
        /// ratechangeTier and its RateTiers must be non-null, because the tier view models are
        /// built from them here before anything else.
        /// </summary>
        public RateChangeTiersViewModel(RateChangeTiers ratechangeTier, int rateID, int rdTypeID)
        {
            _rateID = rateID;
            _rdtypeID = rdTypeID;
            _ratechangeTiers = ratechangeTier;
            _rateChangeUsageTier = ratechangeTier.RateTiers.Select(p => RateChangeUsageViewModel.FromModel(p, true)).ToObservableCollection();
            // The percentage starts at zero, so running the command at once would set every
            // CostPerUnit back to its original value.
            percentChange = new decimal();
            // The default is today. With no tiers LastEffectiveDate is also today, so
            // NewEffectiveDateIsValid starts false and the command is disabled until a later date
            // is entered.
            effectiveDate = DateTime.Today;
            GenerateChangeCommand = new DelegateCommand(GenerateRate, CanExecuteGenerateChangeCommand);
            // Only the first tier's LastEffectiveDate is read, and its time part is cut off. With
            // an empty tier list the value falls back to today.
            lastEffectiveDate = _rateChangeUsageTier.FirstOrDefault() == null ? DateTime.Today : _rateChangeUsageTier.FirstOrDefault().LastEffectiveDate.Date;
        }
        #endregion

        #region Properties
        public decimal PercentChange
        {
            get { return percentChange; }
            set
            {
                if (percentChange != value)
                {
                    OnPropertyChanging(() => PercentChange);
                    percentChange = value;
                    OnPropertyChanged(() => PercentChange, true);
                }
            }
        }

        [NordabexIsTrueProperty("NewEffectiveDateIsValid", "New Effective Date must be after the Last Effective Date")]
        public DateTime NewEffectiveDate
        {
            get { return effectiveDate; }
            set
            {
                if (effectiveDate != value)
                {
                    OnPropertyChanging(() => NewEffectiveDate);
                    effectiveDate = value;
                    OnPropertyChanged(() => NewEffectiveDate, true);
                }
            }
        }
        /// <summary>
        /// The check is strict, so a date equal to LastEffectiveDate fails. It also backs both the
        /// data annotation on NewEffectiveDate and CanExecuteGenerateChangeCommand.
        /// </summary>
        public bool NewEffectiveDateIsValid => NewEffectiveDate > LastEffectiveDate;
        public int RateID
        {
            get { return _rateID; }
            set
            {
                if (_rateID != value)
                {
                    OnPropertyChanging(() => RateID);
                    _rateID = value;
                    OnPropertyChanged(() => RateID, true);
                }
            }
        }
        public int RDTypeID
        {
            get { return _rdtypeID; }
            set
            {
                if (_rdtypeID != value)
                {
                    OnPropertyChanging(() => RDTypeID);
                    _rdtypeID = value;
                    OnPropertyChanged(() => RDTypeID, true);
                }
            }
        }
        /// <summary>
        /// True only when the type ID is exactly 1.
        /// </summary>
        public bool IsConsumptionRateDetail => _rdtypeID == 1;
        /// <summary>
        /// True only when the type ID is exactly 2.
        /// </summary>
        public bool IsMinChargeRateDetail => _rdtypeID == 2;
        /// <summary>
        /// The setter swaps the collection without raising a notification. HasChanges, HasErrors
        /// and the cascading members below act on whichever collection is current when they run.
        /// </summary>
        public ObservableCollection<RateChangeUsageViewModel> RateChangeUsageTiers
        {
            get { return _rateChangeUsageTier; }
            set { _rateChangeUsageTier = value; }
        }
        /// <summary>
        /// Set once in the constructor. The setter raises no change notification, so
        /// NewEffectiveDateIsValid is not re-announced when it changes.
        /// </summary>
        public DateTime LastEffectiveDate
        {
            get { return lastEffectiveDate; }
            set { lastEffectiveDate = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Each tier gets OriginalCostPerUnit × (1 + PercentChange / 100), rounded to 8 decimals.
        /// Because the base is the original cost and not the current one, running it again with the
        /// same percentage gives the same values rather than compounding. Example: original 1.25
        /// with PercentChange 10 gives 1.25 + 0.125 = 1.375; PercentChange -100 gives 0.
        /// </summary>
        public void GenerateRate()
        {
            var percent = new decimal();
            // When the percentage is zero the fraction stays zero, so every tier's cost is set
            // back to its original.
            if (PercentChange != 0)
            {
                percent = PercentChange / 100;
            }

            foreach (var usage in RateChangeUsageTiers)
            {
                // AwayFromZero settles midpoints upward in magnitude: 0.123456785 rounds to
                // 0.12345679, and -0.123456785 to -0.12345679.
                usage.CostPerUnit = decimal.Round(usage.OriginalCostPerUnit + (usage.OriginalCostPerUnit * percent), 8, MidpointRounding.AwayFromZero);
            }
        }
        #endregion

        #region IModel/IDeclareErrors/IDeclareTrackChange Implementation
        /// <summary>
        /// True if this object or any tier has changed, so an edit made only to a tier's cost still
        /// marks the whole rate change as modified.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                return base.HasChanges || RateChangeUsageTiers.Any(t => t.HasChanges);
            }
        }
        /// <summary>
        /// Errors on any tier, such as a failed unit-volume check, make the parent report errors
        /// too.
        /// </summary>
        public override bool HasErrors
        {
            get
            {
                return base.HasErrors || RateChangeUsageTiers.Any(t => t.HasErrors);
            }
        }
        /// <summary>
        /// The parent's flags are cleared first, then every tier's, so HasChanges reads false
        /// afterwards.
        /// </summary>
        public override void ResetHasChanges()
        {
            base.ResetHasChanges();
            RateChangeUsageTiers.Do(t => { t.ResetHasChanges(); });
        }
        #endregion

        #region IStatefulEntity Implementation
        /// <summary>
        /// The new value is also written to every current tier, so parent and children validate
        /// under the same setting.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
                RateChangeUsageTiers.Do(p => { p.IsDataAnnotationValidationEnabled = value; });
            }
        }
        /// <summary>
        /// Raises notifications for the parent, then for each tier, so bound tier rows refresh too.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            RateChangeUsageTiers.Do(p => p.NotifyAllPropertiesChanged());
        }
        #endregion

        #region Commands
        public ICommand GenerateChangeCommand { get; private set; }
        /// <summary>
        /// Depends only on the effective-date rule; the percentage value and tier errors do not
        /// affect it.
        /// </summary>
        private bool CanExecuteGenerateChangeCommand()
        {
            return NewEffectiveDateIsValid;
        }
        #endregion
    }

    /// <summary>
    /// Per-tier view model; the parent changes its CostPerUnit and reads OriginalCostPerUnit and
    /// LastEffectiveDate.
    /// </summary>
    public class RateChangeUsageViewModel : StatefulViewModelBase<RateChangeUsageTier, RateChangeUsageViewModel>
    {
        #region Fields
        int? rateID;
        int? rdTypeID;
        int? meterSizeID;
        string meterSize;
        byte tierNo;
        decimal unitVolume;
        decimal costPerUnit;
        decimal originalCostPerUnit;
        decimal volumeAllocation;
        DateTime effectiveDate;
        bool tiermultiplierExcluded;
        DateTime lastEffectivedate;
        #endregion

        #region Constructor
        public RateChangeUsageViewModel() { }
        #endregion

        #region Properties
        public int? RateID
        {
            get { return rateID; }
            set
            {
                if (rateID != value)
                {
                    OnPropertyChanging(() => RateID);
                    rateID = value;
                    OnPropertyChanged(() => RateID);
                }
            }
        }
        public int? RDTypeID
        {
            get { return rdTypeID; }
            set
            {
                if (rdTypeID != value)
                {
                    OnPropertyChanging(() => RDTypeID);
                    rdTypeID = value;
                    OnPropertyChanged(() => RDTypeID);
                }
            }
        }
        public int? MeterSizeID
        {
            get { return meterSizeID; }
            set
            {
                if (meterSizeID != value)
                {
                    OnPropertyChanging(() => MeterSizeID);
                    meterSizeID = value;
                    OnPropertyChanged(() => MeterSizeID);
                }
            }
        }
        public string MeterSize
        {
            get { return meterSize; }
            set
            {
                if (meterSize != value)
                {
                    OnPropertyChanging(() => MeterSize);
                    meterSize = value;
                    OnPropertyChanged(() => MeterSize);
                }
            }
        }
        [NordabexRequired("tierNo")]
        [NordabexStringLength(50, ClientExceptionName.TierFromNoFormat, "Tier No.", "5")]
        public byte TierNo
        {
            get { return tierNo; }
            set
            {
                if (tierNo != value)
                {
                    OnPropertyChanging(() => TierNo);
                    tierNo = value;
                    OnPropertyChanged(() => TierNo);
                }
            }
        }
        /// <summary>
        /// NumberOFUnitsValid uses the same comparison as the VolumeAllocation rule, so one
        /// violation flags both fields. Example: UnitVolume 500 with VolumeAllocation 400 makes
        /// both checks false.
        /// </summary>
        [NordabexIsTrueProperty("NumberOFUnitsValid", "Number of Units must be less than or equal to Maximum Number of Units")]
        public decimal UnitVolume
        {
            get { return unitVolume; }
            set
            {
                if (unitVolume != value)
                {
                    OnPropertyChanging(() => UnitVolume);
                    unitVolume = value;
                    OnPropertyChanged(() => UnitVolume);
                }
            }
        }
        /// <summary>
        /// Written by the parent's GenerateRate on every run, which replaces any value entered
        /// earlier.
        /// </summary>
        public decimal CostPerUnit
        {
            get { return costPerUnit; }
            set
            {
                if (costPerUnit != value)
                {
                    OnPropertyChanging(() => CostPerUnit);
                    costPerUnit = value;
                    OnPropertyChanged(() => CostPerUnit);
                }
            }
        }
        /// <summary>
        /// Base value for GenerateRate's percentage calculation; editing it changes the result of
        /// the next generation but not the current CostPerUnit.
        /// </summary>
        public decimal OriginalCostPerUnit
        {
            get { return originalCostPerUnit; }
            set
            {
                if (originalCostPerUnit != value)
                {
                    OnPropertyChanging(() => OriginalCostPerUnit);
                    originalCostPerUnit = value;
                    OnPropertyChanged(() => OriginalCostPerUnit, true);
                }
            }
        }
        /// <summary>
        /// Same condition as the UnitVolume rule, so changing either value can clear or raise the
        /// error on both.
        /// </summary>
        [NordabexIsTrueProperty("MaximumNumberOFUnitsValid", "Number of Units must be less than or equal to Maximum Number of Units")]
        public decimal VolumeAllocation
        {
            get { return volumeAllocation; }
            set
            {
                if (volumeAllocation != value)
                {
                    OnPropertyChanging(() => VolumeAllocation);
                    volumeAllocation = value;
                    OnPropertyChanged(() => VolumeAllocation);
                }
            }
        }
        public bool NumberOFUnitsValid => UnitVolume <= VolumeAllocation;
        public bool MaximumNumberOFUnitsValid => UnitVolume <= VolumeAllocation;
        public DateTime EffectiveDate
        {
            get { return effectiveDate; }
            set
            {
                if (effectiveDate != value)
                {
                    OnPropertyChanging(() => EffectiveDate);
                    effectiveDate = value;
                    OnPropertyChanged(() => EffectiveDate);
                }
            }
        }
        public bool TierMultiplierExcluded
        {
            get { return tiermultiplierExcluded; }
            set
            {
                if (tiermultiplierExcluded != value)
                {
                    OnPropertyChanging(() => TierMultiplierExcluded);
                    tiermultiplierExcluded = value;
                    OnPropertyChanged(() => TierMultiplierExcluded);
                }
            }
        }
        /// <summary>
        /// Raises no change notification. The parent reads it only once, from the first tier, in
        /// its constructor.
        /// </summary>
        public DateTime LastEffectiveDate
        {
            get { return lastEffectivedate; }
            set { lastEffectivedate = value; }
        }
        #endregion
    }

    /// <summary>
    /// Deep observable collection of tier view models.
    /// </summary>
    [Serializable]
    public class RateChangeUsageViewModelCollection : DeepObservableCollection<RateChangeUsageViewModel>
    {
        #region Constructor
        public RateChangeUsageViewModelCollection(System.Collections.Generic.IEnumerable<RateChangeUsageViewModel> list)
            : base(list)
        { }
        /// <summary>
        /// Turns each model into a view model with FromModel(p, true), the same call the parent's
        /// constructor uses, then passes the result to the other constructor.
        /// </summary>
        public RateChangeUsageViewModelCollection(System.Collections.Generic.IEnumerable<RateChangeUsageTier> list)
            : this(list.Select(p => RateChangeUsageViewModel.FromModel(p, true)))
        { }
        #endregion
    }
}
