/*
 * Backs the add/edit form for one SMS configuration. In edit mode the constructor reads the
 * endpoint URL, API key and timeout from the configuration's XML text. With no configuration it
 * starts blank in add mode. Each property raises a change notification only on a real change. The
 * validation attributes require all four fields, cap the name at 25 characters, and require a
 * timeout of at least 10,000 through a computed flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Linq;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using System.Linq;

namespace NORDABEX.UMS.AMS.UMSTwilio.SMS.Client.ViewModels
{
    public class EditTwilioSMSConfigurationMasterViewModel : ViewModelBase
    {
        private string _smsConfigurationName;
        private string _endpointUrl;
        private string _apiKey;
        private int _clientTimeout;
        private bool _isAddMode;


        /// <summary>
        /// The setter itself accepts any length; the 25-character limit comes only from the
        /// attribute.
        /// </summary>
        [NordabexRequired("SMS Configuration Name")]
        [NordabexStringLength(25, ClientExceptionName.BoundColumnIsLimitedTo25CharactersPleaseUseAnother, "SMS Configuration Name", "25")]
        public string SMSConfigurationName
        {
            get { return _smsConfigurationName; }
            set
            {
                if (_smsConfigurationName != value)
                {
                    _smsConfigurationName = value;
                    OnPropertyChanged(() => SMSConfigurationName);
                }
            }
        }

        [NordabexRequired("Endpoint Url")]
        public string EndpointUrl
        {
            get { return _endpointUrl; }
            set
            {
                if (_endpointUrl != value)
                {
                    _endpointUrl = value;
                    OnPropertyChanged(() => EndpointUrl);
                }
            }
        }
        [NordabexRequired("API Key")]
        public string APIKey
        {
            get { return _apiKey; }
            set
            {
                if (_apiKey != value)
                {
                    _apiKey = value;
                    OnPropertyChanged(() => APIKey);
                }
            }
        }

        [NordabexRequired("Client Timeout")]
        [NordabexIsTrueProperty("ClientTimeoutMinimumRequirement", ClientExceptionName.PropertyXMustBeAtLeastNMil, "Client Timeout", "10,000")]
        public int ClientTimeout
        {
            get { return _clientTimeout; }
            set
            {
                if (_clientTimeout != value)
                {
                    _clientTimeout = value;
                    OnPropertyChanged(() => ClientTimeout);
                }
            }
        }

        public bool IsAddMode
        {
            get { return _isAddMode; }
            set
            {
                if (_isAddMode != value)
                {
                    _isAddMode = value;
                    OnPropertyChanged(() => IsAddMode);
                }
            }
        }
        /// <summary>
        /// The IsTrue attribute on ClientTimeout names this property by string, so renaming it
        /// breaks that rule. For example, 9999 fails and 10000 passes.
        /// </summary>
        public bool ClientTimeoutMinimumRequirement => ClientTimeout >= 10000;

        public EditTwilioSMSConfigurationMasterViewModel(TwilioSMSConfigurationViewModel config)
        {
            if (config != null)
            {
                // Fields are assigned directly instead of through the properties, so construction
                // raises no change notifications.
                _isAddMode = false;
                _smsConfigurationName = config.SMSConfigurationName;
                if (config.SMSConfiguration != null)
                {
                    // Descendants matches elements at any depth by a name with no namespace, and
                    // the first match wins.
                    XDocument doc = XDocument.Parse(config.SMSConfiguration);
                    _endpointUrl = doc.Descendants("EndpointUrl").FirstOrDefault().Value;
                    _apiKey = doc.Descendants("APIKey").FirstOrDefault().Value;
                    // A missing ClientTimeout element, or a non-numeric value such as "abc",
                    // yields 0, which then fails the 10,000 minimum.
                    _clientTimeout = doc.Descendants("ClientTimeout").FirstOrDefault() == null ? 0 : (Int32.TryParse((doc.Descendants("ClientTimeout").FirstOrDefault().Value), out Int32 t) ? t : 0);
                }
                else
                {
                    // A configuration with no XML text still opens in edit mode, with empty fields
                    // and a zero timeout.
                    _endpointUrl = "";
                    _apiKey = "";
                    _clientTimeout = 0;
                }
            }
            else
            {
                //Add mode
                _isAddMode = true;
                _smsConfigurationName = "";
                _endpointUrl = "";
                _apiKey = "";
                _clientTimeout = 0;
            }
        }
    }
}
