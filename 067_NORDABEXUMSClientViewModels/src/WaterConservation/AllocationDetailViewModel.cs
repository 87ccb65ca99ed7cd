/*
 * Binds an AllocationDetail model: a required description that doubles as the display name, a
 * minimum amount, and child data each wrapped in its own view model (rounding direction, rounding
 * increment, calculation type, averaging settings and demographic settings). The constructor first
 * replaces every null child reference on the model with an empty object, and only then creates the
 * child view models over those same instances. The three replaceable children share one setter
 * pattern: skip if unchanged, cache the view model, write its model (or an empty one on null) to
 * the parent model, and notify the property with its derived ID. Changing the calculation type
 * also raises the flags that report which calculation method is active, and marks the change as in
 * progress through IsSettingCalculationType.
 */
using System;
using System.ComponentModel;
using System.Windows;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.WaterConservation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Extensions;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;



namespace NORDABEX.UMS.Client.ViewModels.WaterConservation
{
    /// <summary>
    /// View model for working with an AllocationDetail.
    /// </summary>
    public class AllocationDetailViewModel : ViewModelBase<AllocationDetail>, IDisplayName
    {
        #region Member Data
        private RoundDirectionViewModel _RoundDirection;
        private RoundIncrementViewModel _RoundIncrement;
        private CalculationTypeViewModel _CalculationType;
        private AllocationAverageViewModel _AllocationAverage;
        private AllocationDemographicViewModel _AllocationDemographic;
        
        /// <summary>
        /// Counts calculation-type changes in progress. Any count above zero reads as true, so a
        /// change nested inside another keeps the flag true until the outer one ends.
        /// </summary>
        private Int32 _IsSettingCalculationType;
       

        #endregion Member Data

        #region Properties

        public int AllocationDetailID
        {
            get { return this.Model.AllocationDetailID; }
        }

        public int AllocationTypeID
        {
            // Reads straight through the model. The constructor fills a null AllocationType with
            // an empty object, so this read does not fail right after construction.
            get { return Model.AllocationType.AllocationTypeID; }
        }


        [NordabexRequired("name")]
        [NordabexStringLength(50, FWK.UI.ControlEnumerations.ClientExceptionName.StringLengthDefinedMax, "Name", "50")]
        public string Description
        {
            get { return this.Model.Description; }
            set
            {
                  if (Model.Description == value) { return; }
                    Model.Description = value;
                    OnPropertyChanged(() => Description);
                    // DisplayName returns Description, so bound titles need a notification on the
                    // same change.
                    OnPropertyChanged(() => DisplayName);
                
            }

        }

        [NordabexRangeProperty("RoundDirectionID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "round direction")]
        public RoundDirectionViewModel RoundDirection
        {
            get { return _RoundDirection; }
            set
            {
                if (_RoundDirection == value)
                {
                    return;
                }
                _RoundDirection = value;
                // On null the cached view model becomes null while the model gets an empty
                // RoundDirection. RoundDirectionID then reports 0, which the range attribute above
                // rejects because its lower bound is 1.
                if (value != null)
                { this.Model.RoundDirection = value.Model; }
                else { this.Model.RoundDirection = new RoundDirection(); }
                OnPropertyChanged(() => RoundDirection);
                OnPropertyChanged(() => RoundDirectionID);
            }
        }

        public int RoundDirectionID
        {
            get
            {
                return this.RoundDirection == null ? 0 :
                    this.RoundDirection.RoundDirectionID;
            }
        }

        [NordabexRangeProperty("RoundIncrementID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "round increment")]
        public RoundIncrementViewModel RoundIncrement
        {
            get { return _RoundIncrement; }
            set
            {
                if (_RoundIncrement == value) { return; }
                _RoundIncrement = value;
                if (value != null)
                { this.Model.RoundIncrement = value.Model; }
                else { this.Model.RoundIncrement = new RoundIncrement(); }
                OnPropertyChanged(() => RoundIncrement);
                OnPropertyChanged(() => RoundIncrementID);
            }
        }

        public int RoundIncrementID
        {
            get
            {
                return this.RoundIncrement == null ? 0 :
                    this.RoundIncrement.RoundIncrementID;
            }
        }

        [NordabexRangeProperty("CalculationTypeID", 1, int.MaxValue, FWK.UI.ControlEnumerations.ClientExceptionName.NotNullValue, "allocation method")]
        public CalculationTypeViewModel CalculationType
        {
            get { return _CalculationType; }
            set
            {
                if (_CalculationType == value) { return; }

                // The flag is raised before any model write or notification and lowered in
                // finally. Listeners therefore see it true for the whole change, and an exception
                // thrown by a handler cannot leave it on.
                IsSettingCalculationType = true;
                try
                {
                    _CalculationType = value;
                    if (value != null)
                    { this.Model.CalculationType = value.Model; }
                    else { this.Model.CalculationType = new CalculationType(); }
                    OnPropertyChanged(() => CalculationType);
                    OnPropertyChanged(() => CalculationTypeID);
                    // The enum and both Is...CalculationType flags are all computed from
                    // CalculationType, so each one is notified here.
                    OnPropertyChanged(() => CalculationTypeEnum);
                    OnPropertyChanged(() => IsAverageUsageCalculationType);
                    OnPropertyChanged(() => IsFormulaCalculationType);
                }
                finally
                {
                    IsSettingCalculationType = false;
                }
            }
        }



        public int CalculationTypeID
        {
            get
            {
                return this.CalculationType == null ? 0 :
                    this.CalculationType.CalculationTypeID;
            }
        }

        public CalculationTypeEnum CalculationTypeEnum
        {
            get
            {
                // Without a calculation type this returns the enum's default value instead of
                // throwing, and the two flags below compare against that value.
                return this.CalculationType == null ? default(CalculationTypeEnum) :
                    this.CalculationType.CalculationTypeEnum;
            }
        }

        public Boolean IsAverageUsageCalculationType
        {
            get { return this.CalculationTypeEnum == CalculationTypeEnum.AverageUsage; }
        }

        public Boolean IsFormulaCalculationType
        {
            get { return this.CalculationTypeEnum == CalculationTypeEnum.Formula; }
        }

        /// <summary>
        /// This and AllocationDemographic have no setter. Each is created once in the constructor
        /// over the model's own child, so edits made through them go to the objects the model
        /// already holds.
        /// </summary>
        public AllocationAverageViewModel AllocationAverage
        {
            get { return _AllocationAverage; }
        }

        public AllocationDemographicViewModel AllocationDemographic
        {
            get { return _AllocationDemographic; }  
        }

        public Decimal MinimumAmt
        {
            get { return this.Model.MinimumAmt; }
            set
            {
                if (Model.MinimumAmt == value) { return; }
                Model.MinimumAmt = value;
                OnPropertyChanged(() => MinimumAmt);
            }
        }

        public Boolean IsSettingCalculationType
        {
            get { return _IsSettingCalculationType > 0; }
            private set
            {
                // Interlocked keeps the count exact when changes overlap. In a nested change the
                // count goes from 0 to 1 to 2 on entry and back to 1 and then 0 on exit, so the
                // getter stays true until the outer setter's finally runs.
                if (value) { System.Threading.Interlocked.Increment(ref _IsSettingCalculationType); }
                else { System.Threading.Interlocked.Decrement(ref _IsSettingCalculationType); }
                // A notification is raised on every increment and decrement, including ones that
                // leave the value true, such as 2 dropping to 1.
                OnPropertyChanged(() => IsSettingCalculationType);
            }
        }


        #endregion Properties

        #region Constructor
        
        public AllocationDetailViewModel(AllocationDetail allocationDetail) :
            base(allocationDetail)
        {
            // Null children are replaced before any view model is built, because each child view
            // model below must wrap the exact instance the model holds.
            if (this.Model.AllocationType == null)
                this.Model.AllocationType = new ConservationAllocationType();
            if (this.Model.RoundDirection == null)
                this.Model.RoundDirection = new RoundDirection();
            if (this.Model.RoundIncrement == null)
                this.Model.RoundIncrement = new RoundIncrement();
            if (this.Model.CalculationType == null)
                this.Model.CalculationType = new CalculationType();
            if (this.Model.AllocationAverage == null)
                this.Model.AllocationAverage = new AllocationAverage();
            if (this.Model.AllocationDemographic == null)
                this.Model.AllocationDemographic = new AllocationDemographic();
            _RoundDirection = new RoundDirectionViewModel(this.Model.RoundDirection);
            _RoundIncrement = new RoundIncrementViewModel(this.Model.RoundIncrement);
            _CalculationType = new CalculationTypeViewModel(this.Model.CalculationType);
            _AllocationAverage = new AllocationAverageViewModel(this.Model.AllocationAverage);
            _AllocationDemographic = new AllocationDemographicViewModel(this.Model.AllocationDemographic);

        }

        #endregion Constructor

        #region IFormImplementable Methods

        public string DisplayName
        {
            get { return this.Description; }
        }
        #endregion IFormImplementable Methods
    }
}
