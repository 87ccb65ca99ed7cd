/*
 * Backs the configuration list screen. It holds the voice configurations and the
 * company-to-configuration assignments, along with the current selection in each list. The
 * constructor inserts a placeholder configuration with ID 0, sorts the list, and selects the first
 * entry of each list. FilteredConfigurations hides that placeholder again. Change state is judged
 * from the company assignments alone, and error state from those assignments plus the object's own
 * errors.
 */
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Shared.Models;
using System.Linq;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels
{
    public class TwilioVoiceConfigurationMasterViewModel : ViewModelBase
    {
        private TwilioVoiceConfigurationViewModelCollection _configurations;
        private TwilioVoiceConfigurationViewModel _selectedConfiguration;
        private CompanyTwilioVoiceConfigurationViewModel.CompanyTwilioVoiceConfigurationViewModelCollection _companyConfigurations;
        private CompanyTwilioVoiceConfigurationViewModel _selectedCompanyConfiguration;

        public TwilioVoiceConfigurationViewModelCollection Configurations
        {
            get { return this._configurations; }
            set
            {
                if ((_configurations != value))
                {
                    _configurations = value;
                    OnPropertyChanged(() => this.Configurations);
                    // Assigning a new collection also notifies FilteredConfigurations, because
                    // that list is derived from this one.
                    OnPropertyChanged(() => this.FilteredConfigurations);

                }
            }
        }

        public TwilioVoiceConfigurationViewModelCollection FilteredConfigurations
        {
            // Builds a new collection on every read from the items whose ID is not 0, so the
            // placeholder added by the constructor never appears here. Bound views pick up a fresh
            // instance only when notified, which the Configurations setter does.
            get { return new TwilioVoiceConfigurationViewModelCollection(this.Configurations.Where(o => o.VoiceConfigurationID != 0)); }
        }

        public TwilioVoiceConfigurationViewModel SelectedConfiguration
        {
            get { return this._selectedConfiguration; }
            set
            {
                // Selection changes raise no notification, so the view is not told when code sets
                // this property.
                if ((_selectedConfiguration != value))
                {
                    _selectedConfiguration = value;
                }
            }
        }
        public CompanyTwilioVoiceConfigurationViewModel.CompanyTwilioVoiceConfigurationViewModelCollection CompanyConfigurations
        {
            get { return this._companyConfigurations; }
            set
            {
                if ((_companyConfigurations != value))
                {
                    _companyConfigurations = value;
                    OnPropertyChanged(() => this.CompanyConfigurations);
                }
            }
        }

        public CompanyTwilioVoiceConfigurationViewModel SelectedCompanyConfiguration
        {
            get { return this._selectedCompanyConfiguration; }
            set
            {
                if ((_selectedCompanyConfiguration != value))
                {
                    _selectedCompanyConfiguration = value;
                }
            }
        }
        public TwilioVoiceConfigurationMasterViewModel(TwilioVoiceConfigurationViewModelCollection configurations, CompanyTwilioVoiceConfigurationViewModel.CompanyTwilioVoiceConfigurationViewModelCollection companyConfigurations)
        {
            // Adds a placeholder with ID 0 and null name and XML to the caller's own collection,
            // before that collection is copied.
            configurations.Add(new TwilioVoiceConfigurationViewModel(new TwilioVoiceConfiguration { VoiceConfigurationID = 0, VoiceConfigurationName = null, VoiceConfiguration = null }));

            // Sorting ascending by ID places the placeholder before any configuration with a
            // higher ID. For example, IDs 5 and 2 become the order 0, 2, 5, and the placeholder
            // becomes the initial selection.
            this._configurations = new TwilioVoiceConfigurationViewModelCollection(configurations.OrderBy(o => o.VoiceConfigurationID));
            this._selectedConfiguration = this._configurations.FirstOrDefault();

            this._companyConfigurations = companyConfigurations;
            // The selection is null when there are no company assignments.
            this._selectedCompanyConfiguration = this._companyConfigurations.FirstOrDefault();
        }

        /// <summary>
        /// Wraps the raw model collections in view model collections and defers to the constructor
        /// above.
        /// </summary>
        public TwilioVoiceConfigurationMasterViewModel(ModelCollection<TwilioVoiceConfiguration> configurations, ModelCollection<CompanyTwilioVoiceConfiguration> companyConfigurations) : this(new TwilioVoiceConfigurationViewModelCollection(configurations), new CompanyTwilioVoiceConfigurationViewModel.CompanyTwilioVoiceConfigurationViewModelCollection(companyConfigurations))
        {
        }


        /// <summary>
        /// Gets a value indicating whether this instance has changes.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has changes; otherwise, <c>false</c>.
        /// </value>
        public override bool HasChanges
        {
            get
            {
                // Only the company assignments are checked here. Edits to the configuration list
                // itself are not counted.
                var currentHasCHanges = this.CompanyConfigurations.Any(c => c.HasChanges);
                return currentHasCHanges;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has errors.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has errors; otherwise, <c>false</c>.
        /// </value>
        public override bool HasErrors
        {
            get
            {
                // The object's own validation errors are checked first, then the errors of each
                // company assignment.
                var thisHasError = base.HasErrors;
                if (thisHasError)
                    return true;
                var currentHasCompanyTwilioProviderConfigurationsErrors = this.CompanyConfigurations.Any(c => c.HasErrors);
                return currentHasCompanyTwilioProviderConfigurationsErrors;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [data annotation validation is enabled].
        /// </summary>
        /// <value>
        /// <c>true</c> if [data annotation validation is enabled]; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                // Both accessors only forward to the base, so this property behaves exactly as it
                // does in ViewModelBase.
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                base.IsDataAnnotationValidationEnabled = value;
            }
        }
    }
}
