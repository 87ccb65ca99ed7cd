/*
 * Edits a rate's tier multiplier by reading and writing the wrapped RateTierMultiplier directly.
 * The multiplier basis and the usage-source service are each wrapped in a child view model that is
 * created on first read from the model's current value. Their setters write the child's model back
 * and notify the properties derived from them. The two flags show whether a multiplier applies and
 * whether a source service is needed. The string indexer returns validation messages for one
 * column, or for all columns when the name is null or empty, and only checks fields those flags
 * make relevant.
 */
using System;
using System.Text;
using NORDABEX.UMS.Client.ViewModels.Services;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.ViewModels.Rates
{
    [TrackPropertyChanges(AllProperties = true)]
    [Serializable]
    public class RateTierMultiplierViewModel : ViewModelBase<RateTierMultiplier>
    {
        TierMultiplierBasedOnViewModel _tierMultiplierType;
        ServiceViewModel _usageFromService;

        /// <summary>
        /// The model is handed to the base class and reached through Model, so every scalar
        /// property reads and writes it directly.
        /// </summary>
        public RateTierMultiplierViewModel(RateTierMultiplier model)
            : base(model)
        { }

        #region Properties

        public int RateID
        {
            get { return Model.RateID; }
            set
            {
                if (Model.RateID != value)
                {
                    // The model is updated first, so handlers of the changed notification read the
                    // new RateID.
                    Model.RateID = value;
                    OnPropertyChanged(() => RateID);
                }
            }
        }

        public TierMultiplierBasedOnViewModel TierMultiplierType
        {
            get 
            {
                // Created lazily from the model, so the getter does not return null and
                // TierMultiplierTypeID can dereference it.
                if (_tierMultiplierType == null)
                {
                    _tierMultiplierType = new TierMultiplierBasedOnViewModel(Model.TierMultiplierType);
                }
                return _tierMultiplierType;
            }
            set
            {
                if (_tierMultiplierType != value)
                {
                    //Check for the duplicate record
                    if (value != null && _tierMultiplierType != null && value.TierMultiplierTypeID == _tierMultiplierType.TierMultiplierTypeID)
                    {
                        // This is duplicate tier multipler type record, Nothing to do.
                        return;
                    }

                    _tierMultiplierType = value;
                    // This reads through the getter, not value. If value is null, the getter
                    // rebuilds a wrapper from the model's existing type, so the model keeps its
                    // current value.
                    Model.TierMultiplierType = TierMultiplierType.Model;
                    OnPropertyChanged(() => TierMultiplierType);
                    // These three are computed from TierMultiplierType, so bindings must be told
                    // they may have changed too.
                    OnPropertyChanged(() => IsTierMultiplierAvailable);
                    OnPropertyChanged(() => TierMultiplierTypeID);
                    OnPropertyChanged(() => IsUsageFromServiceRequired);
                }
            }
        }

        /// <summary>
        /// Read-only and derived from the lazily built wrapper, so its change notice comes from the
        /// TierMultiplierType setter.
        /// </summary>
        public int TierMultiplierTypeID
        {
            get { return TierMultiplierType.TierMultiplierTypeID; }
        }
        
        public ServiceViewModel UsageFromService
        {
            get 
            {
                // Built from the model's service on first read, so UsageFromServiceID can read
                // ServiceID directly.
                if (_usageFromService == null)
                {
                    _usageFromService = new ServiceViewModel(Model.UsageFromService);
                }
                return _usageFromService;
            }
            set
            {
                if (_usageFromService != value)
                {
                    //Check for the duplicate record
                    if (value != null && _usageFromService != null && value.ServiceID == _usageFromService.ServiceID)
                    {
                        // This is duplicate service record, Nothing to do.
                        return;
                    }

                    _usageFromService = value;
                    // The service's model is read back through the getter, so a null value leaves
                    // the model's current service in place.
                    Model.UsageFromService = UsageFromService.Model;
                    OnPropertyChanged(() => UsageFromService);
                    // Neither flag depends on the service, so only the ID derived from it is
                    // notified.
                    OnPropertyChanged(() => UsageFromServiceID);
                }
            }
        }

        public int UsageFromServiceID
        {
            get { return UsageFromService.ServiceID; }
        }

        public decimal Percentage
        {
            get { return Model.Percentage; }
            set
            {
                if (Model.Percentage != value)
                {
                    Model.Percentage = value;
                    OnPropertyChanged(() => Percentage);
                }
            }
        }

        public bool IsTierMultiplierAvailable
        {
            get 
            {
                // Any basis other than None means a multiplier applies. Percentage is validated
                // only in that case.
                return TierMultiplierType.Model != Shared.Models.Rates.TierMultiplierType.None;
            }
        }

        public bool IsUsageFromServiceRequired
        {
            get
            {
                // True only when a multiplier applies and its basis is UsageFromService. In that
                // case a source service must be chosen.
                return IsTierMultiplierAvailable && 
                    TierMultiplierType.Model == Shared.Models.Rates.TierMultiplierType.UsageFromService;
            }
        }

        #endregion        
        
        #region Error handling

        /// <summary>
        /// Used for per-column validation. An empty result means no error for that column.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        /// <summary>
        /// Validates the data in the client
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>validation results</returns>
        private string ValidateData(string columnName)
        {
            // Returns null rather than an empty string while data-annotation validation is
            // switched off.
            if (!IsDataAnnotationValidationEnabled)
                return null;

            // A null or empty column name means every rule below is checked at once.
            bool validateAllProperties = string.IsNullOrEmpty(columnName);

            // The base class's messages come first, then the rules specific to this view model.
            string errorMessage = base[columnName];

            StringBuilder errorBuilder = new StringBuilder();

            if (string.IsNullOrEmpty(errorMessage) == false)
            {
                errorBuilder.AppendInNewLine(errorMessage);
            }

            if (validateAllProperties || columnName.Equals("TierMultiplierTypeID"))
            {
                // An ID of zero or less is treated as no basis chosen.
                if (TierMultiplierTypeID <= 0)
                {                    
                    errorBuilder.AppendInNewLine("Please choose a tier multiplier based on option.");
                }
            }

            // The service rule is skipped entirely unless the basis is UsageFromService.
            if (IsUsageFromServiceRequired)
            {
                if (validateAllProperties || columnName.Equals("UsageFromServiceID"))
                {
                    if (UsageFromServiceID <= 0)
                    {
                        errorBuilder.AppendInNewLine("Please choose a service to get the multiplier usage.");
                    }
                }
            }


            if (IsTierMultiplierAvailable)
            {
                if (validateAllProperties || columnName.Equals("Percentage"))
                {
                    // Percentage should be > 0% & <= 100%
                    if (Percentage <= 0 || Percentage > 100)
                    {
                        errorBuilder.AppendInNewLine("Percentage should be between 0 and 100.");
                    }
                }
            }

            // Gives an empty string when no rule added a message.
            return errorBuilder.ToString();
        }

        #endregion
    }
}
