/*
 * Holds one provider record for editing in a bound UI and converts it to and from the AmsProvider
 * model. Each setter compares the new value with the stored one and only when they differ raises
 * the changing notification, stores the value, then raises the changed notification. FromModel
 * builds an instance with AutoMapper, which assigns through those setters, and then calls
 * ResetHasChanges; ToModel maps the current values back the other way. Both directions rely on
 * AutoMapper maps between the two types being configured before either is called.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using AutoMapper;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.AMS;
using NORDABEX.UMS.SDK.Common.Utils;

namespace NORDABEX.UMS.Client.ViewModels.AMS
{
    public class AmsProviderViewModel : ViewModelBase
    {
        #region Fields

        private int _amsTypeID;
        private int _messageTypeID;
        private string _applicationName;
        private string _configFilePath;
        private string _serverModuleType;
        private string _clientModuleType;
        private bool _isActive;
        private bool _isManagedExternally;
        private string _providerName;

        #endregion Fields

        #region Properties

        public int AmsTypeID
        {
            get { return _amsTypeID; }
            set
            {
                // String fields compare by value, so assigning an equal string raises nothing, but
                // null and the empty string count as different, so swapping one for the other
                // stores it and raises both notifications. Every setter below follows the same
                // guard.
                if (_amsTypeID != value)
                {
                    OnPropertyChanging(() => AmsTypeID);
                    _amsTypeID = value;
                    OnPropertyChanged(() => AmsTypeID);
                }
            }
        }

        public string ProviderName
        {
            get { return _providerName; }
            set
            {
                if (_providerName != value)
                {
                    OnPropertyChanging(() => ProviderName);
                    _providerName = value;
                    OnPropertyChanged(() => ProviderName);
                }
            }
        }

        public int MessageTypeID
        {
            get { return _messageTypeID; }
            set
            {
                if (_messageTypeID != value)
                {
                    OnPropertyChanging(() => MessageTypeID);
                    _messageTypeID = value;
                    OnPropertyChanged(() => MessageTypeID);
                }
            }
        }

        public string ApplicationName
        {
            get { return _applicationName; }
            set
            {
                if (_applicationName != value)
                {
                    OnPropertyChanging(() => ApplicationName);
                    _applicationName = value;
                    OnPropertyChanged(() => ApplicationName);
                }
            }
        }

        public string ConfigFilePath
        {
            get { return _configFilePath; }
            set
            {
                if (_configFilePath != value)
                {
                    OnPropertyChanging(() => ConfigFilePath);
                    _configFilePath = value;
                    OnPropertyChanged(() => ConfigFilePath);
                }
            }
        }

        public string ServerModuleType
        {
            get { return _serverModuleType; }
            set
            {
                if (_serverModuleType != value)
                {
                    OnPropertyChanging(() => ServerModuleType);
                    _serverModuleType = value;
                    OnPropertyChanged(() => ServerModuleType);
                }
            }
        }

        public string ClientModuleType
        {
            get { return _clientModuleType; }
            set
            {
                if (_clientModuleType != value)
                {
                    OnPropertyChanging(() => ClientModuleType);
                    _clientModuleType = value;
                    OnPropertyChanged(() => ClientModuleType);
                }
            }
        }

        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    OnPropertyChanging(() => IsActive);
                    _isActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        public bool IsManagedExternally
        {
            get { return _isManagedExternally; }
            set
            {
                if (_isManagedExternally != value)
                {
                    OnPropertyChanging(() => IsManagedExternally);
                    _isManagedExternally = value;
                    OnPropertyChanged(() => IsManagedExternally);
                }
            }
        }

        #endregion Properties

        /// <summary>
        /// Creates a new AmsProvider from the current property values through the static AutoMapper
        /// Mapper; this instance is not altered, and unlike FromModel no ResetHasChanges call is
        /// made here.
        /// </summary>
        public AmsProvider ToModel()
        {
            return Mapper.Map<AmsProviderViewModel, AmsProvider>(this);
        }

        public static AmsProviderViewModel FromModel(AmsProvider model)
        {
            // Mapping fills the new instance through the public setters above, so each mapped
            // property raises its notifications while the object is being built.
            var viewModel = Mapper.Map<AmsProvider, AmsProviderViewModel>(model);
            // This has to come after Map, so that it follows every assignment the mapping made;
            // placing it earlier would leave those assignments after it.
            viewModel.ResetHasChanges();
            return viewModel;
        }
    }
}
