/*
 * Wraps a company-to-configuration link model so it can be bound. Each property reads and writes
 * the model directly and raises a change notification only when the value actually differs. A
 * nested collection type builds these wrappers from plain models, so a list loaded from the
 * service can be bound directly.
 */
using NORDABEX.UMS.AMS.UMSTwilio.SMS.Shared;
using NORDABEX.UMS.Client.ViewModels;
using System.Collections.Generic;
using System.Linq;
using NORDABEX.UMS.Client.ViewModels.Collections;


namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels
{
    public class CompanyTwilioSMSConfigurationViewModel : ViewModelBase<CompanyTwilioSMSConfiguration>
    {
        public CompanyTwilioSMSConfigurationViewModel(CompanyTwilioSMSConfiguration model) : base(model) { }

        /// <summary>
        /// Nullable: setting null when the model already holds null raises no notification, because
        /// the lifted != operator treats two nulls as equal.
        /// </summary>
        public long? CompanySMSConfigurationID
        {
            get => Model.CompanySMSConfigurationID;
            set
            {
                if (Model.CompanySMSConfigurationID != value)
                {
                    Model.CompanySMSConfigurationID = value;
                    OnPropertyChanged(() => CompanySMSConfigurationID);
                }
            }
        }

        public long? SMSConfigurationID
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
        /// <summary>
        /// String != compares by value, so assigning an equal but distinct string instance raises
        /// no notification.
        /// </summary>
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
        public int CompanyID
        {
            get => Model.CompanyID;
            set
            {
                if (Model.CompanyID != value)
                {
                    Model.CompanyID = value;
                    OnPropertyChanged(() => CompanyID);
                }
            }
        }

        public string Company
        {
            get => Model.Company;
            set
            {
                if (Model.Company != value)
                {
                    Model.Company = value;
                    OnPropertyChanged(() => Company);
                }
            }
        }

        /// <summary>
        /// Nested inside the view model class, so other code names it through this type or, as the
        /// master view model does, through a using static import.
        /// </summary>
        public class CompanyTwilioSMSConfigurationViewModelCollection : DeepObservableCollection<CompanyTwilioSMSConfigurationViewModel>
        {
            public CompanyTwilioSMSConfigurationViewModelCollection(
                IEnumerable<CompanyTwilioSMSConfigurationViewModel> list
            ) : base(list) { }

            /// <summary>
            /// Creates one new wrapper per model, keeping the input order; a null list throws from
            /// Select.
            /// </summary>
            public CompanyTwilioSMSConfigurationViewModelCollection(
                IEnumerable<CompanyTwilioSMSConfiguration> list) : this(list.Select(t => new CompanyTwilioSMSConfigurationViewModel(t))) { }

        }
    }
}
