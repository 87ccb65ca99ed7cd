using System.Linq.Expressions;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.ViewModels.Common
{
    /// <summary>
    /// Wraps the <see cref="Proxy"/> object to work in the context of the client for object state change support and data binding.
    /// </summary>
    public class ProxyViewModel : ViewModelBase<Proxy>, Interfaces.IDisplayName
    {
        #region Private Fields
        /// <summary>
        /// The password is held only in this wrapper and never written to the wrapped Proxy, so it
        /// starts as null for every instance and edits to it do not reach the model.
        /// </summary>
        private string _Password = null;
        #endregion

        #region Public Properties
        /// <summary>
        /// Primary key of the <see cref="Proxy"/>.
        /// </summary>
        public int ProxyID 
        { 
            get { return Model.ProxyID; } 
        }

        /// <summary>
        /// Gets or sets the proxies descriptive name.
        /// </summary>
        public string ProxyName
        {
            get { return Model.ProxyName; }
            set 
            {
                // Notifies only on a real change, so setting the same name again raises no events.
                if (Model.ProxyName != value)
                {
                    Model.ProxyName = value;
                    OnPropertyChanged(() => ProxyName);
                    // DisplayName reads ProxyName, so bound displays of the name must be told it
                    // changed as well.
                    OnPropertyChanged(() => DisplayName);
                }
            }
        }

        /// <summary>
        /// Gets or sets the address.
        /// </summary>
        public string Address 
        {
            get { return Model.Address; }
            set
            {
                if (Model.Address != value)
                {
                    Model.Address = value;
                    OnPropertyChanged(() => Address);
                }
            }
        }

        /// <summary>
        /// Gets or sets the port.
        /// </summary>
        public int Port 
        {
            get { return Model.Port; }
            set
            {
                if (Model.Port != value)
                {
                    Model.Port = value;
                    OnPropertyChanged(() => Port);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the proxy requires authentication.
        /// </summary>
        public bool RequireAuthentication 
        {
            get { return Model.RequireAuthentication; }
            set
            {
                if (Model.RequireAuthentication != value)
                {
                    Model.RequireAuthentication = value;
                    OnPropertyChanged(() => RequireAuthentication);
                }
            }
        }

        /// <summary>
        /// Gets or sets the users name.
        /// </summary>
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
        /// Gets or sets the users password.
        /// </summary>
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
        #endregion

        public ProxyViewModel( Proxy proxy )
            : base( proxy )
        {
        }

        #region IDisplayName Members
        public string DisplayName
        {
            // Returns ProxyName unchanged; a null name gives a null display name.
            get { return ProxyName; }
        }
        #endregion
    }
}
