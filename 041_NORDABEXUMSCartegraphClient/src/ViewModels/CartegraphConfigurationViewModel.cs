/*
 * Two view models back the Cartegraph provider setup. CartegraphConfigurationViewModel wraps a
 * WorkOrderProvider<Configuration> and exposes BaseUrl and UserIDNo by reading and writing
 * straight through to the model's ServiceOrderProviderConfiguration.
 * CartegraphConfigurationMasterVM pairs that view model with a collection of user view models. It
 * forwards change tracking, error state, the validation switch, reset and notify-all to the inner
 * configuration, so the pair behaves as one view model.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Cartegraph.Shared;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.WorkOrder;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using System.Linq;

namespace NORDABEX.UMS.Cartegraph.Client.ViewModels
{
    using Configuration = NORDABEX.UMS.Cartegraph.Shared.Configuration;
    /// <summary>
    /// Cartegraph configuration view model.
    /// </summary>
    public class CartegraphConfigurationViewModel : ViewModelBase<WorkOrderProvider<Configuration>>
    {
        /// <summary>
        /// Cartegraph configuration view model constructor 
        /// </summary>
        /// <param name="model"></param>
        public CartegraphConfigurationViewModel(WorkOrderProvider<Configuration> model)
            : base(model)
        {
            // IsDefined is computed only here, from whether BaseUrl is non-empty, so later edits
            // to BaseUrl do not change it; ServiceOrderProviderConfiguration is dereferenced and
            // must not be null.
            _isDefined = !string.IsNullOrEmpty(base.Model.ServiceOrderProviderConfiguration.BaseUrl);
        }

        #region Properties
        private bool _isDefined;
        /// <summary>
        /// Tells whether the configuration item has been setup already, preventing the setup again.
        /// </summary>
        public bool IsDefined
        {
            get { return this._isDefined; }
            set
            {
                if (this._isDefined != value)
                {
                    this._isDefined = value;
                    this.OnPropertyChanged(() => IsDefined);
                }
            }
        }

        /// <summary>
        /// The base URL.
        /// </summary>
        [NordabexRequired("Base Url")]
        public string BaseUrl
        {
            // There is no backing field: the value lives on the model's configuration object, so
            // setting it changes the wrapped model at once.
            get { return this.Model.ServiceOrderProviderConfiguration.BaseUrl; }
            set
            {
                // The equality check means assigning the same string again raises no
                // PropertyChanged; UserIDNo below follows the same rule.
                if (this.Model.ServiceOrderProviderConfiguration.BaseUrl != value)
                {
                    this.Model.ServiceOrderProviderConfiguration.BaseUrl = value;
                    this.OnPropertyChanged(() => BaseUrl);
                }
            }
        }

        /// <summary>
        /// The ID number of the Cartegraph user.
        /// </summary>
        public int UserIDNo
        {
            get { return this.Model.ServiceOrderProviderConfiguration.UserIDNo; }
            set
            {
                if (this.Model.ServiceOrderProviderConfiguration.UserIDNo != value)
                {
                    this.Model.ServiceOrderProviderConfiguration.UserIDNo = value;
                    this.OnPropertyChanged(() => UserIDNo);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Master VM for the Cartegraph Configuration View.
    /// Master is needed because stuff becomes too restrictive when relying on library code.
    /// </summary>
    public class CartegraphConfigurationMasterVM : ViewModelBase
    {
        #region Private Properties
        private CartegraphConfigurationViewModel _config;
        private DeepObservableCollection<UserViewModel> _users;
        #endregion
        
        #region Constructors
        public CartegraphConfigurationMasterVM(CartegraphConfigurationViewModel config, DeepObservableCollection<UserViewModel> users)
        {
            _config = config;
            _users = users;
        }

        /// <summary>
        /// Each User is wrapped in a new UserViewModel, and the configuration is wrapped before
        /// chaining to the other constructor; users must not be null because Select is called on
        /// it.
        /// </summary>
        public CartegraphConfigurationMasterVM(WorkOrderProvider<Configuration> config, ModelCollection<User> users)
            : this(new CartegraphConfigurationViewModel(config), new DeepObservableCollection<UserViewModel>(users.Select(p => new UserViewModel(p)))) { }
        #endregion

        #region Properties
        public CartegraphConfigurationViewModel Configuration
        {
			get => _config;

			set
            {
                if (_config != value)
                {
                    _config = value;
                    OnPropertyChanged(() => Configuration);
                }
            }
        }

        public DeepObservableCollection<UserViewModel> Users
        {
			get => _users;

			set
            {
                if (_users != value)
                {
                    _users = value;
                    OnPropertyChanged(() => Users);
                }
            }
        }

        /// <summary>
        /// Changes or errors on the inner configuration, such as an edited or blank BaseUrl, make
        /// the master report them too; both properties read Configuration, so it must be set.
        /// </summary>
        public override bool HasChanges => base.HasChanges || Configuration.HasChanges;

        public override bool HasErrors => base.HasErrors || Configuration.HasErrors;

        /// <summary>
        /// Enables/Disables the data annotation validation.
        /// False means that validation errors must be handled within the technical layer.
        /// </summary>
        public override bool IsDataAnnotationValidationEnabled
        {
            get { return base.IsDataAnnotationValidationEnabled; }

            set
            {
                // The master's flag is set first and then copied down, so both layers validate
                // alike; the getter returns only the master's value.
                base.IsDataAnnotationValidationEnabled = value;
                Configuration.IsDataAnnotationValidationEnabled = value;
            }
        }
        #endregion

        #region Methods
        public override void ResetHasChanges()
        {
            // Both layers are cleared so that HasChanges, which ORs them, goes back to false.
            base.ResetHasChanges();
            Configuration.ResetHasChanges();
        }

        public override void NotifyAllPropertiesChanged()
        {
            // Calling the inner view model as well lets bindings to Configuration's properties
            // refresh along with the master's own.
            base.NotifyAllPropertiesChanged();
            Configuration.NotifyAllPropertiesChanged();
        }
        #endregion
    }
}
