/*
 * Combines a Maximo configuration view model and a collection of user view models into one object
 * for a configuration screen. Change tracking, error state, validation switching and notifications
 * are forwarded to the configuration child. The second constructor builds both children from the
 * raw provider model and the user list.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models;
using System.Linq;

namespace NORDABEX.UMS.Maximo.Client.ViewModels
{
	public class MaximoConfigurationMasterVM : ViewModelBase
	{
		#region fields
		private MaximoConfigurationViewModel _config;
		private DeepObservableCollection<UserViewModel> _users;
		#endregion
		#region Constructor
		public MaximoConfigurationMasterVM(MaximoConfigurationViewModel config, DeepObservableCollection<UserViewModel> users)
			: base()
		{
			_config = config;
			_users = users;
		}

		/// <summary>
		/// Each User is wrapped in a new UserViewModel, and the provider model is wrapped in a new
		/// MaximoConfigurationViewModel.
		/// </summary>
		public MaximoConfigurationMasterVM(WorkOrderProvider<NORDABEX.UMS.Maximo.Shared.Configuration> config, ModelCollection<User> users)
			: this(new MaximoConfigurationViewModel(config), new DeepObservableCollection<UserViewModel>(users.Select(p => new UserViewModel(p))))
		{ }
		#endregion

		#region Properties
		public MaximoConfigurationViewModel Configuration
		{
			get { return _config; }
			set
			{
				if (_config != value)
				{
					_config = value;
					OnPropertyChanged(() => this.Configuration);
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
					OnPropertyChanged(() => this.Users);
				}
			}
		}

		public override bool HasChanges
		{
			// Only the base state and the Configuration child are consulted; edits inside Users
			// are not counted.
			get { return base.HasChanges || this.Configuration.HasChanges; }
		}

		public override bool HasErrors
		{
			get { return base.HasErrors || this.Configuration.HasErrors;}
		}

		/// <summary>
		/// The setter also passes the flag to Configuration so both validate alike; the getter
		/// reads only the base value.
		/// </summary>
		public override bool IsDataAnnotationValidationEnabled
		{
			get
			{
				return base.IsDataAnnotationValidationEnabled;
			}
			set
			{
				base.IsDataAnnotationValidationEnabled = value;
				this.Configuration.IsDataAnnotationValidationEnabled = value;
			}
		}

		public override void ResetHasChanges()
		{
			base.ResetHasChanges();
			// Clearing the base alone would leave the child still reporting changes through
			// HasChanges.
			this.Configuration.ResetHasChanges();
		}

		public override void NotifyAllPropertiesChanged()
		{
			base.NotifyAllPropertiesChanged();
			this.Configuration.NotifyAllPropertiesChanged();
		}
		#endregion
	}
}
