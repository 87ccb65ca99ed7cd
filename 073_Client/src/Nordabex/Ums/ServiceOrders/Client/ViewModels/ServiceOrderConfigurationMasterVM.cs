/*
 * View models for editing a service-order provider configuration. The master view model pairs a
 * configuration view model with an observable list of user view models. It forwards change
 * tracking, error state, the validation switch, reset and notify-all to the configuration view
 * model, so the pair acts as one unit. The configuration view model wraps a
 * WorkOrderProvider<Configuration> and writes each property straight through to the model, raising
 * a notification only when the value actually changes. Its indexer adds a required-BaseUrl rule
 * that applies only while validation is enabled and the configuration is marked as defined.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.ServiceOrders.Client.Controllers;
using Nordabex.Ums.ServiceOrders.Shared;


namespace Nordabex.Ums.ServiceOrders.Client.ViewModels
{
    public class ServiceOrderConfigurationMasterVM : ViewModelBase
    {
        #region private data members

        /// <summary>
        /// Inner configuration view model; the overridden members below read it on every call, so
        /// they always follow the current instance.
        /// </summary>
        private ServiceOrderConfigurationViewModel _config;
        private DeepObservableCollection<UserViewModel> _users;
        

        #endregion


        #region constructors
        /// <summary>
        /// Both arguments are stored as given. A null config makes HasChanges, HasErrors and the
        /// other overrides throw NullReferenceException.
        /// </summary>
        public ServiceOrderConfigurationMasterVM(ServiceOrderConfigurationViewModel config, DeepObservableCollection<UserViewModel> users)
        {
            _config = config;
            _users = users;            
        }

        /// <summary>
        /// Convenience constructor that wraps the provider in a configuration view model and each
        /// User in a UserViewModel, then chains to the primary constructor.
        /// </summary>
        public ServiceOrderConfigurationMasterVM(WorkOrderProvider<Nordabex.Ums.ServiceOrders.Shared.Configuration> config, ModelCollection<User> users)
            :this(new ServiceOrderConfigurationViewModel(config), 
                new DeepObservableCollection<UserViewModel>(users.Select(p=>new UserViewModel(p))))
        {
        }

        #endregion

        #region public properties
        public ServiceOrderConfigurationViewModel Configuration
        {
            get { return _config; }
            set { 
                // A notification is raised only when a different value is assigned; reassigning
                // the current value does nothing.
                if (_config != value)
                {
                    _config = value;
                    OnPropertyChanged(() => Configuration);
                }
            }
        }

        public DeepObservableCollection<UserViewModel> Users
        {
            get { return _users; }
            set
            {
                if (_users != value)
                {
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }

        
        #endregion

        #region overriden methods

        public override bool HasChanges
        {
            // True when either this object or the configuration view model reports changes, for
            // example when only the configuration's BaseUrl was edited.
            get { return base.HasChanges || Configuration.HasChanges; }
        }

        public override bool HasErrors
        {
            get { return base.HasErrors || Configuration.HasErrors; }
        }

        public override bool IsDataAnnotationValidationEnabled
        {
            get
            {
                return base.IsDataAnnotationValidationEnabled;
            }
            set
            {
                // The flag is pushed down so both levels validate together; the getter reports
                // only the base value.
                base.IsDataAnnotationValidationEnabled = value;
                Configuration.IsDataAnnotationValidationEnabled = value;
            }
        }

        public override void ResetHasChanges()
        {
            // Both levels are reset so that neither one keeps reporting changes afterwards.
            base.ResetHasChanges();
            Configuration.ResetHasChanges();            
        }

        public override void NotifyAllPropertiesChanged()
        {
            base.NotifyAllPropertiesChanged();
            Configuration.NotifyAllPropertiesChanged();
        }
        #endregion
    }

    public class ServiceOrderConfigurationViewModel : ViewModelBase<WorkOrderProvider<Nordabex.Ums.ServiceOrders.Shared.Configuration>>
    {
        /// <summary>
        /// Set once from whether BaseUrl is non-empty at construction. After that it changes only
        /// through the IsDefined setter, never when BaseUrl is edited.
        /// </summary>
        private bool _isDefined;
        public ServiceOrderConfigurationViewModel(WorkOrderProvider<Nordabex.Ums.ServiceOrders.Shared.Configuration> model)
            : base(model)
        {
            // The model's ServiceOrderProviderConfiguration must be non-null here and in every
            // property below.
            _isDefined = !string.IsNullOrEmpty(Model.ServiceOrderProviderConfiguration.BaseUrl);            
        }

        #region Public Properties                
        public string BaseUrl
        {
            get
            {
                return Model.ServiceOrderProviderConfiguration.BaseUrl;                
            }
            set
            {
                // This write-through pattern is shared by every property: compare, store into the
                // model, then notify, so setting an equal value neither changes the model nor
                // raises an event.
                if (Model.ServiceOrderProviderConfiguration.BaseUrl != value)
                {
                    Model.ServiceOrderProviderConfiguration.BaseUrl = value;
                    OnPropertyChanged(() => BaseUrl);
                }
            }
        }

        public bool IsLoggedInUser
        {
            get
            {
                return Model.ServiceOrderProviderConfiguration.IsLoggedInUser;
            }
            set
            {
                if (Model.ServiceOrderProviderConfiguration.IsLoggedInUser != value)
                {
                    Model.ServiceOrderProviderConfiguration.IsLoggedInUser = value;
                    OnPropertyChanged(() => IsLoggedInUser);
                }
            }
        }

        public string UserID
        {
            get
            {
                return Model.ServiceOrderProviderConfiguration.UserID;
            }
            set
            {
                if (Model.ServiceOrderProviderConfiguration.UserID != value)
                {
                    Model.ServiceOrderProviderConfiguration.UserID = value;
                    OnPropertyChanged(() => UserID);
                }
            }
        }

        public int UserIDNo
        {
            get
            {
                return Model.ServiceOrderProviderConfiguration.UserIDNo;
            }
            set
            {
                if (Model.ServiceOrderProviderConfiguration.UserIDNo != value)
                {
                    Model.ServiceOrderProviderConfiguration.UserIDNo = value;
                    OnPropertyChanged(() => UserIDNo);
                }
            }
        }

        public bool IsDefined
        {
            get { return _isDefined; }
            set
            {
                if (_isDefined != value)
                {
                    _isDefined = value;
                    OnPropertyChanged(()=> IsDefined);
                }
            }
        }

        public bool IsManagedExternally
        {
            get
            {
                // This flag lives on the provider model itself, unlike the others, which live on
                // its ServiceOrderProviderConfiguration.
                return Model.IsManagedExternally;
            }
            set
            {                
                if (Model.IsManagedExternally != value)
                {
                    Model.IsManagedExternally = value;
                    OnPropertyChanged(()=> IsManagedExternally);
                }
            }            
        }

        public bool IsOpenExternal
        {
            get
            {
                return Model.ServiceOrderProviderConfiguration.IsOpenExternal;
            }
            set
            {
                if (Model.ServiceOrderProviderConfiguration.IsOpenExternal != value)
                {
                    // This is the only property that raises a changing notification before it
                    // writes the new value.
                    OnPropertyChanging(() => IsOpenExternal);
                    Model.ServiceOrderProviderConfiguration.IsOpenExternal = value;
                    OnPropertyChanged(() => IsOpenExternal);
                }
            }
        }

        #endregion       

        #region Overriden method and properties
        
        public override string this[string columnName]
        {
            get
            {
                // Per-column error text; an empty column name asks for the whole-object result.
                return ValidateData(columnName);
            }
        }

        private string ValidateData(string columnName)
        {
            // Returns null while validation is off or the configuration is not defined, so an
            // undefined configuration never reports a missing base URL.
            if (!IsDataAnnotationValidationEnabled || !IsDefined)
                return null;

            // For a null or empty name the short-circuit skips columnName.Equals, and every rule
            // runs.
            var isThisValid = string.IsNullOrEmpty(columnName);
            var baseResult = base[columnName];

            var sb = new StringBuilder();
            // Any base error message goes first, and the BaseUrl message is appended after it.
            if (!string.IsNullOrEmpty(baseResult))
                sb.AppendInNewLine(baseResult);

            if (isThisValid || columnName.Equals("BaseUrl"))
            {
                if (string.IsNullOrEmpty(BaseUrl))
                {
                   sb.AppendInNewLine("Please specify the base url");                   
                }
            }

            return sb.ToString();
        }


        #endregion


    }
}
