/*
 * Edits a DatabaseConfiguration model: server, database name, timeout, application name, security
 * mode and user ID. Each setter writes to the model and raises a notification only when the value
 * differs. The password is kept in a field of this view model and is not written to the model.
 * Data annotation validation starts disabled, and a PropertyError handler cancels the user ID and
 * password errors while integrated security is on. Those two required fields therefore only count
 * when integrated security is off.
 */
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Shared.Models.Common.Database;
using System.Linq.Expressions;

namespace NORDABEX.UMS.Client.ViewModels.Common.Database
{
    public class DatabaseConfigurationViewModel : ViewModelBase<DatabaseConfiguration>
    {
        #region Fields

        private string _Password;

        #endregion

        #region Properties

        [NordabexRequired("database server")]
        public string DataSource
        {
            get { return Model.DataSource; }
            set
            {
                if (Model.DataSource == value)
                {
                    return;
                }

                Model.DataSource = value;

                OnPropertyChanged(() => DataSource);
            }
        }

        [NordabexRequired("database name")]
        public string InitialCatalog
        {
            get { return Model.InitialCatalog; }
            set
            {
                if (Model.InitialCatalog == value)
                {
                    return;
                }

                Model.InitialCatalog = value;

                OnPropertyChanged(() => InitialCatalog);
            }
        }

        /// <summary>
        /// Zero is allowed. A negative value is reported with the property's own name as the
        /// message argument.
        /// </summary>
        [NordabexRange(0, int.MaxValue, ClientExceptionName.InvalidControlValue, new string[] { nameof(Timeout) })]
        public int Timeout
        {
            get { return Model.Timeout; }
            set
            {
                if (Model.Timeout == value)
                {
                    return;
                }

                Model.Timeout = value;

                OnPropertyChanged(() => Timeout);
            }
        }

        public string ApplicationName
        {
            get { return Model.ApplicationName; }
            set
            {
                if (Model.ApplicationName == value)
                {
                    return;
                }

                Model.ApplicationName = value;

                OnPropertyChanged(() => ApplicationName);
            }
        }

        public bool IntegratedSecurity
        {
            get { return Model.IntegratedSecurity; }
            set
            {
                if (Model.IntegratedSecurity == value)
                {
                    return;
                }

                Model.IntegratedSecurity = value;

                // UserID and Password are raised as well because whether their required errors
                // apply depends on this flag. The notification makes bindings ask for those errors
                // again.
                OnPropertyChanged(() => IntegratedSecurity);
                OnPropertyChanged(() => UserID);
                OnPropertyChanged(() => Password);
            }
        }

        [NordabexRequired("user ID")]
        public string UserID
        {
            get { return Model.UserID; }
            set
            {
                if (Model.UserID == value)
                {
                    return;
                }

                Model.UserID = value;

                OnPropertyChanged(() => UserID);
            }
        }

        [NordabexRequired("password")]
        public string Password
        {
            // Read from a private field only. Unlike the user ID, the password never reaches the
            // model through this class.
            get { return _Password; }
            set
            {
                if (_Password == value)
                {
                    return;
                }

                _Password = value;

                OnPropertyChanged(() => Password);
            }
        }

        #endregion

        #region Constructor

        public DatabaseConfigurationViewModel(DatabaseConfiguration DatabaseConfiguration)
            : base(DatabaseConfiguration)
        {
            // Data annotation validation starts switched off. The handler attached next lets the
            // integrated security rule veto some of the errors that DataAnnotationSupport raises.
            IsDataAnnotationValidationEnabled = false;
            DataAnnotationSupport.PropertyError += DataAnnotationSupport_PropertyError;
        }

        private void DataAnnotationSupport_PropertyError(object sender, Attributes.DataAnnotations.PropertyErrorEventArgs e)
        {
            // Setting Cancel drops the error for that one property, and other properties still
            // report theirs. With integrated security off, nothing is cancelled.
            if (IntegratedSecurity)
            {
                switch (e.PropertyName)
                {
                    case nameof(UserID):
                    case nameof(Password):
                        e.Cancel = true;
                        break;
                }
            }
        }

        #endregion
    }
}
