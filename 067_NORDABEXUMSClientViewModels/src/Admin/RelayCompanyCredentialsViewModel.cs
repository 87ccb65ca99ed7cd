/*
 * Edits relay server company credentials: only the user name is written through to the wrapped
 * model, while the password, new password and email address live only in this view model's fields.
 * The user name as loaded is kept aside for comparison after edits. The edit type decides which
 * data annotation errors count, through the handler the constructor subscribes, and changing it
 * re-notifies the two properties whose validity depends on it.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using System.ComponentModel.DataAnnotations;
using ControlEnumerations = NORDABEX.UMS.FWK.UI.ControlEnumerations;

namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    public class RelayCompanyCredentialsViewModel : ViewModelBase<RelayCompanyCredentials>
    {
        #region Private Fields

        private string _Password;
        private string _NewPassword;
        private string _EmailAddress;
        /// <summary>
        /// Holds the user name as loaded, because the UserName setter overwrites Model.UserName and
        /// the loaded value would otherwise be lost.
        /// </summary>
        private string _OriginalUserName;
        private CredentialsEditType _CredentialsEditType;

        #endregion

        #region Public Properties

        public int RelayCompanyCredentialsID
        {
            get { return Model.RelayCompanyCredentialsID; }
        }

        public bool IsNew
        {
            get { return RelayCompanyCredentialsID == 0; }
        }

        [NordabexRequired("user name")]
        public string UserName
        {
            get { return Model.UserName; }
            set
            {
                // Writes and notifies only on a real change, so rebinding the same text raises no
                // event.
                if (Model.UserName != value)
                {
                    Model.UserName = value;
                    OnPropertyChanged(() => UserName);
                }
            }
        }

        /// <summary>
        /// Read-only and set once in the constructor, so it keeps the loaded value however often
        /// UserName changes.
        /// </summary>
        public string OriginalUserName
        {
            get { return _OriginalUserName; }
        }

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
        /// These attributes are always declared, but the PropertyError handler cancels their errors
        /// for the New and Existing edit types.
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
        /// With the Existing edit type an empty or malformed address reports no error, because the
        /// handler cancels it.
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

        public CredentialsEditType CredentialsEditType
        {
            get { return _CredentialsEditType; }
            set
            {
                if (_CredentialsEditType == value)
                    return;

                // NewPassword and EmailAddress are re-notified so that bound controls ask for
                // their errors again. For example, going from Existing to any type other than New
                // makes an empty NewPassword start reporting its required error.
                _CredentialsEditType = value;
                OnPropertyChanged(() => CredentialsEditType);
                OnPropertyChanged(() => NewPassword);
                OnPropertyChanged(() => EmailAddress);
            }
        }
        #endregion

        #region Constructor

        public RelayCompanyCredentialsViewModel(RelayCompanyCredentials RelayCompanyCredentials)
            : base(RelayCompanyCredentials)
        {
            // The subscription must come before any validation is read, or the cancel rules below
            // would not apply.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
            _OriginalUserName = RelayCompanyCredentials.UserName;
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
            // Example: with Existing and empty NewPassword and EmailAddress, only UserName and
            // Password (8 to 16 characters) can report errors; with New, EmailAddress is checked
            // as well.
            switch (e.PropertyName)
            {
                // NewPassword errors are cancelled for New and Existing. EmailAddress errors
                // are cancelled for Existing.
                case "NewPassword":
                    switch (CredentialsEditType)
                    {
                        case Admin.CredentialsEditType.Existing:
                        case Admin.CredentialsEditType.New:
                            e.Cancel = true;
                            break;
                    }
                    break;

                case "EmailAddress":
                    if (CredentialsEditType == Admin.CredentialsEditType.Existing)
                        e.Cancel = true;
                    break;

            }
        }
        #endregion
    }
}
