/*
 * Drives a modal editor for one file-configuration field. ShowDialog builds the host form, wires a
 * controller to its view, and keeps the form open while the unload command refuses to run.
 * Initialize binds the view to the controller and calls Refresh, whose RefreshCore queues Load on
 * a worker. Load fetches the permission level and three lookup lists from the service and
 * publishes them through change-notifying properties, while taskCount drives IsProcessing.
 * Validation is switched off in the constructor and on only in PersistCore, and saving also
 * requires CanEdit.
 */
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using DataType = NORDABEX.UMS.Shared.Models.FileConfiguration.DataType;

namespace NORDABEX.UMS.Client.Controllers.Common
{
	public class EditFileConfigurationFieldController : UmsPersistController<FileConfigFieldVM>
	{
		#region Members

		/// <summary>
		/// Number of Load runs in progress, changed only through Interlocked in
		/// IncrementProcessCount and DecrementProcessCount; IsProcessing is true while it is above
		/// zero.
		/// </summary>
		private int taskCount;
		private IEnumerable<AvailableFileConfigFieldVM> availableFileConfigFields;
		private DeepObservableCollection<DataTypeVM> dataTypes;
		private DeepObservableCollection<CryptoProviderVM> cryptoProviders;
        /// <summary>
        /// Set once in the constructor; when true, CanEdit is false whatever the permission, so
        /// CanPersist and PersistCore fail.
        /// </summary>
        private bool isSystem;
		private PermissionLevel setupFileConfigurationsPermissionLevel;
		private FileConfigContextEnum fileConfigContext;

        #endregion Members

        #region Properties
        public ICommand ClearActualFieldCommand { get; private set; }

		public IEnumerable<AvailableFileConfigFieldVM> AvailableFileConfigFields
		{
			get
			{
				return availableFileConfigFields;
			}
			set
			{
				if (availableFileConfigFields != value)
				{
					availableFileConfigFields = value;
					OnPropertyChanged(() => AvailableFileConfigFields);
				}
			}
		}

		public DeepObservableCollection<DataTypeVM> DataTypes
		{
			get
			{
				return dataTypes;
			}
			set
			{
				if (dataTypes != value)
				{
					dataTypes = value;
					OnPropertyChanged(() => DataTypes);
				}
			}
		}

		public DeepObservableCollection<CryptoProviderVM> CryptoProviders
		{
			get
			{
				return cryptoProviders;
			}
			set
			{
				if (cryptoProviders != value)
				{
					cryptoProviders = value;
					OnPropertyChanged(() => CryptoProviders);
				}
			}
		}

		public bool IsProcessing
		{
			get
			{
				return taskCount > 0;
			}
		}

		public bool CanEdit
		{
			get
			{
				// Needs both a permission at or above Write and a non-system field. The permission
				// holds its default value until LoadCore sets it.
				return SetupFileConfigurationsPermissionLevel >= PermissionLevel.Write && !isSystem;
			}
		}

		public bool TypeIsFixed { get; private set; }

		public bool ContextIsExport
		{
			get
			{
				return fileConfigContext == FileConfigContextEnum.Export;
			}
		}
		private PermissionLevel SetupFileConfigurationsPermissionLevel
		{
			get
			{
				return setupFileConfigurationsPermissionLevel;
			}
			set
			{
				if (setupFileConfigurationsPermissionLevel != value)
				{
					setupFileConfigurationsPermissionLevel = value;
					OnPropertyChanged(() => SetupFileConfigurationsPermissionLevel);
					// CanEdit is derived from this level, so its change is raised too and bindings
					// on it re-read.
					OnPropertyChanged(() => CanEdit);
				}
			}
		}

		#endregion Properties

		/// <summary>
		/// Blocks until the form closes, then returns the host's DialogResult; the using block
		/// disposes the host afterwards.
		/// </summary>
		public static System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.IWin32Window owner, FileConfigFieldVM fileConfigField, bool isSystem, bool typeIsFixed, FileConfigContextEnum context)
		{
			using (var host = new Forms.Common.EditFileConfigurationFieldHost())
			{
				var controller = new EditFileConfigurationFieldController(fileConfigField, isSystem, typeIsFixed, host.View, context, new Services.UmsMessageService(owner), new Services.UmsErrorService(host));
				// Cancels any close attempt while UnloadCommand cannot execute, which keeps the
				// dialog open.
				host.FormClosing += new System.Windows.Forms.FormClosingEventHandler((sender, e) => { if (!controller.UnloadCommand.CanExecute(null)) { e.Cancel = true; } });
				// Runs before ShowDialog so the DataContext is set and the load is queued before
				// the form appears.
				controller.Initialize();
				host.ShowDialog(owner);
				return host.DialogResult;
			}
		}

        public EditFileConfigurationFieldController(FileConfigFieldVM fileConfigField, bool isSystem, bool typeIsFixed, IUmsView view, FileConfigContextEnum context, Services.IUmsMessageService messageService, Services.IUmsErrorService errorService) : base(view, messageService, errorService)
        {
            ClearActualFieldCommand = new DelegateCommand(ClearActualField);

            ViewModel = fileConfigField;
            this.isSystem = isSystem;
			this.TypeIsFixed = typeIsFixed;
            this.ValidationEnabled = false;
			fileConfigContext = context;
		}

        private void ClearActualField()
        {
            if (ViewModel != null)
            {
                ViewModel.ActualField = null;
            }
        }

        public override bool Initialize()
		{
			View.DataContext = this;
			return Refresh();
		}

		protected override bool CanPersist()
		{
			return base.CanPersist() && CanEdit;
		}

		protected override bool PersistCore()
		{
			// Switched on here, before the CanPersist check, and never switched back off in this
			// controller.
			ValidationEnabled = true;
			return CanPersist();
		}

		protected override bool RefreshCore()
		{
			// Returns true as soon as the work is queued; load failures are reported later by Load
			// through MessageService, not through this result.
			QueueLoad();
			return true;
		}

		private void QueueLoad()
		{
			ThreadingHelper.QueueWork(Load);
		}

		private void Load()
		{
			try
			{
				// The count rises before the work and falls in finally, so IsProcessing returns to
				// false after an error as well.
				IncrementProcessCount();
				LoadCore();
			}
			catch (Exception exception)
			{
				string message = ErrorService.GetErrorMessage(exception);
				MessageService.ShowError(message);
			}
			finally
			{
				DecrementProcessCount();
			}
		}

		private void LoadCore()
		{
			using (new MinimumSeconds(0.5))
			{
				SetupFileConfigurationsPermissionLevel = (PermissionLevel)AccessManager.GetPermission(UMSActivity.SetupFileConfigurations);
				var availableFields = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<Shared.Models.FileConfiguration.AvailableFileConfigField>>(c => c.ListAvailableFileConfigFields(fileConfigContext));
				AvailableFileConfigFields = AvailableFileConfigFieldVM.CollectionFromModels(availableFields);
				var dataTypes = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<DataType>>(c => c.ListDataTypes());
				DataTypes = DataTypeVM.CollectionFromModels(dataTypes);
				var cryptoProviders = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<CryptoProvider>>(c => c.ListCryptoProviders());
				CryptoProviders = CryptoProviderVM.CollectionFromModels(cryptoProviders);
			}
			// Runs after the lookups load and goes through SyncInvoke to change the title. It
			// appends the field's name, or "New" when the view model or its
			// AvailableFileConfigField is null, so a title "Edit" with a field named "Amount"
			// becomes "Edit | Amount".
			ThreadingHelper.SyncInvoke(() => View.Presenter.Text += " | " + (ViewModel?.AvailableFileConfigField?.Name ?? "New"));
		}

		private void IncrementProcessCount()
		{
			System.Threading.Interlocked.Increment(ref taskCount);
			// Raised after each change, from the thread that runs Load.
			OnPropertyChanged(() => IsProcessing);
		}

		private void DecrementProcessCount()
		{
			System.Threading.Interlocked.Decrement(ref taskCount);
			OnPropertyChanged(() => IsProcessing);
		}
	}
}
