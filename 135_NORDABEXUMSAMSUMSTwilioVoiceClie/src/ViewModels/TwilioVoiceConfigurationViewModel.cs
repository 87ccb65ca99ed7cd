/*
 * Wraps a TwilioVoiceConfiguration model for data binding and supplies a matching collection type.
 * Each property passes straight through to the model. A property notifies only when its value
 * differs, and it names itself with an expression rather than a string. VoiceConfiguration carries
 * the settings as an XML string, which EditTwilioVoiceConfigurationMasterViewModel parses into
 * separate fields.
 */
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.FWK.UI;
using System.Collections.Generic;
using System.Linq;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels
{

    /// <seealso cref="NORDABEX.UMS.Client.ViewModels.ViewModelBase{NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared.TwilioVoiceConfiguration}" />
    public class TwilioVoiceConfigurationViewModel : ViewModelBase<NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared.TwilioVoiceConfiguration>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="TwilioVoiceConfigurationViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public TwilioVoiceConfigurationViewModel(NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared.TwilioVoiceConfiguration model) : base(model)
        {

        }

        #region Properties    
        /// <summary>
        /// Non-nullable. TwilioVoiceConfigurationMasterViewModel uses 0 to mark its placeholder
        /// entry and filters that entry out of FilteredConfigurations.
        /// </summary>
        public long VoiceConfigurationID
        {
            get { return this.Model.VoiceConfigurationID; }
            set
            {
                if (this.Model.VoiceConfigurationID != value)
                {
                    this.Model.VoiceConfigurationID = value;
                    this.OnPropertyChanged(() => this.VoiceConfigurationID);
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
                    this.OnPropertyChanged(() => this.VoiceConfigurationName);
                }
            }
        }

        /// <summary>
        /// Raw settings XML. A null value means no stored settings, and the edit view model then
        /// loads empty fields.
        /// </summary>
        public string VoiceConfiguration
        {
            get { return this.Model.VoiceConfiguration; }
            set
            {
                if (this.Model.VoiceConfiguration != value)
                {
                    this.Model.VoiceConfiguration = value;
                    this.OnPropertyChanged(() => this.VoiceConfiguration);
                }
            }
        }
        #endregion
    }


    /// <summary>
    /// A top-level collection type, unlike the company collection, which is nested inside its view
    /// model class.
    /// </summary>
    public class TwilioVoiceConfigurationViewModelCollection : DeepObservableCollection<TwilioVoiceConfigurationViewModel>
    {
        public TwilioVoiceConfigurationViewModelCollection(IEnumerable<TwilioVoiceConfigurationViewModel> list) : base(list)
        {

        }

        /// <summary>
        /// Wraps each model in a new view model and passes the resulting sequence to the
        /// constructor above.
        /// </summary>
        public TwilioVoiceConfigurationViewModelCollection(IEnumerable<NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared.TwilioVoiceConfiguration> list) : this(list.Select(t => new TwilioVoiceConfigurationViewModel(t)))
        {

        }
    }
}
