using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Interfaces;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System.ComponentModel.DataAnnotations;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// A view model for adding and editing relay server client credentials.
    /// </summary>
    public class RelayClientCredentialsViewModel : ViewModelBase<RelayClientCredentials>, IDisplayName
    {
        #region Private Fields

        /// <summary>
        /// The passwords and e-mail address are kept only on this view model and are never written
        /// to the model here.
        /// </summary>
        private string _Password;
        private string _NewPassword;
        private string _EmailAddress;
        private CredentialsEditType _CredentialsEditType;

        #endregion

        #region Public Properties

        /// <summary>
        /// The id for the credentials.
        /// </summary>
        public int RelayClientCredentialsID
        {
            get { return Model.RelayClientCredentialsID; }
        }

        /// <summary>
        /// If true, these are new credentials.
        /// </summary>
        public bool IsNew
        {
            // An ID of 0 marks credentials that have not been saved yet.
            get { return RelayClientCredentialsID == 0; }
        }

        /// <summary>
        /// The user name for these credentials.
        /// </summary>
        [NordabexRequired("user name")]
        public string UserName
        {
            get { return Model.UserName; }
            set
            {
                if (Model.UserName != value)
                {
                    Model.UserName = value;
                    OnPropertyChanged(() => UserName);
                    // DisplayName is derived from UserName, so it must be notified as well.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// The password for these credentials.
        /// </summary>
        [NordabexRequired("password")]
        [NordabexStringLength(8, 16, ControlEnumerations.ClientExceptionName.StringLimitsNotValid, "password", "8", "16")]
        public string Password
        {
            get { return _Password; }
            set
            {
                if (_Password != value)
                {
                    _Password = value;
                    OnPropertyChanged(() => Password);
                }
            }
        }

        /// <summary>
        /// A potential new password for these credentials.
        /// </summary>
        [NordabexRequired("new password")]
        [NordabexStringLength(8, 16, ControlEnumerations.ClientExceptionName.StringLimitsNotValid, "new password", "8", "16")]
        public string NewPassword
        {
            get { return _NewPassword; }
            set
            {
                if (_NewPassword != value)
                {
                    _NewPassword = value;
                    OnPropertyChanged(() => NewPassword);
                }
            }
        }

        /// <summary>
        /// The email address to be associated with the credentials.
        /// </summary>
        [NordabexRequired("email address")]
        [NordabexStringValidation(ControlEnumerations.ValidationPatterns.Email, ControlEnumerations.ClientExceptionName.DataInputNotValid)]
        public string EmailAddress
        {
            get { return _EmailAddress; }
            set
            {
                if (_EmailAddress != value)
                {
                    _EmailAddress = value;
                    OnPropertyChanged(() => EmailAddress);
                }
            }
        }

        /// <summary>
        /// The type of edit being performed on the credentials.
        /// </summary>
        public CredentialsEditType CredentialsEditType
        {
            get { return _CredentialsEditType; }
            set
            {
                if (_CredentialsEditType == value)
                    return;

                _CredentialsEditType = value;
                OnPropertyChanged(() => CredentialsEditType);
                // Whether NewPassword and EmailAddress are validated depends on the edit type, so
                // they are notified again here to refresh their error state.
                OnPropertyChanged(() => NewPassword);
                OnPropertyChanged(() => EmailAddress);
            }
        }
        #endregion

        #region Constructor

        public RelayClientCredentialsViewModel(RelayClientCredentials RelayClientCredentials)
            : base(RelayClientCredentials)
        {
            // Validation errors are filtered by edit type through this handler, not by removing
            // the attributes.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
        }

        /// <summary>
        /// Event handler for data annotation validation of errors.
        /// </summary>
        /// <remarks>
        /// This is a replacement for the validate editable object which won't work with data 
        /// annotations since we no longer have field names for properties. The problem with
        /// using this method is that it will not be called until someone actually attempts to
        /// retrieve the properties.
        /// </remarks>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A PropertyErrorEventArgs that contains the event data.</param>
        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // Setting Cancel suppresses the error for that property. Properties not listed here
            // always report their errors.
            switch (e.PropertyName)
            {
                case "NewPassword":
                    switch (CredentialsEditType)
                    {
                        // For New and Existing the NewPassword errors are cancelled. Only
                        // other edit types validate it.
                        case Admin.CredentialsEditType.Existing:
                        case Admin.CredentialsEditType.New:
                            e.Cancel = true;
                            break;
                    }
                    break;

                case "EmailAddress":
                    // For existing credentials EmailAddress is not validated.
                    if (CredentialsEditType == Admin.CredentialsEditType.Existing)
                        e.Cancel = true;
                    break;

            }
        }
        #endregion

        #region IDisplayName

        /// <summary>
        /// The display name of this object.
        /// </summary>
        public string DisplayName
        {
            get { return UserName; }
        }
        #endregion
    }
}
