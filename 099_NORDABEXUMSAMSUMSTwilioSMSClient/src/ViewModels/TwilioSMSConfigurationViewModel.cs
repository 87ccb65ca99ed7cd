/*
 * Wraps an SMS configuration model so it can be bound. The model holds its settings as XML text.
 * Properties pass through to the model and notify only on real changes. A companion collection
 * type builds wrappers from plain models.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels
{
    public class TwilioSMSConfigurationViewModel : ViewModelBase<TwilioSMSConfiguration>
    {
        public TwilioSMSConfigurationViewModel(TwilioSMSConfiguration model) : base(model) { }

        /// <summary>
        /// Non-nullable, unlike the company link's ID. The value 0 marks the placeholder that the
        /// master view model adds and then filters out.
        /// </summary>
        public long SMSConfigurationID
        {
            get => Model.SMSConfigurationID;
            set
            {
                if (Model.SMSConfigurationID != value)
                {
                    Model.SMSConfigurationID = value;
                    OnPropertyChanged(() => SMSConfigurationID);
                }
            }
        }

        public string SMSConfigurationName
        {
            get => Model.SMSConfigurationName;
            set
            {
                if (Model.SMSConfigurationName != value)
                {
                    Model.SMSConfigurationName = value;
                    OnPropertyChanged(() => SMSConfigurationName);
                }
            }
        }

        /// <summary>
        /// Raw XML text, from which the edit view model parses the EndpointUrl, APIKey and
        /// ClientTimeout elements.
        /// </summary>
        public string SMSConfiguration
        {
            get => Model.SMSConfiguration;
            set
            {
                if (Model.SMSConfiguration != value)
                {
                    Model.SMSConfiguration = value;
                    OnPropertyChanged(() => SMSConfiguration);
                }
            }
        }
    }
    public class TwilioSMSConfigurationViewModelCollection : DeepObservableCollection<TwilioSMSConfigurationViewModel>
    {
        public TwilioSMSConfigurationViewModelCollection(
            IEnumerable<TwilioSMSConfigurationViewModel> list
        ) : base(list) { }

        /// <summary>
        /// Creates one new wrapper per model, keeping the input order.
        /// </summary>
        public TwilioSMSConfigurationViewModelCollection(
            IEnumerable<TwilioSMSConfiguration> list) : this(list.Select(t => new TwilioSMSConfigurationViewModel(t))) { }

    }
}
