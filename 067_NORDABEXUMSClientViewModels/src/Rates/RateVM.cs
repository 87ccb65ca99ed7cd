/*
 * RateVM is a bindable, change-tracking view model for one rate: a service and its billing period,
 * override flags, amount limits and several child collections. Each property setter writes only
 * when the value differs, wrapping the write in changing and changed notifications from the base
 * class. The overrides near the end pass notification, validation switching, validity, change
 * tracking and reset down to the child collections and to RateUsage, so the rate behaves as one
 * aggregate. The constructor creates RateDetails together with its sorted and filtered collection
 * view. CloneifyRate clears the identifiers so that the same graph can be saved as a new rate.
 */
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.ViewModels.Services;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SDK.Common.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Data;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    /// <summary>
    /// Represents a Rate instance.
    /// </summary>
    [Serializable()]
    public class RateVM : StatefulViewModelBase<Rate, RateVM>
    {
        #region Fields

        /// <summary>
        /// Backing fields. In the code shown, each is written only inside its own property setter,
        /// so every change goes through the notification pair.
        /// </summary>
        private int _rateID;
        private string _code;
        private string _description;
        private bool _isActive;

        private ServiceVM _service;
        private RateTypeVM _rateType;
        private BillPeriodVM _billPeriod;
        private RateUsageVM _rateUsage;
        private ServiceVM _primeService;
        private MeasureUnitVM _measureUnit;

        private bool _isAmtOverride;
        private bool _isUsageOverride;
        private int _billZeroServiceDays;
        /// <summary>
        /// Kept nullable so the setter can tell "never set" apart from zero, even though the
        /// BillZeroMaxUsage getter reports null as 0.
        /// </summary>
        private decimal? _billZeroMaxUsage;
        private decimal? _maxAmount;
        private decimal? _minAmount;
        private bool _isOverrideBillPeriod;
        /// <summary>
        /// The rate's own day limits. RateMinDaysIsValid and RateMaxDaysIsValid only check them
        /// while IsOverrideBillPeriod is true; otherwise they are not validated.
        /// </summary>
        private int _rateMinDays;
        private int _rateMaxDays;

        private BillDateVM _billDate;
        /// <summary>
        /// The detail collection and its view are replaced together by the RateDetails setter, so
        /// the view always belongs to the current collection.
        /// </summary>
        private DeepObservableCollection<RateDetailVM> _rateDetails;
        private ICollectionView _rateDetailsCollectionView;
        private RateVM _surcharge;
        private AllocationTypeVM _allocationType;
        private DiscountVM _discount;
        private RateAvgVM _rateAvg;
        /// <summary>
        /// These collections start as null, unlike RateDetails, which is why the aggregate members
        /// below test each one for null before walking it.
        /// </summary>
        private DeepObservableCollection<RateSLIPVM> _slips;
        private DeepObservableCollection<RateUsageMeasurementTypeVM> _usageMeasurementTypes;
        private DeepObservableCollection<RateEstimateVM> _rateEstimates;
        private DeepObservableCollection<RateTaxVM> _taxes;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of this view model.
        /// </summary>
        public RateVM()
            : base()
        {
            // Assigning through the property rather than the field also builds
            // RateDetailsCollectionView, so both the collection and its view are non-null from
            // construction on.
            RateDetails = new DeepObservableCollection<RateDetailVM>();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/Sets the value of RateID.
        /// </summary>
        public int RateID
        {
            get { return _rateID; }
            set
            {
                // Every setter follows this pattern. An equal value returns at once with no
                // notification, and the changing event comes before the write and the changed
                // event after it, so listeners see the old value and then the new one.
                if (_rateID != value)
                {
                    this.OnPropertyChanging(() => RateID);
                    _rateID = value;
                    this.OnPropertyChanged(() => RateID);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of Code.
        /// </summary>
        [NordabexRequired("code")]
        [NordabexStringLength(6, ClientExceptionName.MustNotExceed, new string[] { "code", "6" })]
        public string Code
        {
            get { return _code; }
            set
            {
                if (_code != value)
                {
                    this.OnPropertyChanging(() => Code);
                    _code = value;
                    this.OnPropertyChanged(() => Code);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of Description.
        /// </summary>
        [NordabexRequired("description")]
        [NordabexStringLength(50, ClientExceptionName.MustNotExceed, new string[] { "description", "50" })]
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    this.OnPropertyChanging(() => Description);
                    _description = value;
                    this.OnPropertyChanged(() => Description);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of IsActive
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    this.OnPropertyChanging(() => IsActive);
                    _isActive = value;
                    this.OnPropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of Service
        /// </summary>
        [NordabexRequired("service")]
        public ServiceVM Service
        {
            get { return _service; }
            set
            {
                // For view-model references this test decides whether notifications fire, so it
                // depends on how ServiceVM compares instances.
                if (_service != value)
                {
                    this.OnPropertyChanging(() => Service);
                    _service = value;
                    this.OnPropertyChanged(() => Service);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateType.
        /// </summary>
        [NordabexRequired("rate type")]
        public RateTypeVM RateType
        {
            get { return _rateType; }
            set
            {
                if (_rateType != value)
                {
                    this.OnPropertyChanging(() => RateType);
                    _rateType = value;
                    this.OnPropertyChanged(() => RateType);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of BillPeriodVM
        /// </summary>
        [NordabexRequired("bill period")]
        public BillPeriodVM BillPeriod
        {
            get { return _billPeriod; }
            set
            {
                if (_billPeriod != value)
                {
                    this.OnPropertyChanging(() => BillPeriod);
                    _billPeriod = value;
                    this.OnPropertyChanged(() => BillPeriod);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateUsage
        /// </summary>
        public RateUsageVM RateUsage
        {
            get { return _rateUsage; }
            set
            {
                if (_rateUsage != value)
                {
                    this.OnPropertyChanging(() => RateUsage);
                    _rateUsage = value;
                    this.OnPropertyChanged(() => RateUsage);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of PrimeService
        /// </summary>
        [NordabexRequired("prime service")]
        public ServiceVM PrimeService
        {
            get { return _primeService; }
            set
            {
                if (_primeService != value)
                {
                    this.OnPropertyChanging(() => PrimeService);
                    _primeService = value;
                    this.OnPropertyChanged(() => PrimeService);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of MeasureUnit
        /// </summary>
        [NordabexRequired("measure unit")]
        public MeasureUnitVM MeasureUnit
        {
            get { return _measureUnit; }
            set
            {
                if (_measureUnit != value)
                {
                    this.OnPropertyChanging(() => MeasureUnit);
                    _measureUnit = value;
                    this.OnPropertyChanged(() => MeasureUnit);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of _isAmtOverride
        /// </summary>
        public bool IsAmtOverride
        {
            get { return _isAmtOverride; }
            set
            {
                if (_isAmtOverride != value)
                {
                    this.OnPropertyChanging(() => IsAmtOverride);
                    _isAmtOverride = value;
                    this.OnPropertyChanged(() => IsAmtOverride);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of IsUsageOverride.
        /// </summary>
        public bool IsUsageOverride
        {
            get { return _isUsageOverride; }
            set
            {
                if (_isUsageOverride != value)
                {
                    this.OnPropertyChanging(() => IsUsageOverride);
                    _isUsageOverride = value;
                    this.OnPropertyChanged(() => IsUsageOverride);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of BillZeroServiceDays.
        /// </summary>
        public int BillZeroServiceDays
        {
            get { return _billZeroServiceDays; }
            set
            {
                if (_billZeroServiceDays != value)
                {
                    this.OnPropertyChanging(() => BillZeroServiceDays);
                    _billZeroServiceDays = value;
                    this.OnPropertyChanged(() => BillZeroServiceDays);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of BillZeroMaxUsage
        /// </summary>
        public decimal? BillZeroMaxUsage
        {
            // A null backing value is reported as 0, so bindings never receive null from this
            // property even though its type allows it.
            get { return _billZeroMaxUsage.GetValueOrDefault(); }
            set
            {
                // The comparison uses the nullable field, not the getter. Setting 0 while the
                // field is null therefore counts as a change, and setting null while it is null
                // does not.
                if (_billZeroMaxUsage != value)
                {
                    this.OnPropertyChanging(() => BillZeroMaxUsage);
                    _billZeroMaxUsage = value;
                    this.OnPropertyChanged(() => BillZeroMaxUsage);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of MaxAmt.
        /// </summary>
        public decimal? MaxAmount
        {
            get { return _maxAmount; }
            set
            {
                if (_maxAmount != value)
                {
                    this.OnPropertyChanging(() => MaxAmount);
                    _maxAmount = value;
                    this.OnPropertyChanged(() => MaxAmount);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of MinAmt.
        /// </summary>
        public decimal? MinAmount
        {
            get { return _minAmount; }
            set
            {
                if (_minAmount != value)
                {
                    this.OnPropertyChanging(() => MinAmount);
                    _minAmount = value;
                    this.OnPropertyChanged(() => MinAmount);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of IsOverrideBillPeriod.
        /// </summary>
        public bool IsOverrideBillPeriod
        {
            get { return _isOverrideBillPeriod; }
            set
            {
                // Both turning the override on and turning it off reload the day limits from
                // BillPeriod. Any values typed earlier are overwritten, and BillPeriod must not be
                // null here or the reads below throw.
                if (_isOverrideBillPeriod != value)
                {
                    this.OnPropertyChanging(() => IsOverrideBillPeriod);
                    _isOverrideBillPeriod = value;
                    this.OnPropertyChanged(() => IsOverrideBillPeriod);
                    // These assignments go through the property setters, so RateMinDays and
                    // RateMaxDays raise their own notifications whenever the copied values differ.
                    RateMinDays = BillPeriod.MinDays;
                    RateMaxDays = BillPeriod.MaxDays;
                }
            }
        }

        /// <summary>
        /// Gets the value of RateMedianDays - BillPeriod.MedianDays
        /// </summary>
        public int RateMedianDays
        {
            // Not stored, only read through from BillPeriod, so it needs BillPeriod to be set and
            // follows whatever value BillPeriod currently holds.
            get { return BillPeriod.MedianDays; }
        }

        /// <summary>
        /// Gets the value indicating whether RateMinDays is valid.
        /// </summary>
        public bool RateMinDaysIsValid
        {
            get
            {
                // With the override off this is always true, and the short-circuit means
                // BillPeriod is not read at all. With it on, the minimum must be strictly between
                // 0 and the median. For example, with a median of 30, 1 and 29 pass while 0 and 30
                // fail.
                return !(this.IsOverrideBillPeriod) || (_rateMinDays > 0 && _rateMinDays < this.RateMedianDays);
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateMinDays - BillPeriod.MinDays
        /// </summary>
        [NordabexIsTrueProperty("RateMinDaysIsValid", ClientExceptionName.RateMinDaysMustBeValid)]
        public int RateMinDays
        {

            // The attribute on this property names RateMinDaysIsValid as a string, so renaming
            // that property without updating the attribute breaks the check.
            get { return _rateMinDays; }
            set
            {
                if (_rateMinDays != value)
                {
                    this.OnPropertyChanging(() => RateMinDays);
                    _rateMinDays = value;
                    this.OnPropertyChanged(() => RateMinDays);
                }
            }
        }

        /// <summary>
        /// Gets the value indicating whether the rate max days are valid.
        /// </summary>
        public bool RateMaxDaysIsValid
        {
            get
            {
                // With the override on, the maximum must lie between the median and 545, both
                // inclusive. For example, with a median of 30, the values 30 and 545 pass while 29
                // and 546 fail. With the override off, neither BillPeriod nor the field is read.
                return !IsOverrideBillPeriod || (this.RateMedianDays <= _rateMaxDays && _rateMaxDays <= 545); 
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateMaxDays - BillPeriod.MaxDays
        /// </summary>
        [NordabexIsTrueProperty("RateMaxDaysIsValid", ClientExceptionName.RateMaxDaysMustBeValid)]
        public int RateMaxDays
        {
            // Paired with RateMaxDaysIsValid through the string in the attribute above, just as
            // RateMinDays is.
            get { return _rateMaxDays; }
            set
            {
                if (_rateMaxDays != value)
                {
                    this.OnPropertyChanging(() => RateMaxDays);
                    _rateMaxDays = value;
                    this.OnPropertyChanged(() => RateMaxDays);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of BillDate.
        /// </summary>
        [NordabexRequired("bill date")]
        public BillDateVM BillDate
        {
            get { return _billDate; }
            set
            {
                if (_billDate != value)
                {
                    this.OnPropertyChanging(() => BillDate);
                    _billDate = value;
                    this.OnPropertyChanged(() => BillDate);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateDetailList.
        /// </summary>
        public DeepObservableCollection<RateDetailVM> RateDetails
        {
            get
            {
                return _rateDetails;
            }
            set
            {
                if (_rateDetails != value)
                {
                    this.OnPropertyChanging(() => RateDetails);
                    _rateDetails = value;
                    this.OnPropertyChanged(() => RateDetails);
                    // GetDefaultView hands back the shared default view of this collection, so the
                    // filter and sort set up in the view setter also apply to any binding that
                    // uses that collection's default view.
                    RateDetailsCollectionView = CollectionViewSource.GetDefaultView(_rateDetails);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateDetailsCollectionView.
        /// </summary>
        public ICollectionView RateDetailsCollectionView
        {
            get { return _rateDetailsCollectionView; }
            private set
            {
                if (_rateDetailsCollectionView != value)
                {
                    this.OnPropertyChanging(() => RateDetailsCollectionView);
                    _rateDetailsCollectionView = value;
                    this.OnPropertyChanged(() => RateDetailsCollectionView);

                    // A null view, such as one produced when RateDetails is set to null, is stored
                    // and announced, but it gets no filter or sort.
                    if (_rateDetailsCollectionView != null)
                    {
                        // Details marked for deletion are only hidden here. They stay in
                        // RateDetails and still count in IsValid, HasChanges and the other
                        // aggregate members.
                        _rateDetailsCollectionView.Filter = x => !(x as RateDetailVM).IsPendingDeletion;
                        // The sort is named by the string "TierNo", so that property on
                        // RateDetailVM must keep this name. Details are shown in ascending tier
                        // order whatever their order in the collection.
                        SortDescription sd = new SortDescription("TierNo", ListSortDirection.Ascending);
                        _rateDetailsCollectionView.SortDescriptions.Add(sd);
                    }
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of Surcharge.
        /// </summary>
        public RateVM Surcharge
        {
            // A nested RateVM. None of the aggregate overrides below (notification, validation
            // switch, IsValid, HasChanges, reset) reach into it, nor into AllocationType, Discount
            // or RateAvg.
            get { return _surcharge; }
            set
            {
                if (_surcharge != value)
                {
                    this.OnPropertyChanging(() => Surcharge);
                    _surcharge = value;
                    this.OnPropertyChanged(() => Surcharge);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of AllocationType.
        /// </summary>
        public AllocationTypeVM AllocationType
        {
            get { return _allocationType; }
            set
            {
                if (_allocationType != value)
                {
                    this.OnPropertyChanging(() => AllocationType);
                    _allocationType = value;
                    this.OnPropertyChanged(() => AllocationType);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of Discount.
        /// </summary>
        public DiscountVM Discount
        {
            get { return _discount; }
            set
            {
                if (_discount != value)
                {
                    this.OnPropertyChanging(() => Discount);
                    _discount = value;
                    this.OnPropertyChanged(() => Discount);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateAvg.
        /// </summary>
        public RateAvgVM RateAvg
        {
            get { return _rateAvg; }
            set
            {
                if (_rateAvg != value)
                {
                    this.OnPropertyChanging(() => RateAvg);
                    _rateAvg = value;
                    this.OnPropertyChanged(() => RateAvg);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of SLIPs
        /// </summary>
        public DeepObservableCollection<RateSLIPVM> SLIPs
        {
            get { return _slips; }
            set
            {
                if (_slips != value)
                {
                    this.OnPropertyChanging(() => SLIPs);
                    _slips = value;
                    this.OnPropertyChanged(() => SLIPs);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of UsageMeasurementTypes.
        /// </summary>
        public DeepObservableCollection<RateUsageMeasurementTypeVM> UsageMeasurementTypes
        {
            get { return _usageMeasurementTypes; }
            set
            {
                if (_usageMeasurementTypes != value)
                {
                    this.OnPropertyChanging(() => UsageMeasurementTypes);
                    _usageMeasurementTypes = value;
                    this.OnPropertyChanged(() => UsageMeasurementTypes);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the value of RateEstimates.
        /// </summary>
        public DeepObservableCollection<RateEstimateVM> RateEstimates
        {
            get { return _rateEstimates; }
            set
            {
                if (_rateEstimates != value)
                {
                    this.OnPropertyChanging(() => RateEstimates);
                    _rateEstimates = value;
                    this.OnPropertyChanged(() => RateEstimates);
                }
            }
        }       

        /// <summary>
        /// Gets/Sets the value of Taxes.
        /// </summary>
        public DeepObservableCollection<RateTaxVM> Taxes
        {
            get { return _taxes; }
            set
            {
                if (_taxes != value)
                {
                    this.OnPropertyChanging(() => Taxes);
                    _taxes = value;
                    this.OnPropertyChanged(() => Taxes);
                }
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Notifies all property changes.
        /// </summary>
        public override void NotifyAllPropertiesChanged()
        {
            // Children are notified before the rate itself, one collection at a time, and a null
            // collection is skipped.
            if (this.RateDetails != null)
            {
                RateDetails.Do(x => x.NotifyAllPropertiesChanged());
            }
            if (this.SLIPs != null)
            {
                SLIPs.Do(x => x.NotifyAllPropertiesChanged());
            }
            if (this.UsageMeasurementTypes != null)
            {
                UsageMeasurementTypes.Do(x => x.NotifyAllPropertiesChanged());
            }
            if (this.RateEstimates != null)
            {
                RateEstimates.Do(x => x.NotifyAllPropertiesChanged());
            }
            if (this.Taxes != null)
            {
                Taxes.Do(x => x.NotifyAllPropertiesChanged());
            }
            // Unlike the collections, RateUsage is not null-checked here, so this method requires
            // RateUsage to be set.
            this.RateUsage.NotifyAllPropertiesChanged();
            // The base notification for the rate's own properties comes last, after all children
            // have refreshed.
            base.NotifyAllPropertiesChanged();
        }

        /// <summary>
        /// Sets the value indicating whether the data-annotations validation is to be enabled.
        /// </summary>
        public override Boolean IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                // The switch reaches only the items present at this moment. Items added to a
                // collection later keep whatever setting they were created with.
                if (this.RateDetails != null)
                {
                    RateDetails.Do(x => x.IsDataAnnotationValidationEnabled = value);
                }
                if (this.SLIPs != null)
                {
                    SLIPs.Do(x => x.IsDataAnnotationValidationEnabled = value);
                }
                if (this.UsageMeasurementTypes != null)
                {
                    UsageMeasurementTypes.Do(x => x.IsDataAnnotationValidationEnabled = value);
                }
                if (this.RateEstimates != null)
                {
                    RateEstimates.Do(x => x.IsDataAnnotationValidationEnabled = value);
                }
                if (this.Taxes != null)
                {
                    Taxes.Do(x => x.IsDataAnnotationValidationEnabled = value);
                }
                // Like NotifyAllPropertiesChanged, this call needs a non-null RateUsage.
                this.RateUsage.IsDataAnnotationValidationEnabled = value;

                // The getter reads only the base value, so this final assignment is what makes the
                // new setting visible on the rate itself.
                base.IsDataAnnotationValidationEnabled = value;

            }
        }

        /// <summary>
        /// Gets the value indicating whether the view model is in valid state.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // The rate is valid only when its own state, every rate detail, every rate
                // estimate and RateUsage are all valid. A null RateDetails or RateEstimates makes
                // it invalid, while an empty one passes because All is true on no items. SLIPs,
                // UsageMeasurementTypes and Taxes are not checked, and a null RateUsage throws.
                if (base.IsValid && this.RateDetails != null && RateDetails.All(x => x.IsValid)
                    && this.RateEstimates != null && RateEstimates.All(x => x.IsValid) && this.RateUsage.IsValid)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Resets the changes state.
        /// </summary>
        public override void ResetHasChanges()
        {
            // Children are cleared before the base, so once this returns HasChanges sees no
            // changed child and no changed rate.
            if (this.RateDetails != null)
            {
                RateDetails.Do(x => x.ResetHasChanges());
            }
            if (this.SLIPs != null)
            {
                SLIPs.Do(x => x.ResetHasChanges());
            }
            if (this.UsageMeasurementTypes != null)
            {
                UsageMeasurementTypes.Do(x => x.ResetHasChanges());
            }
            if (this.RateEstimates != null)
            {
                RateEstimates.Do(x => x.ResetHasChanges());
            }
            if (this.Taxes != null)
            {
                Taxes.Do(x => x.ResetHasChanges());
            }
            // Unlike NotifyAllPropertiesChanged, this method tolerates a missing RateUsage.
            if (this.RateUsage != null)
            {
                this.RateUsage.ResetHasChanges();
            }
            base.ResetHasChanges();
        }

        /// <summary>
        /// Gets a value indicating whether the view model has changes.
        /// </summary>
        public override bool HasChanges
        {
            get
            {
                // The checks short-circuit in order, and the first changed part found returns
                // true. A change in any child, including a detail pending deletion, marks the
                // whole rate as changed, while null collections are ignored.
                if (base.HasChanges)
                {
                    return true;
                }

                if (this.RateDetails != null && RateDetails.Any(x => x.HasChanges))
                {
                    return true;
                }

                if (this.SLIPs != null && SLIPs.Any(x => x.HasChanges))
                {
                    return true;
                }

                if (this.UsageMeasurementTypes != null && UsageMeasurementTypes.Any(x => x.HasChanges))
                {
                    return true;
                }

                if (this.RateEstimates != null && RateEstimates.Any(x => x.HasChanges))
                {
                    return true;
                }

                if (this.RateUsage != null && RateUsage.HasChanges)
                {
                    return true;
                }

                if (this.Taxes != null && Taxes.Any(x => x.HasChanges))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Used to clone the rate.
        /// </summary>
        public void CloneifyRate()
        {
            // Reset Code, Description and RateID
            this.Code = string.Empty;
            this.Description = string.Empty;
            // An identifier of 0, together with the zeroed child identifiers below, makes the
            // copied graph look unsaved. Code and Description are emptied so the copy gets its own
            // values.
            this.RateID = 0;

            // Reset each RateDetailID + RateDetail.Rate
            if (this.RateDetails != null)
            {
                // Each detail is re-pointed to this instance, so the cloned details belong to the
                // rate being edited rather than to the one they were copied from.
                RateDetails.Do(x => { x.RateDetailID = 0; x.Rate = this; });
            }

            // Reset each RateSLIPID
            if (this.SLIPs != null)
            {
                // Only the identifiers are zeroed for SLIPs, estimates and taxes, and no
                // back-reference is set on them. UsageMeasurementTypes are left as they are.
                SLIPs.Do(x => x.RateSLIPID = 0);
            }

            // Reset each RateEstimateID
            if (this.RateEstimates != null)
            {
                RateEstimates.Do(x => { x.RateEstimateID = 0; });
            }

            // Reset RateTaxID
            if (this.Taxes != null)
            {
                // Each reset runs through the child's own setter, so it reaches that child's
                // change tracking when the identifier was not already 0.
                Taxes.Do(x => x.RateTaxID = 0);
            }

            // Reset RateUsage.RateID + RateUsage.Rate
            if (this.RateUsage != null)
            {
                // RateUsage gets both its RateID cleared and its back-reference set to this clone,
                // as the details do.
                this.RateUsage.RateID = 0;
                this.RateUsage.Rate = this;
            }
        }

        /// <summary>
        /// Swaps the two rate details and sets the HasChanges to true.
        /// </summary>
        /// <param name="oldRateDetail">The old RateDetail.</param>
        /// <param name="newRateDetail">The new RateDetail.</param>
        public void ReplaceRateDetail(RateDetailVM oldRateDetail, RateDetailVM newRateDetail)
        {
            // oldRateDetail must already be in RateDetails. IndexOf finds its first match and
            // returns -1 when there is none, and the assignment on the next line then fails.
            int index = this.RateDetails.IndexOf(oldRateDetail);
            // Replacing in place keeps the detail's position in the collection. The view still
            // orders it by TierNo and hides it if it is pending deletion.
            this.RateDetails[index] = newRateDetail;
            // The swap is marked explicitly, because newRateDetail may itself report no changes,
            // and then HasChanges would not otherwise notice the replacement.
            this.SetHasChanges();
        }

        #endregion
    }
}
