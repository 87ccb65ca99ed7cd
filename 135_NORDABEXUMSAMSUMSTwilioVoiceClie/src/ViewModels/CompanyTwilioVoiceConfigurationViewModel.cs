/*
 * Wraps a CompanyTwilioVoiceConfiguration model for data binding. Each property reads and writes
 * straight through to the wrapped model. A property raises a change notification only when the new
 * value differs, so setting the same value twice notifies once. The nested collection turns a
 * sequence of models or view models into a DeepObservableCollection.
 * TwilioVoiceConfigurationMasterViewModel holds one of these as its company list and checks each
 * item's HasChanges and HasErrors.
 */
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels
{

    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.ViewModelBase{NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared.CompanyTwilioVoiceConfiguration}" />
    public class CompanyTwilioVoiceConfigurationViewModel : ViewModelBase<CompanyTwilioVoiceConfiguration>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="CompanyTwilioVoiceConfigurationViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public CompanyTwilioVoiceConfigurationViewModel(CompanyTwilioVoiceConfiguration model) : base(model)
        {

        }

        #region Properties    
        /// <summary>
        /// Nullable ID. The setter compares long? values with !=, so going from null to null counts
        /// as unchanged and raises nothing.
        /// </summary>
        public long? CompanyVoiceConfigurationID
        {
            get { return this.Model.CompanyVoiceConfigurationID; }
            set
            {
                if (this.Model.CompanyVoiceConfigurationID != value)
                {
                    this.Model.CompanyVoiceConfigurationID = value;
                    // The notification passes the name as a string, unlike the expression form
                    // used in the other view models. Renaming the property without changing this
                    // string stops bound views from refreshing.
                    this.OnPropertyChanged("CompanyVoiceConfigurationID");
                }
            }
        }



        public long? VoiceConfigurationID
        {
            get { return this.Model.VoiceConfigurationID; }
            set
            {
                if (this.Model.VoiceConfigurationID != value)
                {
                    this.Model.VoiceConfigurationID = value;
                    this.OnPropertyChanged("VoiceConfigurationID");
                }
            }
        }

        public string VoiceConfigurationName
        {
            get { return this.Model.VoiceConfigurationName; }
            set
            {
                if (this.Model.VoiceConfigurationName != value)
                {
                    this.Model.VoiceConfigurationName = value;
                    this.OnPropertyChanged("VoiceConfigurationName");
                }
            }
        }



        /// <summary>
        /// CompanyID is a non-nullable int, unlike the two long? IDs above, so it can never be
        /// cleared to null.
        /// </summary>
        public int CompanyID
        {
            get { return this.Model.CompanyID; }
            set
            {
                if (this.Model.CompanyID != value)
                {
                    this.Model.CompanyID = value;
                    this.OnPropertyChanged("CompanyID");
                }
            }
        }

        public string Company
        {
            get { return this.Model.Company; }
            set
            {
                if (this.Model.Company != value)
                {
                    this.Model.Company = value;
                    // The string passed here must match the property name exactly, as with the
                    // other notifications in this class.
                    this.OnPropertyChanged("Company");
                }
            }
        }

        #endregion

        #region Collection 
        /// <seealso cref="NORDABEX.UMS.Client.ViewModels.Collections.DeepObservableCollection{NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels.CompanyTwilioVoiceConfigurationViewModel}" />
        public class CompanyTwilioVoiceConfigurationViewModelCollection : DeepObservableCollection<CompanyTwilioVoiceConfigurationViewModel>
        {
            public CompanyTwilioVoiceConfigurationViewModelCollection(IEnumerable<CompanyTwilioVoiceConfigurationViewModel> list) : base(list)
            {

            }

            /// <summary>
            /// Wraps each model in a new view model before passing the sequence to the constructor
            /// above. Callers that hold only models can use this form, as the master view model's
            /// second constructor does.
            /// </summary>
            public CompanyTwilioVoiceConfigurationViewModelCollection(IEnumerable<CompanyTwilioVoiceConfiguration> list) : this(list.Select(t => new CompanyTwilioVoiceConfigurationViewModel(t)))
            {

            }
        }
        #endregion
    }
}
