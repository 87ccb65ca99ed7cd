/*
 * Binds an editor to a mail server settings record. Server, port, SSL, sender address,
 * authentication details and timeout are written straight into the model, while the password is
 * kept only in this view model's own field. Validation output is switched off until IsValidating
 * is set, and errors for user name, password and domain are cancelled while authentication is not
 * required. Every change notification reaching the string overload of OnPropertyChanged also
 * stamps the model with the current user ID and local time, which is why the constructor makes
 * sure UserAltered exists.
 */
#region

using System;
using System.Linq;
using System.Linq.Expressions;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;

#endregion

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps the <see cref="MailSettings"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class MailSettingsViewModel : ViewModelBase<MailSettings>
    {
        #region Private Fields
        /// <summary>
        /// Not copied to or read from the model in this class, so a password loaded into the model
        /// does not show here and an edit here does not reach the model through this class.
        /// </summary>
        private string _Password;
        /// <summary>
        /// Starts false, so the indexer reports no errors for a freshly opened record until
        /// validation is turned on.
        /// </summary>
        private bool _IsValidating;
        #endregion

        #region Public Properties
        public int MailSettingID
        {
            get { return Model.MailSettingID; }
        }

        /// <summary>
        /// Gets or sets the mail server.
        /// </summary>
        [NordabexRequired("mail server")]
        [NordabexStringLength(250, FWK.UI.ControlEnumerations.ClientExceptionName.Client_String_length_can_not_greater_300, "Mail server", "250")]
        public string MailServer
        {
            // Required, and limited to 250 characters by its attributes; the setter itself stores
            // any value.
            get { return Model.MailServer; }
            set
            {
                if (Model.MailServer != value)
                {
                    Model.MailServer = value;
                    OnPropertyChanged(() => MailServer);
                }
            }
        }

        /// <summary>
        /// Gets or sets the mail server port.
        /// </summary>
        [NordabexRange(0, 65535, FWK.UI.ControlEnumerations.ClientExceptionName.Client_Num_can_Not_greater_than_this, "Port", "0", "65535")]
        public int MailServerPort
        {
            // The range attribute above allows 0 through 65535, the span of a 16-bit TCP port; the
            // setter itself stores any int.
            get { return Model.MailServerPort; }
            set
            {
                if (Model.MailServerPort != value)
                {
                    Model.MailServerPort = value;
                    OnPropertyChanged(() => MailServerPort);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the server requires authentication.
        /// </summary>
        public bool RequiresAuthentication
        {
            get { return Model.RequiresAuthentication; }
            set
            {
                if (Model.RequiresAuthentication != value)
                {
                    Model.RequiresAuthentication = value;
                    OnPropertyChanged(() => RequiresAuthentication);
                    // UserName and Password are announced again because whether their errors are
                    // cancelled depends on this flag, so bindings need to query them afresh.
                    OnPropertyChanged(() => UserName);
                    OnPropertyChanged(() => Password);
                }
            }
        }

        /// <summary>
        /// Gets or sets the from address.
        /// </summary>
        [NordabexStringLength(250, FWK.UI.ControlEnumerations.ClientExceptionName.Client_String_length_can_not_greater_300, "Default from address", "250")]
        public string DefaultFromAddress
        {
            get { return Model.DefaultFromAddress; }
            set
            {
                if (Model.DefaultFromAddress != value)
                {
                    Model.DefaultFromAddress = value;
                    OnPropertyChanged(() => DefaultFromAddress);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating that mail is being sent via this mail settings.
        /// </summary>
        public bool IsActive
        {
            get { return Model.IsActive; }
            set
            {
                if (Model.IsActive != value)
                {
                    Model.IsActive = value;
                    OnPropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating that SSL is enabled or disabled for mail sent via this mail settings.
        /// </summary>
        public bool EnableSsl
        {
            get { return Model.EnableSsl; }
            set
            {
                if (Model.EnableSsl != value)
                {
                    Model.EnableSsl = value;
                    OnPropertyChanged(() => EnableSsl);
                }
            }
        }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        [NordabexRequired("username")]
        [NordabexStringLength(150, FWK.UI.ControlEnumerations.ClientExceptionName.Client_String_length_can_not_greater_300, "User name", "150")]
        public string UserName
        {
            get { return Model.UserName; }
            set
            {
                if (Model.UserName != value)
                {
                    Model.UserName = value;
                    OnPropertyChanged(() => UserName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        [NordabexRequired("password")]
        [NordabexStringLength(75, FWK.UI.ControlEnumerations.ClientExceptionName.Client_String_length_can_not_greater_300, "Password", "75")]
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
        /// Gets or sets the domain.
        /// </summary>
        [NordabexStringLength(150, FWK.UI.ControlEnumerations.ClientExceptionName.Client_String_length_can_not_greater_300, "Domain", "150")]
        public string Domain
        {
            get { return Model.Domain; }
            set
            {
                if (Model.Domain != value)
                {
                    Model.Domain = value;
                    OnPropertyChanged(() => Domain);
                }
            }
        }

        public int Timeout
        {
            get { return Model.Timeout; }
            set
            {
                if (Model.Timeout != value)
                {
                    Model.Timeout = value;
                    // Timeout has no range attribute, so zero or negative values are stored as
                    // given.
                    OnPropertyChanged(() => Timeout);
                }
            }
        }
        #endregion

        #region Overrides

        public override string this[string columnName]
        {
            get
            {
                // While validation is off every column reports an empty error string, so even a
                // required field left blank shows no error.
                if (IsValidating == false)
                    return string.Empty;

                return base[columnName];
            }
        }

        #endregion

        public bool IsValidating
        {
            get { return _IsValidating; }
            set 
            {
                if (_IsValidating != value)
                {
                    _IsValidating = value;
                    // NotifyAllPropertiesChanged is called so bound controls query the indexer
                    // again, making errors appear or disappear as soon as validation is toggled.
                    NotifyAllPropertiesChanged();
                }
            }
        }


        #region Constructors
        public MailSettingsViewModel(MailSettings MailSettings)
            : base(MailSettings)
        {
            // The handler is attached in the constructor so the authentication filter applies from
            // the first validation onward.
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
            // The OnPropertyChanged override writes to UserAltered.UserIDNo, so a record loaded
            // without an altering user gets an empty User here to keep that write from failing.
            if (Model.UserAltered == null)
                Model.UserAltered = new User();
        }

        private void DataAnnotationSupport_PropertyError(object sender, PropertyErrorEventArgs e)
        {
            // With authentication off, errors for UserName, Password and Domain are cancelled;
            // with it on, every error passes through unchanged. For example, a blank Password with
            // RequiresAuthentication false is cancelled here despite its required attribute.
            if (this.RequiresAuthentication == false)
            {
                switch (e.PropertyName)
                {
                    case "UserName":
                    case "Password":
                    case "Domain":
                        e.Cancel = true;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Each notification that reaches here overwrites the altering user ID with
        /// AccessManager.UserIDNo and DateAltered with DateTime.Now before the base call, so the
        /// audit stamp moves even when an edit is later reverted.
        /// </summary>
        protected override void OnPropertyChanged(string PropertyName)
        {

            Model.UserAltered.UserIDNo = FWK.UI.AccessManager.UserIDNo;
            Model.DateAltered = DateTime.Now;
            base.OnPropertyChanged(PropertyName);
        }

    }
}
