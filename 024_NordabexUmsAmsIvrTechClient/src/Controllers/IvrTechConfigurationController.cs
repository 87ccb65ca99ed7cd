/*
 * Runs the IVR Tech configuration dialog. Initialize loads the active users and stored
 * configurations over WCF, builds the master view model, picks an initial selection and binds the
 * view to this controller. The add and delete commands only switch IsDefined on one configuration
 * view model. PersistCore encrypts changed API tokens and sends every defined configuration to the
 * service. ConfigureIvrTech is the static entry point that creates the window and controller,
 * initializes it and shows the dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

using NORDABEX.UMS.Client.Common.ViewModels.Company;
using NORDABEX.UMS.Client.Common.Windows.Company;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;

using Nordabex.Ums.Ams.IvrTech.Client.ViewModels;
using Nordabex.Ums.Ams.IvrTech.Client.Views;
using Nordabex.Ums.Ams.IvrTech.Shared;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;

using UMS = NORDABEX.UMS.FWK.UI;

namespace Nordabex.Ums.Ams.IvrTech.Client.Controllers {
	public class IvrTechConfigurationController : UmsPersistController<IvrTechConfigurationMasterViewModel> {
		/// <summary>
		/// Set by Initialize to the first defined configuration, or else the first configuration,
		/// and null when there are none.
		/// </summary>
		public IvrTechConfigurationViewModel InitialSelection { get; set; }

		public IvrTechConfigurationController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
			: base(uView, uMsgSvc, uErrSvc) {
		}

		#region Command

		private ICommand _addConfigCommand;
		/// <summary>
		/// Created lazily on first read; the private setter raises a property change so bindings
		/// pick up the new instance. The other commands follow the same pattern.
		/// </summary>
		public ICommand AddConfigCommand {
			get {
				if(_addConfigCommand == null)
					AddConfigCommand = new DelegateCommand(p => DoAddConfig(p), p => CanAddConfig(p));
				return _addConfigCommand;
			}
			private set {
				_addConfigCommand = value;
				OnPropertyChanged(() => AddConfigCommand);
			}
		}

		private ICommand _deleteConfigCommand;
		public ICommand DeleteConfigCommand {
			get {
				if(_deleteConfigCommand == null)
					DeleteConfigCommand = new DelegateCommand(p => DoDeleteConfig(p), p => CanDeleteConfig(p));
				return _deleteConfigCommand;
			}
			private set {
				_deleteConfigCommand = value;
				OnPropertyChanged(() => DeleteConfigCommand);
			}
		}

		private ICommand _testBroadcastCommand;
		public ICommand TestBroadcastCommand {
			get {
				if(_testBroadcastCommand == null)
					TestBroadcastCommand = new DelegateCommand(p => DoTestConfig(p), p => CanTestConfig(p));
				return _testBroadcastCommand;
			}
			private set {
				_testBroadcastCommand = value;
				OnPropertyChanged(() => TestBroadcastCommand);
			}
		}

		private ICommand _templatesCommand;
		public ICommand TemplatesCommand {
			get {
				if(_templatesCommand == null)
					TemplatesCommand = new DelegateCommand(p => DoOpenTemplates(p), p => CanOpenTemplates(p));
				return _templatesCommand;
			}
			private set {
				_templatesCommand = value;
				OnPropertyChanged(() => TemplatesCommand);
			}
		}
		#endregion

		/// <summary>
		/// Adding only marks an existing, undefined configuration as defined; any other parameter
		/// is ignored.
		/// </summary>
		private void DoAddConfig(object parameter) {
			if(parameter is IvrTechConfigurationViewModel aVm && !aVm.IsDefined)
				aVm.IsDefined = true;
		}

		/// <summary>
		/// Disables the command for non-configuration parameters and for configurations that are
		/// already defined.
		/// </summary>
		private bool CanAddConfig(object parameter) {
			return (parameter is IvrTechConfigurationViewModel aVm && !aVm.IsDefined);
		}

		/// <summary>
		/// Mirrors add: deleting only clears IsDefined and does not remove the configuration from
		/// the list.
		/// </summary>
		private void DoDeleteConfig(object parameter) {
			if(parameter is IvrTechConfigurationViewModel aVm && aVm.IsDefined)
				aVm.IsDefined = false;
		}

		private bool CanDeleteConfig(object parameter) {
			return (parameter is IvrTechConfigurationViewModel aVm && aVm.IsDefined);
		}

		/// <summary>
		/// Open the TestBroadcastWindow for testing.
		/// </summary>
		private void DoTestConfig(object parameter) {
			// The using blocks dispose the window and then the view model once the modal dialog
			// returns.
			using(var vm = new TestBroadcastViewModel(-1, 5)) {
				vm.Initialize();
				using(var notificationWindow = new TestBroadcastWindow()) {
					notificationWindow.ViewModel = vm;
					// The dialog is owned by this controller's Owner and centred on it.
					notificationWindow.OwnerForm = Owner;
					notificationWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
					notificationWindow.ShowDialog();
				}
			}
		}

		private bool CanTestConfig(object parameter) {
			return true;
		}

		private void DoOpenTemplates(object parameter) {
			MessageService.ShowInformation("Functionality to be implemented when broadcast api integration is complete.");
		}

		private bool CanOpenTemplates(object parameter) {
			return true;
		}

		protected override bool PersistCore() {
			return TryExecute(() => {
				// This is a deferred query, so the encryption step and the save call each
				// re-filter on the current IsDefined values.
				var vms = ViewModel.Configurations.Where(p => p.IsDefined);
				using (var encrypt = new TripleDesCryptography()) {
					// Only tokens flagged as changed are encrypted into Model.ApiToken; for the
					// others, this code leaves the model token as it is.
					vms.Where(p => p.HasApiTokenChanged).Do(p => p.Model.ApiToken = encrypt.Encrypt(p.ApiToken));
				}

				// The row version comes from the first configuration in the whole list, including
				// undefined ones, and is the default when the list is empty.
				WcfFactoryController.Invoke<IIvrTechService>(i => i.SaveConfiguration(vms.Select(p => p.Model).ToModelCollection(), UMS.AccessManager.UserIDNo, ViewModel.Configurations.Select(p => p.Model.RowVersion).FirstOrDefault()));
				return true;
			});
		}

		protected override bool RefreshCore() {
			throw new NotImplementedException();
		}

		public override bool Initialize() {
			return TryExecute(() => {
				var users = WcfFactoryController.Invoke<IAdministration, NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.User>>(a => {
					return a.ListActiveUmsUsers();
				});

				// Users are loaded before configurations, and both lists are needed to build the
				// master view model.
				var configs = WcfFactoryController.Invoke<IIvrTechService, NORDABEX.UMS.Shared.Models.ModelCollection<IvrTechConfiguration>>(i => {
					return i.GetConfiguration();
				});

				ViewModel = new IvrTechConfigurationMasterViewModel(configs, users);

				//InitialSelection
				InitialSelection = ViewModel.Configurations.Where(p => p.IsDefined).FirstOrDefault();
				if(InitialSelection is null)
					InitialSelection = ViewModel.Configurations.FirstOrDefault();

				// The data context is the controller itself, so bindings can reach the commands
				// and InitialSelection.
				View.DataContext = this;
				View.Presenter.Text = "IVR Tech Configuration";

				return true;
			});
		}

		public static bool? ConfigureIvrTech(IWin32Window owner) {
			using(var notificationWindow = new IvrTechConfigurationWindow()) {
				// The message service is tied to the dialog window, while the error service gets
				// no owner form.
				var controller = new IvrTechConfigurationController(notificationWindow.View, new UmsMessageService(notificationWindow), new UmsErrorService((Form)null));
				notificationWindow.OwnerForm = owner;
				// The dialog is shown only when Initialize succeeds; otherwise the window is
				// disposed and the method returns false.
				if(controller.Initialize())
					return notificationWindow.ShowDialog();
			}
			return false;
		}

	}
}
