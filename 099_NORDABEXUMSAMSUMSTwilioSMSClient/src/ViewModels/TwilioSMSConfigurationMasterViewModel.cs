/*
 * Backs the configuration window, which lists the SMS configurations and the company assignments
 * that point at them. The constructor adds a placeholder configuration with ID 0 and sorts by ID.
 * It then selects the first entry of each list. Change tracking and the validation switch reach
 * into the company assignments only. Error checking covers this object's own validation and the
 * company assignments.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using System.Linq;
using static NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels.CompanyTwilioSMSConfigurationViewModel;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels
{
    public class TwilioSMSConfigurationMasterViewModel : ViewModelBase
    {
        private TwilioSMSConfigurationViewModelCollection _configurations;
        private TwilioSMSConfigurationViewModel _selectedConfiguration;

        public TwilioSMSConfigurationViewModelCollection Configurations
        {
            get => _configurations;
            set
            {
                if (_configurations != value)
                {
                    _configurations = value;
                    OnPropertyChanged(() => Configurations);
                    // The filtered list is derived from Configurations, so its binding is told to
                    // refresh as well.
                    OnPropertyChanged(() => FilteredConfigurations);
                }
            }
        }
        /// <summary>
        /// Builds a new collection on every read and leaves out the ID 0 placeholder. For example,
        /// IDs 0, 3 and 7 give 3 and 7.
        /// </summary>
        public TwilioSMSConfigurationViewModelCollection FilteredConfigurations => new TwilioSMSConfigurationViewModelCollection(Configurations.Where(o => o.SMSConfigurationID != 0));


        public TwilioSMSConfigurationViewModel SelectedConfiguration
        {
            get => _selectedConfiguration;
            set
            {
                // No change notification is raised, so bindings are not told when the selection is
                // set in code.
                if (_selectedConfiguration != value)
                {
                    _selectedConfiguration = value;
                }
            }
        }

        private CompanyTwilioSMSConfigurationViewModelCollection _companyConfigurations;
        private CompanyTwilioSMSConfigurationViewModel _selectedCompanyConfiguration;

        public CompanyTwilioSMSConfigurationViewModelCollection CompanyConfigurations
        {
            get => _companyConfigurations;
            set
            {
                if (_companyConfigurations != value)
                {
                    _companyConfigurations = value;
                    OnPropertyChanged(() => CompanyConfigurations);
                }
            }
        }
        public CompanyTwilioSMSConfigurationViewModel SelectedCompanyConfiguration
        {
            get => _selectedCompanyConfiguration;
            set
            {
                if (_selectedCompanyConfiguration != value)
                {
                    _selectedCompanyConfiguration = value;
                }
            }
        }

        public TwilioSMSConfigurationMasterViewModel(
            TwilioSMSConfigurationViewModelCollection configurations,
            CompanyTwilioSMSConfigurationViewModelCollection companyConfigurations)
        {
            // This adds the placeholder to the caller's own collection, before the sorted copy is
            // made below.
            configurations.Add(new TwilioSMSConfigurationViewModel(
                                   new TwilioSMSConfiguration
                                   {
                                       SMSConfigurationID = 0,
                                       SMSConfigurationName = null,
                                       SMSConfiguration = null
                                   }));
            // With non-negative IDs the placeholder sorts first, so it becomes the initial
            // selection.
            _configurations = new TwilioSMSConfigurationViewModelCollection(configurations.OrderBy(o => o.SMSConfigurationID));
            _selectedConfiguration = _configurations.FirstOrDefault();

            _companyConfigurations = companyConfigurations;
            // This is null when there are no company assignments; a null companyConfigurations
            // throws here.
            _selectedCompanyConfiguration = _companyConfigurations.FirstOrDefault();
        }

        /// <summary>
        /// Wraps plain models from the service and hands them to the main constructor.
        /// </summary>
        public TwilioSMSConfigurationMasterViewModel(
            ModelCollection<TwilioSMSConfiguration> configurations,
            ModelCollection<CompanyTwilioSMSConfiguration> companyConfigurations)
            : this(new TwilioSMSConfigurationViewModelCollection(configurations), new CompanyTwilioSMSConfigurationViewModelCollection(companyConfigurations)) { }
        /// <summary>
        /// Edits to the configurations themselves do not count; only company assignments report
        /// changes.
        /// </summary>
        public override bool HasChanges => CompanyConfigurations.Any(c => c.HasChanges);
        public override bool HasErrors
        {
            get
            {
                if (base.HasErrors) return true;
                return CompanyConfigurations.Any(c => c.HasErrors);
            }
        }
        public override bool IsDataAnnotationValidationEnabled
        {
            get => base.IsDataAnnotationValidationEnabled;
            set
            {
                // Pushes the flag to every company assignment present now; items added later are
                // not updated by this setter.
                base.IsDataAnnotationValidationEnabled = value;
                CompanyConfigurations.Do(c => c.IsDataAnnotationValidationEnabled = value);
            }
        }
    }
}
