/*
 * Shows a window listing file configurations and their contexts, which it fetches over WCF. From
 * that list the user can edit, clone, delete, add, import and export configurations as JSON,
 * subject to a permission level read during each load. Loads, clones and file operations run off
 * the UI thread. A shared counter is raised and lowered around each of these tasks and drives
 * IsLoading, which also disables Refresh. Most command checks read the permission level and
 * selection that a load sets. Import and export show their file dialog on the UI thread through
 * SyncInvoke, then hand the chosen stream to a worker action.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using NORDABEX.UMS.Shared.Models.Utils.Extensions;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using Newtonsoft.Json;

namespace NORDABEX.UMS.Client.Controllers.Common
{
	public class SetupFileConfigurationsController : UmsPersistController<ViewModelBase>
	{
		
		/// <summary>
		/// Number of background tasks in progress, changed only through Interlocked so overlapping
		/// tasks each add and remove one; IsLoading is true while it is above zero.
		/// </summary>
		private int taskCount;

		
		/// <summary>
		/// Set by each load and compared as an int against thresholds: 1 for export, 3 for add,
		/// clone and import, 7 for edit and 15 for delete. Before the first load finishes it holds
		/// the enum's zero value, so every one of these checks fails.
		/// </summary>
		private PermissionLevel setupFileConfigsPermissionLevel;

		
		/// <summary>
		/// Supplies the view to the base controller and is the owner of the edit dialogs opened by
		/// add and import.
		/// </summary>
		private SetupFileConfigurationsHost host;

		
		
		
		public IList<FileConfigVM> FileConfigs
		{
			get
			{
				return this.fileConfigs;
			}
			set
			{
				if (this.fileConfigs != value)
				{
					this.fileConfigs = value;
					this.OnPropertyChanged<IList<FileConfigVM>>(() => this.FileConfigs);
				}
			}
		}

		
		
		
		public IList<FileConfigContextVM> FileConfigContexts
		{
			get
			{
				return this.fileConfigContexts;
			}
			set
			{
				if (this.fileConfigContexts != value)
				{
					this.fileConfigContexts = value;
					this.OnPropertyChanged<IList<FileConfigContextVM>>(() => this.FileConfigContexts);
				}
			}
		}
		
		
		
		public FileConfigVM SelectedFileConfig
		{
			get
			{
				return this.selectedFileConfig;
			}
			set
			{
				if (this.selectedFileConfig != value)
				{
					this.selectedFileConfig = value;
					this.OnPropertyChanged<FileConfigVM>(() => this.SelectedFileConfig);
				}
			}
		}

		
		public bool IsLoading
		{
			get
			{
				return this.taskCount > 0;
			}
		}

		
		public ICommand EditCommand { get; private set; }

		
		public ICommand DeleteCommand { get; private set; }

		
		public ICommand CloneCommand { get; private set; }

		
		public ICommand RefreshCommand { get; private set; }

		
		public ICommand ImportCommand { get; private set; }

		
		public ICommand ExportCommand { get; private set; }

		
		public DelegateCommand<FileConfigContextVM> AddFileConfigurationCommand { get; private set; }

		
		/// <summary>
		/// Each command pairs an action with its can-execute check; Refresh reuses QueueLoad, so it
		/// starts a new thread.
		/// </summary>
		public SetupFileConfigurationsController(SetupFileConfigurationsHost host, IUmsMessageService messageService, IUmsErrorService errorService) : base(host.View, messageService, errorService)
		{
			this.host = host;
			this.EditCommand = new DelegateCommand(new Action(this.Edit), new Func<bool>(this.CanEdit));
			this.DeleteCommand = new DelegateCommand(new Action(this.Delete), new Func<bool>(this.CanDelete));
			this.CloneCommand = new DelegateCommand(new Action(this.Clone), new Func<bool>(this.CanClone));
			this.RefreshCommand = new DelegateCommand(new Action(this.QueueLoad), new Func<bool>(this.CanLoad));
			this.ImportCommand = new DelegateCommand(new Action(this.Import), new Func<bool>(this.CanImport));
			this.ExportCommand = new DelegateCommand(new Action(this.Export), new Func<bool>(this.CanExport));
			this.AddFileConfigurationCommand = new DelegateCommand<FileConfigContextVM>(new Action<FileConfigContextVM>(this.AddFileConfiguration), new Func<FileConfigContextVM, bool>(this.CanAddFileConfiguration));
		}

		
		/// <summary>
		/// The FormClosing handler cancels closing while the base UnloadCommand cannot execute.
		/// Initialize starts loading before the form is shown, and the host is disposed if the show
		/// call reports it was rehomed.
		/// </summary>
		public static void Show(IWin32Window owner)
		{
			SetupFileConfigurationsHost setupFileConfigurationsHost = new SetupFileConfigurationsHost();
			SetupFileConfigurationsController controller = new SetupFileConfigurationsController(setupFileConfigurationsHost, new UmsMessageService(owner), new UmsErrorService(setupFileConfigurationsHost));
			setupFileConfigurationsHost.FormClosing += delegate(object sender, FormClosingEventArgs e)
			{
				if (!controller.UnloadCommand.CanExecute(null))
				{
					e.Cancel = true;
				}
			};
			controller.Initialize();
			bool wasRehomed;
			setupFileConfigurationsHost.ShowMdiUnlessOwnerIsModal(owner, false, out wasRehomed);
			if (wasRehomed)
			{
				setupFileConfigurationsHost.Dispose();
			}
		}

		
		/// <summary>
		/// The DataContext is set before Refresh so notifications raised by the load reach the
		/// bound view.
		/// </summary>
		public override bool Initialize()
		{
			this.View.DataContext = this;
			return this.Refresh();
		}

		
		/// <summary>
		/// Nothing is saved here; each action saves or deletes through its own service call.
		/// </summary>
		protected override bool PersistCore()
		{
			return true;
		}

		
		protected override bool RefreshCore()
		{
			this.QueueLoad();
			return true;
		}

		
		private void QueueLoad()
		{
			new Thread(new ThreadStart(this.Load))
			{
				Name = "SetupFileConfigurationsController.Load"
			}.Start();
		}

		
		/// <summary>
		/// Service errors are shown rather than rethrown. CloneCore and RefreshWithSelectedConfig
		/// therefore carry on after a failed load and search the previous list, where
		/// FirstOrDefault can return null.
		/// </summary>
		private void Load()
		{
			try
			{
				this.IncrementLoadingCount();
				this.LoadCore();
			}
			catch (Exception exception)
			{
				string errorMessage = this.ErrorService.GetErrorMessage(exception);
				this.MessageService.ShowError(errorMessage);
			}
			finally
			{
				this.DecrementLoadingCount();
			}
		}

		
		private bool CanLoad()
		{
			return !this.IsLoading;
		}

		
		/// <summary>
		/// Lists configs with the default context value and nulls each root section, so the list
		/// holds only header data. It orders non-system before system (false sorts first) and then
		/// by name. Contexts and permission level are set inside the MinimumSeconds block, but
		/// FileConfigs is assigned only after the block ends.
		/// </summary>
		private void LoadCore()
		{
			ObservableCollection<FileConfigVM> value = null;
			using (new MinimumSeconds(0.5))
			{
				value = StatefulViewModelBase<FileConfig, FileConfigVM>.CollectionFromModels(WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfig>>((ICommonUtils c) => c.ListFileConfigs(default(FileConfigContextEnum))).Select(delegate(FileConfig fc)
				{
					fc.RootFileConfigSection = null;
					return fc;
				}).OrderBy((FileConfig x) => x.IsSystem).ThenBy((FileConfig x) => x.Name));
				ModelCollection<FileConfigContext> modelCollection = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfigContext>>((ICommonUtils c) => c.ListFileConfigContexts());
				this.FileConfigContexts = StatefulViewModelBase<FileConfigContext, FileConfigContextVM>.CollectionFromModels(modelCollection);
				this.setupFileConfigsPermissionLevel = (PermissionLevel)AccessManager.GetPermission(UMSActivity.GISSetupFileConfigurations);
			}
			this.FileConfigs = value;
		}

		
		private void IncrementLoadingCount()
		{
			// The notification follows every change so bound controls re-read IsLoading, even when
			// this runs on a worker thread.
			Interlocked.Increment(ref this.taskCount);
			this.OnPropertyChanged<bool>(() => this.IsLoading);
		}

		
		private void DecrementLoadingCount()
		{
			Interlocked.Decrement(ref this.taskCount);
			this.OnPropertyChanged<bool>(() => this.IsLoading);
		}

		
		private bool CanEdit()
		{
			return this.SelectedFileConfig != null && (int)this.setupFileConfigsPermissionLevel >= 7;
		}

		
		private void Edit()
		{
			// Checked again because Edit can run without going through the command.
			if (this.CanEdit())
			{
				EditFileConfigurationController.Show(this.Owner, new long?(this.SelectedFileConfig.FileConfigID), delegate(long? fileConfigID)
				{
					// Once the editor reports back, the list reloads on a new thread whatever id
					// it returns.
					this.QueueLoad();
				}, default(FileConfigContextEnum), null);
			}
		}

		
		private bool CanClone()
		{
			return (int)this.setupFileConfigsPermissionLevel >= 3 && this.SelectedFileConfig != null;
		}

		
		private void Clone()
		{
			// Runs on a worker, so the service calls and reload do not block the UI.
			ThreadingHelper.QueueWork(new Action(this.CloneCore));
		}

		
		private void CloneCore()
		{
			// CloneCore fetches the full config and deep-clones its view model. It zeroes the
			// config id and, through ClearIdsRecursive, the section ids, so the save creates new
			// records. The name gains "-Clone" ("Rates" becomes "Rates-Clone") and IsSystem is
			// cleared so the copy can later be deleted. Load then runs on this same thread,
			// raising the counter from 1 to 2 and back, and the saved id selects the new row.
			base.TryExecute(delegate()
			{
				try
				{
					this.IncrementLoadingCount();
					// The selection is read once, before any service call, so later selection
					// changes do not affect which config is cloned.
					long idToClone = this.SelectedFileConfig.FileConfigID;
					FileConfig model = WcfFactoryController.Invoke<ICommonUtils, FileConfig>((ICommonUtils c) => c.GetFileConfig(idToClone));
					model.SanitizeModel();
					FileConfigVM selectedConfig = FileConfigVM.FromModel(model, true).DeepClone();
					selectedConfig.FileConfigID = 0L;
					selectedConfig.Name += "-Clone";
					selectedConfig.IsSystem = false;
					selectedConfig.RootFileConfigSection.FileConfigSectionID = 0L;
					selectedConfig.RootFileConfigSection.ClearIdsRecursive();
					FileConfig saveModel = selectedConfig.ToModel();
					long cloneID = WcfFactoryController.Invoke<ICommonUtils, long>((ICommonUtils c) => c.SaveFileConfig(saveModel, AccessManager.UserIDNo));
					this.Load();
					FileConfigVM newClone = this.FileConfigs.FirstOrDefault((FileConfigVM x) => x.FileConfigID == cloneID);
					this.SelectedFileConfig = newClone;
				}
				finally
				{
					this.DecrementLoadingCount();
				}
			});
		}

		
		private bool CanDelete()
		{
			// System configurations can never be deleted, whatever the permission level.
			return (int)this.setupFileConfigsPermissionLevel >= 15 && this.SelectedFileConfig != null && !this.SelectedFileConfig.IsSystem;
		}

		
		private void Delete()
		{
			base.TryExecute(delegate()
			{
				// The selection is captured first so the same item is deleted on the server and
				// removed from the bound collection, which updates the view without a reload.
				FileConfigVM selected = this.SelectedFileConfig;
				WcfFactoryController.Invoke<ICommonUtils>(delegate(ICommonUtils c)
				{
					c.DeleteFileConfig(selected.FileConfigID);
				});
				this.FileConfigs.Remove(selected);
			});
		}

		
		private bool CanAdd()
		{
			return (int)this.setupFileConfigsPermissionLevel >= 3;
		}

		
		private bool CanAddFileConfiguration(FileConfigContextVM context)
		{
			return this.CanAdd();
		}

		
		private void AddFileConfiguration(FileConfigContextVM context)
		{
			// Casting the context id to the enum chooses which kind of configuration the editor
			// creates; on close the callback reloads and selects the returned id.
			EditFileConfigurationController.Show(this.host, null, new Action<long?>(this.RefreshWithSelectedConfig), (FileConfigContextEnum)context.FileConfigContextID, null);
		}

		
		private void RefreshWithSelectedConfig(long? selectedConfigId)
		{
			// A null id from the editor means reload only, leaving the selection as FirstOrDefault
			// left it.
			ThreadingHelper.QueueWork(new Action(delegate()
			{
				this.Load();
				if (selectedConfigId != null)
				{
					this.SelectedFileConfig = this.fileConfigs.FirstOrDefault((FileConfigVM config) => config.FileConfigID == selectedConfigId.Value);
				}
			}));
		}

		
		private bool CanImport()
		{
			return this.CanAdd();
		}

		
		private void Import()
		{
			if (!this.CanImport())
			{
				return;
			}
			// Passing true makes the open dialog require an existing file.
			ThreadingHelper.QueueWork<bool, Func<OpenFileDialog, FileStream>, Action<FileStream>>(new Action<bool, Func<OpenFileDialog, FileStream>, Action<FileStream>>(this.DoBackgroundActionWithFileStream<OpenFileDialog>), true, (OpenFileDialog fileDialog) => fileDialog.OpenFile() as FileStream, new Action<FileStream>(this.ImportCore));
		}

		
		private void ImportCore(FileStream fileStream)
		{
			// A parse failure is logged and reported, and the import stops. The stream is closed
			// by this using and again by the caller's using.
			FileConfig config = null;
			using (StreamReader streamReader = new StreamReader(fileStream))
			{
				try
				{
					config = JsonConvert.DeserializeObject<FileConfig>(streamReader.ReadToEnd());
				}
				catch (Exception ex)
				{
					Publisher.Publish(ex);
					this.MessageService.ShowError(ResourceHolder.GetMessage("SetupFileConfigurations.Import.ParseFailure"));
					return;
				}
			}
			if (!this.ValidateFileConfigModel(config))
			{
				return;
			}
			// The parsed config is only a starting point for the editor, opened on the UI thread
			// with the file's own context; nothing is saved unless the editor saves it.
			ThreadingHelper.SyncInvoke(delegate()
			{
				EditFileConfigurationController.Show(this.host, null, new Action<long?>(this.RefreshWithSelectedConfig), config.FileConfigContext.ToEnum(), config);
			});
		}

		
		private bool CanExport()
		{
			// Reads the backing field, the same value SelectedFileConfig returns.
			return (int)this.setupFileConfigsPermissionLevel >= 1 && this.selectedFileConfig != null;
		}

		
		private void Export()
		{
			if (!this.CanExport())
			{
				return;
			}
			// Passing false lets the save dialog name a new file.
			ThreadingHelper.QueueWork<bool, Func<SaveFileDialog, FileStream>, Action<FileStream>>(new Action<bool, Func<SaveFileDialog, FileStream>, Action<FileStream>>(this.DoBackgroundActionWithFileStream<SaveFileDialog>), false, (SaveFileDialog fileDialog) => fileDialog.OpenFile() as FileStream, new Action<FileStream>(this.ExportCore));
		}

		
		private void ExportCore(FileStream fileStream)
		{
			// The full config is fetched again so the export includes the section tree the list
			// omits.
			FileConfig fileConfig = WcfFactoryController.Invoke<ICommonUtils, FileConfig>((ICommonUtils utils) => utils.GetFileConfig(this.selectedFileConfig.FileConfigID));
			fileConfig.SanitizeModel();
			// The exported config takes the chosen file's name without extension, so "rates.json"
			// gives the name "rates".
			fileConfig.Name = Path.GetFileNameWithoutExtension(fileStream.Name);
			using (StreamWriter streamWriter = new StreamWriter(fileStream))
			{
				streamWriter.Write(JsonConvert.SerializeObject(fileConfig));
				// Flushed explicitly before the writer and the stream are disposed.
				streamWriter.Flush();
			}
			this.MessageService.ShowInformation(ResourceHolder.GetMessage("SetupFileConfigurations.Export.Success"));
		}

		
		private bool ValidateFileConfigModel(FileConfig config)
		{
			// Checks run in order and only the first failure sets the key suffix. A context must
			// map to a defined enum value above zero; a context mapping to 0 shows
			// "SetupFileConfigurations.Import.ContextInvalid". Returns true only when no key was
			// set.
			string text = string.Empty;
			if (config == null)
			{
				text = "ConfigNotFound";
			}
			else if (config.FileConfigContext == null)
			{
				text = "ContextNotFound";
			}
			else if (!Enum.IsDefined(typeof(FileConfigContextEnum), config.FileConfigContext.ToEnum()) || (int)config.FileConfigContext.ToEnum() <= 0)
			{
				text = "ContextInvalid";
			}
			if (!string.IsNullOrWhiteSpace(text))
			{
				this.MessageService.ShowError(ResourceHolder.GetMessage("SetupFileConfigurations.Import." + text));
			}
			return string.IsNullOrWhiteSpace(text);
		}

		
		/// <summary>
		/// Runs on a worker thread while the dialog is created and shown on the UI thread.
		/// Cancelling, or an error while opening, yields null and nothing further happens. A chosen
		/// stream is disposed after the action runs. Errors from the action are published and shown
		/// with a generic prefix, and the finally block keeps the counter balanced.
		/// </summary>
		private void DoBackgroundActionWithFileStream<T>(bool checkFileExists, Func<T, FileStream> getStream, Action<FileStream> action) where T : FileDialog, new()
		{
			try
			{
				this.IncrementLoadingCount();
				FileStream fileStream = ThreadingHelper.SyncInvoke<FileStream>(delegate()
				{
					try
					{
						T result = Activator.CreateInstance<T>();
						result.Filter = "JSON File|*.json";
						result.Title = ResourceHolder.GetString("FileSelector");
						result.CheckFileExists = checkFileExists;
						T fileDialog = result;
						// The "as" cast yields null for a stream that is not a FileStream, which
						// is then handled the same as a cancelled dialog.
						return (fileDialog.ShowDialog() == DialogResult.OK) ? getStream(fileDialog) : null;
					}
					catch (Exception exception)
					{
						Publisher.Publish(exception);
						this.MessageService.ShowError(ResourceHolder.GetMessage("SetupFileConfigurations.AccessFileError") + " " + exception.Message);
					}
					return null;
				});
				if (fileStream != null)
				{
					using (fileStream)
					{
						action(fileStream);
					}
				}
			}
			catch (Exception exception2)
			{
				Publisher.Publish(exception2);
				this.MessageService.ShowError(ResourceHolder.GetMessage("OneOrMoreErrorsOccurred") + " " + exception2.Message);
			}
			finally
			{
				this.DecrementLoadingCount();
			}
		}

		
		private IList<FileConfigVM> fileConfigs;

		
		private IList<FileConfigContextVM> fileConfigContexts;

		
		private FileConfigVM selectedFileConfig;
	}
}
