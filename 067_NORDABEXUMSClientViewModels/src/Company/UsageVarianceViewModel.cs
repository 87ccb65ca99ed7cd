/*
 * Wraps a usage Variance model for editing high and low variance rules. The constructor wraps each
 * non-null related model in its own view model and copies that child's ID into an ID field kept
 * here, not in the model. Later changes to an ID do not touch the child view model or the model.
 * Setting a factor ID cascades: factor 2 turns ShowHighCompareTo or ShowLowCompareTo false and
 * defaults an unset comparison to 1. A comparison ID of 2 makes a months count available. The
 * indexer adds selection and range checks to the base validation.
 */
using System;
using NORDABEX.UMS.FWK;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.ViewModels.Company
{
    [Serializable]
    public class UsageVarianceViewModel : ViewModelBase<Shared.Models.Companies.Variance>
    {
        /// <summary>
        /// All of the setters below run inside the DeferUpdate scope, which ends when the using
        /// block disposes it.
        /// </summary>
        public UsageVarianceViewModel(Shared.Models.Companies.Variance model) : base(model)
        {
            using (this.DeferUpdate())
            {
                // A null related model leaves both the child view model and its ID at their
                // defaults, null and 0. The validator then reports that field as not selected.
                if (model.Service != null)
                {
                    this.Service = new ServiceViewModel(model.Service);
                    // ServiceID is copied only here; assigning Service later does not update it,
                    // and setting ServiceID does not change Service.
                    this.ServiceID = this.Service.ServiceID;
                }

                if (model.RevenueClass != null)
                {
                    this.RevenueClass = new RevenueClassViewModel(model.RevenueClass);
                    this.RevenueClassID = this.RevenueClass.RevenueClassID;
                }

                if (model.HighVarianceComparison != null)
                {
                    this.HighVarianceComparison = new VarianceComparisonViewModel(model.HighVarianceComparison);
                    this.HighVarianceComparisonID = this.HighVarianceComparison.VarianceComparisonID;
                }

                // Comparisons are assigned before factors on each side, so the model's comparison
                // ID is already in place when the factor ID setter checks it. For example, factor
                // 2 with comparison 2 keeps comparison 2, while factor 2 with no
                // HighVarianceComparison ends with HighVarianceComparisonID set to 1 by the factor
                // setter.
                if (model.HighVarianceFactor != null)
                {
                    this.HighVarianceFactor = new VarianceFactorViewModel(model.HighVarianceFactor);
                    this.HighVarianceFactorID = this.HighVarianceFactor.VarianceFactorID;
                }

                if (model.LowVarianceComparison != null)
                {
                    this.LowVarianceComparison = new VarianceComparisonViewModel(model.LowVarianceComparison);
                    this.LowVarianceComparisonID = this.LowVarianceComparison.VarianceComparisonID;
                }

                if (model.LowVarianceFactor != null)
                {
                    this.LowVarianceFactor = new VarianceFactorViewModel(model.LowVarianceFactor);
                    this.LowVarianceFactorID = this.LowVarianceFactor.VarianceFactorID;
                }
            }
        }

        /// <summary>
        /// Like the other model-backed properties, it raises PropertyChanging before writing and
        /// PropertyChanged after, and raises neither when the value is unchanged.
        /// </summary>
        public int VarianceID
        {
            get { return Model.VarianceID; }
            set
            {
                if (Model.VarianceID != value)
                {
                    OnPropertyChanging("VarianceID");
                    Model.VarianceID = value;
                    OnPropertyChanged("VarianceID");
                }
            }
        }

        /// <summary>
        /// Kept in this view model only. The model's Service is updated through the Service
        /// property, never from this ID.
        /// </summary>
        private int _serviceID = 0;
        public int ServiceID
        {
            get { return _serviceID; }
            set
            {
                if (_serviceID != value)
                {
                    OnPropertyChanging("ServiceID");
                    _serviceID = value;
                    OnPropertyChanged("ServiceID");
                }
            }
        }

        /// <summary>
        /// Null until a non-null model.Service is wrapped in the constructor or the property is
        /// assigned.
        /// </summary>
        ServiceViewModel _service;
        public ServiceViewModel Service
        {
            get { return _service; }
            set
            {
                // Compared by reference, so assigning a different view model over the same data
                // still counts as a change.
                if (!object.ReferenceEquals(_service, value))
                {
                    OnPropertyChanging("Service");
                    this._service = value;
                    // Expects a non-null value, since its Model is read to point the model's
                    // Service at it. The other child setters follow the same pattern.
                    this.Model.Service = _service.Model;
                    OnPropertyChanged("Service", IgnoreHasChanges : false);
                }
            }
        }

        private int _revenueClassID = 0;
        public int RevenueClassID
        {
            get { return _revenueClassID; }
            set
            {
                if (_revenueClassID != value)
                {
                    OnPropertyChanging("RevenueClassID");
                    _revenueClassID = value;
                    OnPropertyChanged("RevenueClassID");
                }
            }
        }

        RevenueClassViewModel _revenueClass;
        public RevenueClassViewModel RevenueClass
        {
            get { return _revenueClass; }
            set
            {
                if (!object.ReferenceEquals(_revenueClass, value))
                {
                    OnPropertyChanging("RevenueClass");
                    this._revenueClass = value;
                    this.Model.RevenueClass = _revenueClass.Model;
                    OnPropertyChanged("RevenueClass", IgnoreHasChanges : false);
                }
            }
        }

        private int _highVarianceFactorID = 0;
        public int HighVarianceFactorID
        {
            get { return _highVarianceFactorID; }
            set
            {
                // Besides its own notifications, this setter updates the compare-to flag and may
                // default the comparison. Example: moving the factor from 1 to 2 while the
                // comparison is 0 raises ShowHighCompareTo and ShowHighNMonths. It then sets the
                // comparison to 1, which raises that ID's own notifications.
                if (_highVarianceFactorID != value)
                {
                    OnPropertyChanging("HighVarianceFactorID");
                    _highVarianceFactorID = value;
                    OnPropertyChanged("HighVarianceFactorID");
                    // ShowHighCompareTo's getter already reflects the new factor, so this assigns
                    // the negation of the new state. Its setter compares that with its stored flag
                    // and notifies only when the flag flips. Example: factor 1 to 3 gives getter
                    // true, assigns false, matches the stored false, and raises nothing. Factor 1
                    // to 2 gives getter false, assigns true, and flips and notifies.
                    this.ShowHighCompareTo = !this.ShowHighCompareTo;
                    // The default comparison of 1 applies only while none is chosen; a comparison
                    // that is already set is kept.
                    if (_highVarianceFactorID == 2 && _highVarianceComparisonID == 0)
                    {
                        this.HighVarianceComparisonID = 1;
                    }
                }
            }
        }

        VarianceFactorViewModel _highVarianceFactor;
        public VarianceFactorViewModel HighVarianceFactor
        {
            get { return _highVarianceFactor; }
            set
            {
                if (!object.ReferenceEquals(_highVarianceFactor, value))
                {
                    OnPropertyChanging("HighVarianceFactor");
                    this._highVarianceFactor = value;
                    this.Model.HighVarianceFactor = _highVarianceFactor.Model;
                    OnPropertyChanged("HighVarianceFactor", IgnoreHasChanges : false);
                }
            }
        }

        private int _lowVarianceFactorID = 0;
        public int LowVarianceFactorID
        {
            get { return _lowVarianceFactorID; }
            set
            {
                // Mirrors HighVarianceFactorID for the low side, using ShowLowCompareTo and
                // LowVarianceComparisonID.
                if (_lowVarianceFactorID != value)
                {
                    OnPropertyChanging("LowVarianceFactorID");
                    _lowVarianceFactorID = value;
                    OnPropertyChanged("LowVarianceFactorID");
                    this.ShowLowCompareTo = !this.ShowLowCompareTo;
                    if (_lowVarianceFactorID == 2 && _lowVarianceComparisonID == 0)
                    {
                        this.LowVarianceComparisonID = 1;
                    }
                }
            }
        }

        VarianceFactorViewModel _lowVarianceFactor;
        public VarianceFactorViewModel LowVarianceFactor
        {
            get { return _lowVarianceFactor; }
            set
            {
                if (!object.ReferenceEquals(_lowVarianceFactor, value))
                {
                    OnPropertyChanging("LowVarianceFactor");
                    this._lowVarianceFactor = value;
                    this.Model.LowVarianceFactor = _lowVarianceFactor.Model;
                    OnPropertyChanged("LowVarianceFactor", IgnoreHasChanges : false);
                }
            }
        }

        private int _highVarianceComparisonID = 0;
        public int HighVarianceComparisonID
        {
            get { return _highVarianceComparisonID; }
            set
            {
                if (_highVarianceComparisonID != value)
                {
                    OnPropertyChanging("HighVarianceComparisonID");
                    _highVarianceComparisonID = value;
                    // IsHighMonthsAvailable is computed from this ID, so its change has to be
                    // raised here for bindings to refresh. Assigning ShowHighNMonths to itself
                    // only raises that property's notifications, because its getter is computed.
                    OnPropertyChanged("HighVarianceComparisonID");
                    OnPropertyChanged("IsHighMonthsAvailable");
                    this.ShowHighNMonths = this.ShowHighNMonths;
                }
            }
        }

        VarianceComparisonViewModel _highVarianceComparison;
        public VarianceComparisonViewModel HighVarianceComparison
        {
            get { return _highVarianceComparison; }
            set
            {
                if (!object.ReferenceEquals(_highVarianceComparison, value))
                {
                    OnPropertyChanging("HighVarianceComparison");
                    this._highVarianceComparison = value;
                    this.Model.HighVarianceComparison = _highVarianceComparison.Model;
                    // These setters pass IgnoreHasChanges true, while Service, RevenueClass and the
                    // factor setters pass false.
                    OnPropertyChanged("HighVarianceComparison", IgnoreHasChanges : true);
                }
            }
        }

        private int _lowVarianceComparisonID = 0;
        public int LowVarianceComparisonID
        {
            get { return _lowVarianceComparisonID; }
            set
            {
                if (_lowVarianceComparisonID != value)
                {
                    OnPropertyChanging("LowVarianceComparisonID");
                    _lowVarianceComparisonID = value;
                    // Same as the high side: it refreshes IsLowMonthsAvailable and re-raises
                    // ShowLowNMonths.
                    OnPropertyChanged("LowVarianceComparisonID");
                    OnPropertyChanged("IsLowMonthsAvailable");
                    this.ShowLowNMonths = this.ShowLowNMonths;
                }
            }
        }

        VarianceComparisonViewModel _lowVarianceComparison;
        public VarianceComparisonViewModel LowVarianceComparison
        {
            get { return _lowVarianceComparison; }
            set
            {
                if (!object.ReferenceEquals(_lowVarianceComparison, value))
                {
                    OnPropertyChanging("LowVarianceComparison");
                    this._lowVarianceComparison = value;
                    this.Model.LowVarianceComparison = _lowVarianceComparison.Model;
                    OnPropertyChanged("LowVarianceComparison", IgnoreHasChanges : true);
                }
            }
        }

        /// <summary>
        /// Forwards to the model. The validator accepts 0 through 999999999999999.99999, and the
        /// same bounds apply to Low and both thresholds.
        /// </summary>
        public decimal High
        {
            get { return Model.High; }
            set
            {
                if (Model.High != value)
                {
                    OnPropertyChanging("High");
                    Model.High = value;
                    OnPropertyChanged("High");
                }
            }
        }

        public decimal Low
        {
            get { return Model.Low; }
            set
            {
                if (Model.Low != value)
                {
                    OnPropertyChanging("Low");
                    Model.Low = value;
                    OnPropertyChanged("Low");
                }
            }
        }

        /// <summary>
        /// A byte, so 0 to 255. It counts as missing at 0, but only while ShowHighNMonths is true.
        /// </summary>
        public byte HighMonths
        {
            get { return Model.HighMonths; }
            set
            {
                if (Model.HighMonths != value)
                {
                    OnPropertyChanging("HighMonths");
                    Model.HighMonths = value;
                    OnPropertyChanged("HighMonths");
                }
            }
        }

        public byte LowMonths
        {
            get { return Model.LowMonths; }
            set
            {
                if (Model.LowMonths != value)
                {
                    OnPropertyChanging("LowMonths");
                    Model.LowMonths = value;
                    OnPropertyChanged("LowMonths");
                }
            }
        }

        public decimal HighThreshold
        {
            get { return Model.HighThreshold; }
            set
            {
                if (Model.HighThreshold != value)
                {
                    OnPropertyChanging("HighThreshold");
                    Model.HighThreshold = value;
                    OnPropertyChanged("HighThreshold");
                }
            }
        }

        public decimal LowThreshold
        {
            get { return Model.LowThreshold; }
            set
            {
                if (Model.LowThreshold != value)
                {
                    OnPropertyChanging("LowThreshold");
                    Model.LowThreshold = value;
                    OnPropertyChanged("LowThreshold");
                }
            }
        }

        public bool IsDefault
        {
            get { return Model.IsDefault; }
            set
            {
                if (Model.IsDefault != value)
                {
                    OnPropertyChanging("IsDefault");
                    Model.IsDefault = value;
                    OnPropertyChanged("IsDefault");
                }
            }
        }

        /// <summary>
        /// This flag and IsLowReadVariance are stored on the model but take no part in validation
        /// or in the visibility flags.
        /// </summary>
        public bool IsHighReadVariance
        {
            get { return Model.IsHighReadVariance; }
            set
            {
                if (Model.IsHighReadVariance!= value)
                {
                    OnPropertyChanging("IsHighReadVariance");
                    Model.IsHighReadVariance = value;
                    OnPropertyChanged("IsHighReadVariance");
                }
            }
        }

        public bool IsLowReadVariance
        {
            get { return Model.IsLowReadVariance; }
            set
            {
                if (Model.IsLowReadVariance!= value)
                {
                    OnPropertyChanging("IsLowReadVariance");
                    Model.IsLowReadVariance = value;
                    OnPropertyChanged("IsLowReadVariance");
                }
            }
        }

        /// <summary>
        /// The getter never returns this field. It records the last flipped state, ending true
        /// after the factor is set to 2 and false after the factor moves away, so notifications
        /// fire only when the computed value changes.
        /// </summary>
        bool _highCompareTo;
        public bool ShowHighCompareTo
        {
            // Computed: false exactly when the factor ID is 2, whatever was last assigned.
            get { return HighVarianceFactorID != 2; }
            set 
            {
                if (_highCompareTo != value)
                {
                    OnPropertyChanging("ShowHighCompareTo");
                    _highCompareTo = value;
                    OnPropertyChanged("ShowHighCompareTo");
                    // Flipping ShowHighNMonths only raises its notifications, because its getter
                    // ignores the stored value. Months depend on this flag.
                    this.ShowHighNMonths = !this.ShowHighNMonths;
                }
            }
        }

        bool _showHighNMonths = false;
        public bool ShowHighNMonths
        {
            // Months apply only when the factor is not 2 and the comparison ID is 2. For example,
            // factor 1 with comparison 2 gives true, factor 2 with comparison 2 gives false, and
            // factor 1 with comparison 1 gives false.
            get { return this.ShowHighCompareTo && this.IsHighMonthsAvailable; }
            set
            { 
                // Raises notifications on every assignment, even of the same value; the ID setters
                // rely on this when they assign the property to itself.
                OnPropertyChanging("ShowHighNMonths");
                _showHighNMonths = value;
                OnPropertyChanged("ShowHighNMonths");
            }
        }

        bool _lowCompareTo;
        public bool ShowLowCompareTo
        {
            get { return LowVarianceFactorID != 2; }
            set 
            {
                if (_lowCompareTo != value)
                {
                    OnPropertyChanging("ShowLowCompareTo");
                    _lowCompareTo = value;
                    OnPropertyChanged("ShowLowCompareTo");
                    this.ShowLowNMonths = !this.ShowLowNMonths; 
                }
            }
        }

        bool _showLowNMonths = false;
        public bool ShowLowNMonths
        {
            // Same rule as ShowHighNMonths, using the low factor and the low comparison.
            get { return this.ShowLowCompareTo && this.IsLowMonthsAvailable; }
            set
            { 
                OnPropertyChanging("ShowLowNMonths");
                _showLowNMonths = value;
                OnPropertyChanged("ShowLowNMonths");
            }
        }

        public bool IsHighMonthsAvailable
        {
            // True only for comparison ID 2. HighVarianceComparisonID's setter raises this
            // property's change because nothing else would.
            get { return this.HighVarianceComparisonID == 2; }
        }

        public bool IsLowMonthsAvailable
        {
            get { return this.LowVarianceComparisonID == 2; }
        }

        public override string this[string columnName]
        {
            // Every error lookup from a binding is routed through ValidateData.
            get { return ValidateData(columnName); }
        }

        string ValidateData(string columnName)
        {
            // When data-annotation validation is switched off, only the base result is returned
            // and none of the checks below run.
            if (!IsDataAnnotationValidationEnabled)
            {
                return base[columnName];
            }

            // Messages are appended after whatever the base indexer reports for the same column,
            // so both kinds of error show together.
            var errors = new System.Text.StringBuilder(base[columnName]);
            // A null or empty column name asks for the whole object, so every check runs. The
            // short-circuit also keeps columnName.Equals from being called on null.
            bool allProperties = string.IsNullOrEmpty(columnName);

            // An ID of 0 or below means nothing is chosen, which is what a missing related model
            // leaves behind. For the whole object, the high and low checks use the same text, so a
            // message can appear twice.
            if (allProperties || columnName.Equals("HighVarianceComparisonID"))
            {
                if (HighVarianceComparisonID <= 0)
                {
                    errors.AppendInNewLine("Please select a comparison method");
                }
            }

            if (allProperties || columnName.Equals("LowVarianceComparisonID"))
            {
                if (LowVarianceComparisonID <= 0)
                {
                    errors.AppendInNewLine("Please select a comparison method");
                }
            }

            if (allProperties || columnName.Equals("HighVarianceFactorID"))
            { 
                if (HighVarianceFactorID <= 0)
                {
                    errors.AppendInNewLine("Please select a variance method");
                }
            }

            if (allProperties || columnName.Equals("LowVarianceFactorID"))
            {
                if (LowVarianceFactorID <= 0)
                {
                    errors.AppendInNewLine("Please select a variance method");
                }
            }

            if (allProperties || columnName.Equals("ServiceID"))
            {
                if (this.ServiceID <= 0)
                {
                    errors.AppendInNewLine("Please select a Service");
                }
            }

            if (allProperties || columnName.Equals("RevenueClassID"))
            { 
                if (this.RevenueClassID <= 0)
                {
                    errors.AppendInNewLine("Please select a revenue class");
                }
            }

            if (allProperties || columnName.Equals("High"))
            {
                // Accepts 0 up to 999999999999999.99999 inclusive; for example, -0.01 fails and 0
                // passes.
                if (this.High < 0 || this.High > 999999999999999.99999M)
                {
                    errors.AppendInNewLine("Please enter a valid high usage");
                }
            }

            if (allProperties || columnName.Equals("Low"))
            {
                if (this.Low < 0 || this.Low > 999999999999999.99999M)
                {
                    errors.AppendInNewLine("Please enter a valid low usage");
                }
            }

            // The local copy shadows the property name. With a factor of 2, or a comparison other
            // than 2, a HighMonths of 0 is accepted.
            bool ShowHighNMonths = this.ShowHighNMonths;
            if (ShowHighNMonths)
            {
                if (allProperties || columnName.Equals("HighMonths"))
                {
                    if (HighMonths <= 0)
                    {
                        errors.AppendInNewLine("Please enter the months to average.");
                    }
                }
            }

            bool ShowLowNMonths = this.ShowLowNMonths;
            // Same rule for the low side: LowMonths is required only when ShowLowNMonths is true.
            if (ShowLowNMonths)
            { 
                if (allProperties || columnName.Equals("LowMonths"))
                {
                    if (LowMonths <= 0) // default is 0
                    {
                        errors.AppendInNewLine("Please enter the months to average.");
                    }
                }
            }

            if (allProperties || columnName.Equals("HighThreshold"))
            {
                if (this.HighThreshold < 0 || this.HighThreshold > 999999999999999.99999M)
                {
                    errors.AppendInNewLine("Please enter a valid high threshold");
                }
            }

            if (allProperties || columnName.Equals("LowThreshold"))
            {
                if (this.LowThreshold < 0 || this.LowThreshold > 999999999999999.99999M)
                {
                    errors.AppendInNewLine("Please enter a valid low threshold");
                }
            }

            // Empty when neither the base validation nor these checks found a problem for the
            // requested column.
            return errors.ToString();
        }
    }

    /// <summary>
    /// Thin wrapper over the description base that adds a notifying ID. The parent copies this ID
    /// into its own comparison ID fields only in its constructor.
    /// </summary>
    [Serializable]
    public class VarianceComparisonViewModel :
        NORDABEX.UMS.Client.ViewModels.Common.DescriptionBaseViewModel
            <
                NORDABEX.UMS.Shared.Models.Companies.VarianceComparison
            >
    {
        public VarianceComparisonViewModel(NORDABEX.UMS.Shared.Models.Companies.VarianceComparison model)
            : base(model)
        { }

        public int VarianceComparisonID
        {
            get { return Model.VarianceComparisonID; }
            set
            {
                if (Model.VarianceComparisonID != value)
                {
                    OnPropertyChanging("VarianceComparisonID");
                    Model.VarianceComparisonID = value;
                    OnPropertyChanged("VarianceComparisonID");
                }
            }
        }
    }

    /// <summary>
    /// Thin wrapper over the description base that adds a notifying ID. The parent copies this ID
    /// into its factor ID fields only in its constructor, and an ID of 2 changes the parent's
    /// visibility flags.
    /// </summary>
    [Serializable]
    public class VarianceFactorViewModel :
        NORDABEX.UMS.Client.ViewModels.Common.DescriptionBaseViewModel
            <
                NORDABEX.UMS.Shared.Models.Companies.VarianceFactor
            >
    {
        public VarianceFactorViewModel(NORDABEX.UMS.Shared.Models.Companies.VarianceFactor model)
            : base(model)
        { }

        public int VarianceFactorID
        {
            get { return Model.VarianceFactorID; }
            set
            {
                if (Model.VarianceFactorID != value)
                {
                    OnPropertyChanging("VarianceFactorID");
                    Model.VarianceFactorID = value;
                    OnPropertyChanged("VarianceFactorID");
                }
            }
        }
    }
}
