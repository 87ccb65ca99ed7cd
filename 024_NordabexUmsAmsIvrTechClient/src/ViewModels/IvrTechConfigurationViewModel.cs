/*
 * Wraps one IvrTechConfiguration model for binding and validates it through the string indexer,
 * and a collection class wraps a list of such models. Most properties write straight through to
 * the model and raise a change notification only when the value differs. The API token is handled
 * differently: it is kept in a private field, is not written to the model here, and is shown
 * masked until edited, with HasApiTokenChanged marking that the field holds a newly entered value.
 * Validation runs only when annotation validation is on and the configuration is marked defined,
 * which starts true when the model already has an endpoint.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using Nordabex.Ums.Ams.IvrTech.Shared;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Text;

namespace Nordabex.Ums.Ams.IvrTech.Client.ViewModels
{
    [Serializable]
    public class IvrTechConfigurationViewModel : ViewModelBase<IvrTechConfiguration>
    {
        /// <summary>
        /// Holds only a newly entered token; it starts null, and the model's stored token is never
        /// copied into it.
        /// </summary>
        private string _apiToken;
        /// <summary>
        /// Set by the first edit and never cleared in this class, so it marks _apiToken as the
        /// value the user entered.
        /// </summary>
        public bool HasApiTokenChanged { get; private set; }
        private bool _isDefined;

        public IvrTechConfigurationViewModel(IvrTechConfiguration model) : base(model)
        {
            // A null or empty endpoint gives false and any other string gives true; IsDefined can
            // be changed later through its setter.
            _isDefined = (string.IsNullOrEmpty(Model.EndpointUri) ? false : true);
        }

        public int CompanyID
        {
            get
            {
                return Model.CompanyID;
            }
            set
            {
                if (Model.CompanyID != value)
                {
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public string CompanyName
        {
            get
            {
                return Model.CompanyName;
            }
            set
            {
                if (Model.CompanyName != value)
                {
                    Model.CompanyName = value;
                    OnPropertyChanged(() => CompanyName);
                }
            }
        }

        public string EndpointUri
        {
            get
            {
                return Model.EndpointUri;
            }
            set
            {
                // The comparison uses the untrimmed value, so setting "abc " over a stored "abc"
                // stores "abc" again and still raises a notification.
                if (Model.EndpointUri != value)
                {
                    Model.EndpointUri = value?.Trim();
                    OnPropertyChanged(() => EndpointUri);
                }
            }
        }

        public string ApiToken
        {
            // When the model has no token, the field is returned unmasked, so a new configuration
            // shows null rather than asterisks; with a stored token and no edit the getter returns
            // the mask, and after setting "abc" it returns "abc".
            get
            {
                // Always return a dummy value till actual password is changed.
                return HasApiTokenChanged || Model.ApiToken == null ? _apiToken : "********";
            }
            set
            {
                // Compares against the field rather than the masked text, so the first edit from
                // null to any value sets the flag. The notification is raised before the flag
                // flips, so a handler that reads ApiToken during it can still get the mask.
                if (_apiToken != value)
                {
                    _apiToken = value;
                    OnPropertyChanged(() => ApiToken);
                    HasApiTokenChanged = true;
                }
            }
        }

        public int? ActAsUser
        {
            get
            {
                return Model.ActAsUser;
            }
            set
            {
                if (Model.ActAsUser != value)
                {
                    Model.ActAsUser = value;
                    OnPropertyChanged(() => ActAsUser);
                }
            }
        }

        public DateTime? StartTime
        {
            get
            {
                return Model.StartTime;
            }
            set
            {
                if (Model.StartTime != value)
                {
                    Model.StartTime = value;
                    OnPropertyChanged(() => StartTime);
                }
            }
        }

        public DateTime? EndTime
        {
            get
            {
                return Model.EndTime;
            }
            set
            {
                if (Model.EndTime != value)
                {
                    Model.EndTime = value;
                    OnPropertyChanged(() => EndTime);
                }
            }
        }

        public int? MaxRetries
        {
            get
            {
                return Model.MaxRetries;
            }
            set
            {
                if (Model.MaxRetries != value)
                {
                    Model.MaxRetries = value;
                    OnPropertyChanged(() => MaxRetries);
                }
            }
        }

        public TimeSpan? RetryDuration
        {
            get
            {
                return Model.RetryDuration;
            }
            set
            {
                // Compares through the getter, which reads the model, so this behaves the same as
                // comparing Model.RetryDuration.
                if (RetryDuration != value)
                {
                    Model.RetryDuration = value;
                    OnPropertyChanged(() => RetryDuration);
                }
            }
        }

        public bool? UseAlternateID
        {
            get
            {
                // A null model value is shown as false, so this getter never returns null.
                return !Model.UseAlternateID.HasValue ? false : Model.UseAlternateID;
            }
            set
            {
                // Because the getter maps null to false, setting false while the model holds null
                // counts as unchanged and leaves the model null.
                if (UseAlternateID != value)
                {
                    Model.UseAlternateID = value;
                    OnPropertyChanged(() => UseAlternateID);
                }
            }
        }

        public bool IsDefined
        {
            get
            {
                return _isDefined;
            }
            set
            {
                if (_isDefined != value)
                {
                    _isDefined = value;
                    OnPropertyChanged(() => IsDefined);
                }
            }
        }

        /// <summary>
        /// Returns the error text for one bound property; a null or empty name requests the full
        /// check.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // Returns null, meaning no error, when validation is off or the configuration is not
            // defined, so an unconfigured company shows no errors.
            if (!IsDataAnnotationValidationEnabled || !IsDefined)
            {
                return null;
            }
            bool isFullValidation = string.IsNullOrEmpty(columnName);

            // Base annotation errors come first in the combined message.
            string customErrs = base[columnName];
            // For CompanyName the whole configuration is checked, and any error anywhere replaces
            // CompanyName's own text with a general message. The inner call passes null, so it
            // does not re-enter this branch, and the recursion is one level deep.
            if (!isFullValidation && columnName.Equals("CompanyName")) // Prompt for correct catch.
            {
                if (!string.IsNullOrEmpty(ValidateData(null)))
                {
                    return "There are some errors in the configuration. Please correct the indicated errors.";
                }
            }
            // Each failing check appends its message on a new line; with no failures the result is
            // an empty string, not null.
            StringBuilder errorstring = new StringBuilder();
            if (!string.IsNullOrEmpty(customErrs))
            {
                errorstring.AppendInNewLine(customErrs);
            }
            if (isFullValidation || columnName.Equals("EndpointUri"))
            {
                if (string.IsNullOrEmpty(EndpointUri))
                {
                    errorstring.AppendInNewLine($"Please specify the service endpoint.");
                }
            }
            if (isFullValidation || columnName.Equals("ApiToken"))
            {
                // Uses the getter, so a stored token that was never edited passes because of its
                // mask text; only a configuration with no stored token and no entry, or a token
                // edited to empty, fails here.
                if (string.IsNullOrEmpty(ApiToken))
                {
                    errorstring.AppendInNewLine($"Please specify the Api token.");
                }
            }
            if (isFullValidation || columnName.Equals("ActAsUser"))
            {
                if (!ActAsUser.HasValue)
                {
                    errorstring.AppendInNewLine($"Please select the user to impersonate as.");
                }
            }
            // StartTime carries the ordering rule: when both times are set, a start equal to or
            // after the end fails, for example 10:00 to 10:00 or 11:00 to 10:00. The EndTime check
            // below tests only that a value is present.
            if (isFullValidation || columnName.Equals("StartTime"))
            {
                if (!StartTime.HasValue)
                {
                    errorstring.AppendInNewLine($"Please specify the broadcast start time.");
                }
                else if (StartTime.HasValue && EndTime.HasValue && StartTime.Value >= EndTime.Value)
                {
                    errorstring.AppendInNewLine($"Start time should be less than the end time.");

                }
            }
            if (isFullValidation || columnName.Equals("EndTime"))
            {
                if (!EndTime.HasValue)
                {
                    errorstring.AppendInNewLine($"Plesae specify the broadcast endtime.");
                }
            }
            if (isFullValidation || columnName.Equals("MaxRetries"))
            {
                if (!MaxRetries.HasValue)
                {
                    errorstring.AppendInNewLine($"Please specify the maximum retry attempts.");
                }
            }
            if (isFullValidation || columnName.Equals("RetryDuration"))
            {
                if (!RetryDuration.HasValue)
                {
                    errorstring.AppendInNewLine($"Please specify the minimum time to wait between retries.");
                }
            }
            return errorstring.ToString();
        }
    }

    [Serializable]
    public class IvrTechConfigurationViewModelCollection : NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection<IvrTechConfigurationViewModel>
    {
        public IvrTechConfigurationViewModelCollection(System.Collections.Generic.IEnumerable<IvrTechConfigurationViewModel> list) : base(list) { }
        /// <summary>
        /// Wraps each model in a new IvrTechConfigurationViewModel and passes the sequence to the
        /// first constructor; a null list throws from Select.
        /// </summary>
        public IvrTechConfigurationViewModelCollection(System.Collections.Generic.IEnumerable<IvrTechConfiguration> list) : this(list.Select(p => new IvrTechConfigurationViewModel(p))) { }
    }
}
