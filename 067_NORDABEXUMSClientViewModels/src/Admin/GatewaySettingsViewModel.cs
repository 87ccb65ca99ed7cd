using System;

using AutoMapper;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models.Payments;
using Nordabex.Ums.Security.Cryptography;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Edits gateway settings; the password is kept encrypted in the model and decrypted on each
    /// read.
    /// </summary>
    public class GatewaySettingsViewModel : ViewModelBase<GatewaySettings>
    {
        #region Member Variables

        #region Security member variable

        //===============================================
        // Security member variable
        //===============================================
        // Stores security object used to enrypt and dycrypt 
        // password values.
        //===============================================
        TripleDesCryptography _Security;

        #endregion Security member variable

        #region IsEdited Member Variable

        //===============================================
        // IsEdited Member Variable
        //===============================================
        // Stores whether the view model is dirty.
        //===============================================
        bool _IsEdited;

        #endregion IsEdited Member Variable

        #region Password member variable

        //===============================================
        // Password member variable
        //===============================================
        // Stores password for payment gateway. Used to
        // encrypt value since password stored encrypted in database.
        //===============================================
        string _Password;

        #endregion Password member variable

        #region IsPasswordChanged member variable

        //===============================================
        // IsPasswordChanged member variable
        //===============================================
        // Stores whether the password has changed.
        //===============================================
        bool _IsPasswordChanged = false;

        #endregion IsPasswordChanged member variable

        #region PasswordRequired member variable

        //===============================================
        // PasswordRequired member variable
        //===============================================
        // Stores whether the password field is required.
        //===============================================
        bool _IsPasswordRequired;

        #endregion PasswordRequired member variable

        #region UserNameRequired member variable

        //===============================================
        // UserNameRequired member variable
        //===============================================
        // Stores whether the user name field is required.
        //===============================================
        bool _IsUserNameRequired;

        #endregion UserNameRequired member variable

        #region AccountIDRequired member variable

        //===============================================
        // AccountIDRequired member variable
        //===============================================
        // Stores whether the Account ID field is required.
        //===============================================
        bool _IsAccountIDRequired;

        #endregion AccountIDRequired member variable

        #region CanUnlockPassword member variable

        //===============================================
        // CanUnlockPassword member variable
        //===============================================
        // Stores whether the password field can be unlocked.
        //===============================================
        bool _IsPasswordLocked;

        #endregion CanUnlockPassword member variable

        #region ShowStoreFormID member variable

        //===============================================
        // ShowStoreFormID member variable
        //===============================================
        // Stores whether the Store Form ID field is shown.
        //===============================================
        bool _ShowStoreFormID;

        #endregion ShowStoreFormID member variable

        #region APIAccessKeyRequired member variable

        //===============================================
        // APIAccessKeyRequired member variable
        //===============================================
        // Stores whether the API Access Key (aka Password) field is required.
        //===============================================
        bool _APIAccessKeyRequired;

        #endregion APIAccessKeyRequired member variable

        #region ActiveGateway member variable

        //===============================================
        // ActiveGateway member variable
        //===============================================
        // Stores the selected gateway vendor selection.
        //===============================================
        GatewayVendorViewModel _ActiveGateway;

        #endregion ActiveGateway member variable

        #endregion Member Variables

        #region Properties

        #region Username Property

        /// <summary>
        /// Gets or sets the username of the gateway.
        /// </summary>
        [NordabexRequired(ClientExceptionName.RequiredFieldSettings, new string[] { })]
        public string UserName
        {
            get
            {
                return Model.UserName;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.UserName == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.UserName = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => UserName);
            }
        }

        #endregion Username Property

        #region UserNameRequired Property

        /// <summary>
        /// Gets or sets whether username is required.
        /// </summary>
        public bool IsUserNameRequired
        {
            get { return _IsUserNameRequired; }
            internal set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsUserNameRequired == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsUserNameRequired = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsUserNameRequired);
                // UserName is re-notified so its required check follows the new setting.
                OnPropertyChanged(() => UserName);
            }
        }

        #endregion UserNameRequired Property

        #region Password Property

        /// <summary>
        /// Gets or sets the Passwordused to log in to the gateway.
        /// </summary>
        [NordabexRequired(ClientExceptionName.RequiredFieldSettings, new string[] { })]
        public string Password
        {
            get
            {
                // Every read decrypts the stored bytes, so bindings see plain text while the model
                // holds only ciphertext.
                return _Security.Decrypt(Model.Password);
            }
            set
            {
                //===============================
                // Convert value to encrypted bytes
                //===============================
                byte[] encryptedPassword = null;
                // A null value stores a null password rather than encrypting it.
                if (value != null)
                {
                    encryptedPassword = _Security.Encrypt(value);
                }

                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.Password == encryptedPassword)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.Password = encryptedPassword;
                // The plain text is kept alongside the ciphertext written to the model.
                _Password = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => Password);
            }
        }

        #endregion Password Property

        #region IsPasswordChanged Property

        /// <summary>
        /// Gets whether the password text changed.
        /// </summary>
        public bool IsPasswordChanged
        {
            get
            {
                return _IsPasswordChanged;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsPasswordChanged == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsPasswordChanged = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsPasswordChanged);
                // Password is re-notified so its validation reruns, since the required rule
                // depends on whether it changed.
                OnPropertyChanged(() => Password);
            }
        }

        #endregion IsPasswordChanged Property

        #region APIAccessKey Property

        /// <summary>
        /// Gets or sets the APIAccessKey the used to log in to the gateway. (aka password)
        /// </summary>
        [NordabexIsTrueProperty("APIAccessKeyRequired", ClientExceptionName.RequiredFieldSettings, new string[] { })]
        public string APIAccessKey
        {
            get
            {
                // APIAccessKey shares the model's Password bytes, so setting either one overwrites
                // the other.
                return _Security.Decrypt(Model.Password);
            }
            set
            {
                //===============================
                // Convert value to encrypted bytes
                //===============================
                byte[] encryptedPassword = null;
                if (value != null)
                {
                    encryptedPassword = _Security.Encrypt(value);
                }

                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.Password == encryptedPassword)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.Password = encryptedPassword;
                // Like Password, this setter marks the view model as edited.
                _Password = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => APIAccessKey);
            }
        }

        #endregion APIAccessKey Property

        #region APIAccessKeyRequired Property

        /// <summary>
        /// Gets or sets whether API Access Key is required
        /// </summary>
        public bool APIAccessKeyRequired
        {
            get
            {
                // Reads as a pass/fail check for the attribute on APIAccessKey: true when no key
                // is needed, otherwise true only when a key is present.
                if (!_APIAccessKeyRequired)
                    return true;
                else
                    return !string.IsNullOrEmpty(this.APIAccessKey);
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_APIAccessKeyRequired == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _APIAccessKeyRequired = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => APIAccessKeyRequired);
            }
        }

        #endregion APIAccessKeyRequired Property

        #region PasswordRequired Property

        /// <summary>
        /// Gets or sets whether password is required.
        /// </summary>
        public bool IsPasswordRequired
        {
            get { return _IsPasswordRequired; }
            internal set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsPasswordRequired == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsPasswordRequired = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsPasswordRequired);
                // Re-notifying Password lets the required check be re-evaluated under the new
                // rule.
                OnPropertyChanged(() => Password);
            }
        }

        #endregion PasswordRequired Property

        #region CanUnlockPassword Property

        /// <summary>
        /// Gets or sets whether the password field is enabled.
        /// </summary>
        public bool IsPasswordLocked
        {
            get
            {
                return _IsPasswordLocked;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsPasswordLocked == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsPasswordLocked = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsPasswordLocked);
            }
        }

        #endregion CanUnlockPassword Property

        #region ShowStoreFormID Property

        /// <summary>
        /// Gets or sets whether the Store Form ID field is shown.
        /// </summary>
        public bool ShowStoreFormID
        {
            get
            {
                return _ShowStoreFormID;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_ShowStoreFormID == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _ShowStoreFormID = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => ShowStoreFormID);
            }
        }

        #endregion ShowStoreFormID Property

        #region Address Property

        /// <summary>
        /// Gets or sets the IP Address of the gateway.
        /// </summary>
        [NordabexRequired("address"), NordabexStringValidation(ValidationPatterns.AddressText, ClientExceptionName.InvalidField, new string[] { })]
        public string HostAddress
        {
            get
            {
                return Model.HostAddress;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.HostAddress == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.HostAddress = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => HostAddress);
            }
        }

        #endregion Address Property

        #region Secondary Address Property

        /// <summary>
        /// Gets or sets the IP Address of the gateway.
        /// </summary>
        [NordabexStringValidation(ValidationPatterns.AddressText, ClientExceptionName.InvalidField, new string[] { })]
        public string SecondaryHostAddress
        {
            get
            {
                return Model.SecondaryHostAddress;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.SecondaryHostAddress == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.SecondaryHostAddress = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => SecondaryHostAddress);
            }
        }

        #endregion Secondary Address Property

        #region MerchantID Property

        /// <summary>
        /// Gets or sets the Merchant Id of the gateway.
        /// </summary>
        public string MerchantID
        {
            get
            {
                return Model.MerchantID;
            }
            set
            {
                //===============================
                // Value has not changed just return.
                //===============================
                if (Model.MerchantID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.MerchantID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => MerchantID);
            }
        }

        #endregion MerchantID Property

        #region LocationID Property

        /// <summary>
        /// Gets or sets the LocationID of the gateway.
        /// </summary>
        public string LocationID
        {
            get
            {
                return Model.LocationID;
            }
            set
            {
                //===============================
                // Value has not changed just return.
                //===============================
                if (Model.LocationID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.LocationID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => LocationID);
            }
        }

        #endregion LocationID Property

        #region FormID Property

        /// <summary>
        /// Gets or sets the Form Id of the gateway.
        /// </summary>
        public int FormID
        {
            get
            {
                return Model.FormID;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.FormID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.FormID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => FormID);
            }
        }

        #endregion FormID Property

        #region StoreFormID Property

        /// <summary>
        /// Gets or sets the Store Form Id of the gateway.
        /// </summary>
        public int StoreFormID
        {
            get
            {
                return Model.StoreFormID;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.StoreFormID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.StoreFormID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => StoreFormID);
            }
        }

        #endregion StoreFormID Property

        #region IsEdited Property

        /// <summary>
        /// Determines whether the view model is dirty.
        /// </summary>
        public bool IsEdited
        {
            get { return _IsEdited; }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsEdited == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsEdited = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsEdited);
            }
        }

        #endregion IsEdited Property

        #region ActiveGateway Property

        /// <summary>
        /// Gets or sets the active gateway's vendor.
        /// </summary>
        public GatewayVendorViewModel ActiveGateway
        {
            get
            {
                return _ActiveGateway;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_ActiveGateway == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _ActiveGateway = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => ActiveGateway);
            }
        }

        #endregion ActiveGateway Property

        #region PublicClientKey Property

        /// <summary>
        /// Gets or sets the Public Client key of the gateway (if required)
        /// </summary>
        public string PublicClientKey
        {
            get
            {
                return Model.PublicClientKey;
            }
            set
            {
                string newValue = value;
                //trim off white characters
                if (!string.IsNullOrEmpty(newValue))
                {
                    // Whitespace is trimmed before comparing, so a padded copy of the stored key
                    // causes no change; null or empty input is ignored and leaves the old key in
                    // place.
                    newValue = newValue.Trim();

                    //If the new value is the same as the previous value just return
                    if (Model.PublicClientKey == newValue)
                        return;

                    //Otherwise save the new value
                    Model.PublicClientKey = newValue;
                    IsEdited = true;

                    //Raise property change Notification
                    OnPropertyChanged(() => PublicClientKey);
                }
            }
        }

        #endregion PublicClientKey Property

        #region TestAccountID Property

        /// <summary>
        /// Gets or sets the TestAccountID of the gateway (if required)
        /// </summary>
        public string TestAccountID
        {
            get
            {
                return Model.TestAccountID;
            }
            set
            {
                //===============================
                // Value has not changed just return.
                //===============================
                if (Model.TestAccountID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.TestAccountID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => TestAccountID);
            }
        }

        #endregion TestAccountID Property

        #region AccountID Property

        /// <summary>
        /// Gets or sets the AccountID of the gateway.
        /// </summary>
        [NordabexRequired("accountID")]
        public string AccountID
        {
            get
            {
                return Model.AccountID;
            }
            set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (Model.AccountID == value)
                    return;

                //===============================
                // Store value in model.
                //===============================
                Model.AccountID = value;
                IsEdited = true;

                //===============================
                // Raise property change notification
                //===============================
                OnPropertyChanged(() => AccountID);
            }
        }

        #endregion AccountID Property

        #region IsAccountIDRequired Property

        /// <summary>
        /// Gets or sets whether Account ID is required.
        /// </summary>
        public bool IsAccountIDRequired
        {
            get { return _IsAccountIDRequired; }
            internal set
            {
                //===============================
                // If value has not changed just return.
                //===============================
                if (_IsAccountIDRequired == value)
                    return;

                //===============================
                // Store value.
                //===============================
                _IsAccountIDRequired = value;

                //===============================
                // Raise property change Notification
                //===============================
                OnPropertyChanged(() => IsAccountIDRequired);
                // AccountID is re-notified so its required check follows the new setting.
                OnPropertyChanged(() => AccountID);
            }
        }

        #endregion AccountIDRequired Property

        #endregion Properties

        #region Constructor

        /// <summary>
        /// The required flags come from the caller, normally the selected vendor, and decide which
        /// required attributes are enforced.
        /// </summary>
        internal GatewaySettingsViewModel(GatewaySettings gatewaySettings, bool isPasswordRequired, bool isUserNameRequired, bool isAccountIDRequired)
            : base(gatewaySettings)
        {
            #region ValidateRequiredFields

            //===============================
            // Register for service data annotation
            // property requirements
            //===============================
            DataAnnotationSupport.PropertyError += new PropertyErrorEventHandler(DataAnnotationSupport_PropertyError);

            #endregion ValidateRequiredFields

            //===============================
            // Create Security object
            //===============================
            _Security = new TripleDesCryptography();

            //===============================
            // Set member variables
            //===============================
            _IsPasswordRequired = isPasswordRequired;
            // The backing fields are set directly so no change notifications fire during
            // construction.
            _IsUserNameRequired = isUserNameRequired;
            _IsAccountIDRequired = isAccountIDRequired;
        }

        #endregion Constructor

        #region Private Methods

        #region Validation Methods

        #region RequiredFields Event Handler

        //===============================
        // DataAnnotationSupport_PropertyError
        //===============================
        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            // Cancelling the error suppresses the required check for that field; other properties
            // keep their normal validation.
            switch (e.PropertyName)
            {
                case "Password":
                    // The password is only demanded when the vendor needs one and the user
                    // actually typed a new value, so an unchanged stored password passes.
                    e.Cancel = ((IsPasswordRequired == false) || (IsPasswordChanged == false));
                    break;

                case "UserName":
                    e.Cancel = (IsUserNameRequired == false);
                    break;

                case "AccountID":
                    e.Cancel = (IsAccountIDRequired == false);
                    break;

            }
        }

        #endregion RequiredFields Event Handler

        #endregion Validation Methods

        #endregion Private Methods
    }
}
