/*
 * Holds the editable fields of one Twilio voice configuration for the add/edit form, unpacking
 * them from the XML string stored on a TwilioVoiceConfigurationViewModel. The constructor handles
 * three cases. With no configuration it enters add mode with empty fields. With a configuration
 * but no XML it stays in edit mode, also with empty fields. With a configuration and XML it stays
 * in edit mode and reads each field from a named element. The constructor assigns the backing
 * fields directly, so no change notifications fire while loading. Later edits go through the
 * setters, which notify only on a real change, and the validation attributes state which fields
 * are required and how they are checked.
 */
using NORDABEX.UMS.AMS.UMSTwilio.Voice.Shared;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
using NORDABEX.UMS.AMS.UMSTwilio.Shared;

namespace NORDABEX.UMS.AMS.UMSTwilio.Voice.Client.ViewModels
{
    public class EditTwilioVoiceConfigurationMasterViewModel : ViewModelBase
    {
        private string _VoiceConfigurationName;
        private string _endpointUrl;
        private string _fromNumber;
        private string _accountSID;
        private string _subAccountSID;
        private string _authToken;
        private bool _isAddMode;
        /// <summary>
        /// The machine detection values below are loaded only by the constructor. Their properties
        /// have private setters that raise no notification.
        /// </summary>
        private string _machineDetection;
        private int? _machineDetectionTimeout;
        private int? _machineDetectionSpeechThreshold;
        private int? _machineDetectionSpeechEndThreshold;
        private int? _machineDetectionSilenceTimeout;

        /// <summary>
        /// The voice configuration name.
        /// </summary>
        [NordabexRequired("Voice Configuration Name")]
        [NordabexStringLength(25, ControlEnumerations.ClientExceptionName.FIELD_MAX_LENGTH_EXCEEDED, "Voice Configuration Name", "25")]
        public string VoiceConfigurationName
        {
            get { return _VoiceConfigurationName; }
            set
            {
                // Plain string inequality, so a change that only alters letter case still counts
                // as a change and notifies.
                if (_VoiceConfigurationName != value)
                {
                    _VoiceConfigurationName = value;
                    OnPropertyChanged(() => this.VoiceConfigurationName);
                }
            }
        }

        /// <summary>
        /// The endpoint url.
        /// </summary>
        [NordabexRequired("Endpoint Url")]
        public string EndpointUrl
        {
            get { return _endpointUrl; }
            set
            {
                if (_endpointUrl != value)
                {
                    _endpointUrl = value;
                    OnPropertyChanged(() => this.EndpointUrl);
                }
            }
        }

        /// <summary>
        /// From Number is required and must also match the TelePhone validation pattern.
        /// </summary>
        [NordabexRequired("From Number")]
        [NordabexStringValidation(ControlEnumerations.ValidationPatterns.TelePhone, ControlEnumerations.ClientExceptionName.INVALID_PHONE_NUMBER)]
        public string FromNumber
        {
            get { return _fromNumber; }
            set
            {
                if (_fromNumber != value)
                {
                    _fromNumber = value;
                    OnPropertyChanged(() => this.FromNumber);
                }
            }
        }

        /// <summary>Gets or sets the Account SID.
        /// This property is maintained against XML</summary>
        [NordabexRequired("Account SID")]
        public string AccountSID
        {
            get { return _accountSID; }
            set
            {
                if (_accountSID != value)
                {
                    _accountSID = value;
                    OnPropertyChanged(() => this.AccountSID);
                }
            }
        }

        /// <summary>Gets or sets the Sub Account SID.
        /// This property is maintained against XML</summary>
        public string SubAccountSID
        {
            // SubAccountSID carries no required attribute, so it may stay empty. Loading turns a
            // missing element into an empty string.
            get { return _subAccountSID; }
            set
            {
                if (_subAccountSID != value)
                {
                    _subAccountSID = value;
                    OnPropertyChanged(() => this.SubAccountSID);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Auth Token.
        /// This property is maintained against XML
        /// </summary>
        [NordabexRequired("AuthToken")]
        public string AuthToken
        {
            get { return this._authToken; }
            set
            {
                if (this._authToken != value)
                {
                    this._authToken = value;
                    this.OnPropertyChanged(() => this.AuthToken);
                }
            }
        }

        /// <summary>Gets or sets a value indicating whetehr this us a new config being created</summary>
        public bool IsAddMode
        {
            // True only when the constructor received no configuration at all.
            get { return _isAddMode; }
            set
            {
                if (_isAddMode != value)
                {
                    _isAddMode = value;
                    OnPropertyChanged(() => this.IsAddMode);
                }
            }
        }

        public string MachineDetection
        {
            get { return _machineDetection; }
            private set { _machineDetection = value; }
        }
        public int? MachineDetectionTimeout
        {
            get { return _machineDetectionTimeout; }
            private set { _machineDetectionTimeout = value; }
        }
        public int? MachineDetectionSpeechThreshold
        {
            get { return _machineDetectionSpeechThreshold; }
            private set { _machineDetectionSpeechThreshold = value; }
        }
        public int? MachineDetectionSpeechEndThreshold
        {
            get { return _machineDetectionSpeechEndThreshold; }
            private set { _machineDetectionSpeechEndThreshold = value; }
        }
        public int? MachineDetectionSilenceTimeout
        {
            get { return _machineDetectionSilenceTimeout; }
            private set { _machineDetectionSilenceTimeout = value; }
        }

        public EditTwilioVoiceConfigurationMasterViewModel(TwilioVoiceConfigurationViewModel config)
        {
            if (config != null)
            {
                _isAddMode = false;
                _VoiceConfigurationName = config.VoiceConfigurationName;

                // When the configuration has no XML, edit mode is kept but the fields start from
                // the same empty values as add mode. The four numeric detection settings stay null
                // in this case.
                if (config.VoiceConfiguration != null)
                {
                    // XDocument.Parse throws on malformed text. Descendants searches the whole
                    // tree, so a matching element nested at any depth is found, and when there are
                    // several the first one wins.
                    var doc = XDocument.Parse(config.VoiceConfiguration);
                    // Endpoint Url is read from the MessageUrl element. This line and the
                    // AccountSid, FromNumber and AuthToken reads call .Value on FirstOrDefault
                    // without a null check, so the stored XML is expected to contain each of these
                    // elements.
                    _endpointUrl = doc.Descendants("MessageUrl").FirstOrDefault().Value;
                    _accountSID = doc.Descendants("AccountSid").FirstOrDefault().Value;
                    // Sub account is optional, so a missing element yields an empty string.
                    _subAccountSID = doc.Descendants("SubAccountSid")?.FirstOrDefault()?.Value ?? "";
                    _fromNumber = doc.Descendants("FromNumber").FirstOrDefault().Value;
                    this._authToken = doc.Descendants("AuthToken").FirstOrDefault().Value;
                    // An existing MachineDetection element gives its text. XElement.Value returns
                    // an empty string rather than null when the element has no content, so only a
                    // missing element falls back to TwilioUtils.MachineDetectionDefault.
                    _machineDetection = doc.Descendants("MachineDetection").FirstOrDefault()?.Value != null ? (doc.Descendants("MachineDetection").FirstOrDefault()?.Value ?? TwilioUtils.MachineDetectionDefault) : TwilioUtils.MachineDetectionDefault;
                    // Each numeric setting has three outcomes, traced here for
                    // MachineDetectionTimeout. The element
                    // <MachineDetectionTimeout>30</MachineDetectionTimeout> gives 30. An element
                    // whose text int.TryParse rejects, such as abc or an empty string, gives
                    // TwilioUtils.MachineDetectionTimeoutDefault. An absent element gives null.
                    // The next three blocks follow the same rule, each with its own default.
                    if (doc.Descendants("MachineDetectionTimeout").FirstOrDefault() != null)
                    {
                        var machineDetectionTimeout = int.TryParse(doc.Descendants("MachineDetectionTimeout").FirstOrDefault().Value, out var returnedValue) ? returnedValue : TwilioUtils.MachineDetectionTimeoutDefault;
                        _machineDetectionTimeout = machineDetectionTimeout;
                    }
                    else
                    {
                        _machineDetectionTimeout = null;
                    }
                    if (doc.Descendants("MachineDetectionSpeechThreshold").FirstOrDefault() != null)
                    {
                        var machineDetectionSpeechThreshold = int.TryParse(doc.Descendants("MachineDetectionSpeechThreshold").FirstOrDefault().Value, out var returnedValue) ? returnedValue : TwilioUtils.MachineDetectionSpeechThresholdDefault;
                        _machineDetectionSpeechThreshold = machineDetectionSpeechThreshold;
                    }

                    else
                    {
                        _machineDetectionSpeechThreshold = null;
                    }
                    if (doc.Descendants("MachineDetectionSpeechEndThreshold").FirstOrDefault() != null)
                    {
                        var machineDetectionSpeechEndThreshold = int.TryParse(doc.Descendants("MachineDetectionSpeechEndThreshold").FirstOrDefault().Value, out var returnedValue) ? returnedValue : TwilioUtils.MachineDetectionSpeechEndThresholdDefault;
                        _machineDetectionSpeechEndThreshold = machineDetectionSpeechEndThreshold;
                    }
                    else
                    {
                        _machineDetectionSpeechEndThreshold = null;
                    }
                    if (doc.Descendants("MachineDetectionSilenceTimeout").FirstOrDefault() != null)
                    {
                        _machineDetectionSilenceTimeout = int.TryParse(doc.Descendants("MachineDetectionSilenceTimeout").FirstOrDefault().Value, out var returnedValue) ? returnedValue : TwilioUtils.MachineDetectionSilenceTimeoutDefault;
                    }
                    else
                    {
                        _machineDetectionSilenceTimeout = null;
                    }
                }
                else
                {
                    // Without XML, the strings are emptied and MachineDetection gets the literal
                    // DetectMessageEnd. This branch does not read
                    // TwilioUtils.MachineDetectionDefault.
                    _endpointUrl = "";
                    _accountSID = "";
                    _subAccountSID = "";
                    _fromNumber = "";
                    this._authToken = "";
                    _machineDetection = "DetectMessageEnd";
                }
            }
            else
            {
                // Add mode. Every string field starts empty rather than null, matching edit mode
                // without XML, and the four numeric detection settings remain null.
                _isAddMode = true;
                _VoiceConfigurationName = "";
                _endpointUrl = "";
                _accountSID = "";
                _subAccountSID = "";
                _fromNumber = "";
                this._authToken = "";
                _machineDetection = "DetectMessageEnd";
            }
        }
    }
}
