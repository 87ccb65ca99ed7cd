using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using System.Windows;

namespace NORDABEX.UMS.Cartegraph.Client.ViewModels
{
    /// <summary>
    /// ViewModel for the CartegraphAuthenticationView.
    /// Since it is snot associated to a model we directly derive from the ViewModelBase class and not the ModelWithChangesViewModelBase class.
    /// </summary>
    public class CartegraphAuthenticateViewModel : ViewModelBase
    {
        #region Properties
        private string _username;
        private string _password;
        
        /// <summary>
        /// Property for the username.
        /// </summary>
        public string Username
        {
            // Raises change notifications only on a real change, so bindings are not refreshed
            // needlessly.
            get { return this._username; }
            set
            {
                if (this._username != value)
                {
                    this._username = value;
                    this.OnPropertyChanged(() => Username);
                }
            }
        }

        /// <summary>
        /// Property for the password.
        /// </summary>
        public string Password
        {
            get { return this._password; }
            set
            {
                if (this._password != value)
                {
                    this._password = value;
                    this.OnPropertyChanged(() => Password);
                }
            }
        }

        /// <summary>
        /// Public field to determine whether or not the code should continue and persist with the request being made.
        /// </summary>
        public bool Continue;
        #endregion
    }
}
