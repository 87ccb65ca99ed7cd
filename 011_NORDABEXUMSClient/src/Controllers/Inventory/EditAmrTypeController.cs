/*
 * Loads one AMR type by ID into an editable view model, lets a user with full access save it, and
 * manages which export and import file configurations it points to. Show builds the form, ties its
 * closing to the unload check and starts Initialize, which binds the view to this controller and
 * refreshes. Loading runs through QueueLoad, Load and LoadCore, and taskCount tracks work in
 * progress for IsProcessing. The add and edit commands open the file configuration editor, and its
 * callback reloads both option lists through RefreshFileConfigOptions.
 */
namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    using NORDABEX.UMS.Client.Common.Utils;
    using NORDABEX.UMS.Client.Controllers.Common;
    using NORDABEX.UMS.Client.Forms.Inventory;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Common.FileConfiguration;
    using NORDABEX.UMS.Client.ViewModels.Inventory;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.NordabexForms;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.FileConfiguration;
    using NORDABEX.UMS.Shared.Models.Inventory;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Input;
    using FileConfiguration = NORDABEX.UMS.Shared.Models.FileConfiguration;

    public class EditAmrTypeController : UmsPersistController<AmrTypeVM>
    {
        #region Fields

        /// <summary>
        /// ID of the AMR type this form edits. It is fixed at construction and passed to GetAmrType
        /// on every load.
        /// </summary>
        private readonly int amrTypeID;
        /// <summary>
        /// Count of loads in progress. It changes only through Interlocked in IncrementProcessCount
        /// and DecrementProcessCount, so overlapping loads keep it exact.
        /// </summary>
        private int taskCount;
        private PermissionLevel setupAmrTypesPermissionLevel;
        private IEnumerable<FileConfigVM> exportFileConfigs;
        private IEnumerable<FileConfigVM> importFileConfigs;
        private readonly EditAmrTypeHost host;

        #endregion

        #region Properties

        public ICommand EditImportFileConfigCommand { get; private set; }

        public ICommand EditExportFileConfigCommand { get; private set; }

        public ICommand AddExportFileConfigCommand { get; private set; }

        public ICommand AddImportFileConfigCommand { get; private set; }

        public IEnumerable<FileConfigVM> ExportFileConfigs
        {
            get => this.exportFileConfigs;
            set
            {
                if (this.exportFileConfigs != value)
                {
                    this.exportFileConfigs = value;
                    this.OnPropertyChanged(() => this.ExportFileConfigs);
                }
            }
        }

        public IEnumerable<FileConfigVM> ImportFileConfigs
        {
            get => this.importFileConfigs;
            set
            {
                if (this.importFileConfigs != value)
                {
                    this.importFileConfigs = value;
                    this.OnPropertyChanged(() => this.ImportFileConfigs);
                }
            }
        }

        /// <summary>
        /// True while at least one load sits between IncrementProcessCount and
        /// DecrementProcessCount. Both steps raise a change for it, so the view can follow.
        /// </summary>
        public bool IsProcessing
            => this.taskCount > 0;

        /// <summary>
        /// Saving needs at least FullAccess on the AMR type setup activity. Until LoadCore reads
        /// the real level, the backing field holds the enum's default value.
        /// </summary>
        public bool CanEdit
            => this.SetupAmrTypesPermissionLevel >= PermissionLevel.FullAccess;

        private PermissionLevel SetupAmrTypesPermissionLevel
        {
            get => this.setupAmrTypesPermissionLevel;
            set
            {
                // CanEdit is derived from this value, so its change is raised here too. Without
                // that, bindings to CanEdit would keep the old state.
                if (this.setupAmrTypesPermissionLevel != value)
                {
                    this.setupAmrTypesPermissionLevel = value;
                    this.OnPropertyChanged(() => this.SetupAmrTypesPermissionLevel);
                    this.OnPropertyChanged(() => this.CanEdit);
                }
            }
        }

        #endregion

        #region Methods

        public static void Show
        (
            IWin32Window owner,
            int amrTypeID,
            Action onClose = null
        )
        {
            var host = new EditAmrTypeHost();

            var controller = new EditAmrTypeController(
                amrTypeID,
                host,
                new UmsMessageService(host),
                new UmsErrorService(host)
            );

            // Closing is cancelled when the unload command refuses to run. onClose is invoked on
            // every FormClosing event, including a cancelled one.
            host.FormClosing += (sender, e) =>
            {
                if (!controller.UnloadCommand.CanExecute(null))
                {
                    e.Cancel = true;
                }
                onClose?.Invoke();
            };
            _ = controller.Initialize();
            // The host is disposed here only when ShowMdiUnlessOwnerIsModal sets needsDisposal.
            host.ShowMdiUnlessOwnerIsModal(owner, true, out var needsDisposal);
            if (needsDisposal)
            {
                host.Dispose();
            }
        }

        public EditAmrTypeController
        (
            int amrTypeID,
            EditAmrTypeHost host,
            IUmsMessageService messageService,
            IUmsErrorService errorService
        )
            : base(host.View, messageService, errorService)
        {
            this.amrTypeID = amrTypeID;

            this.host = host;
            // Both edit commands carry a CanExecute check that needs a configuration ID on the
            // view model. The add commands are given no such check.
            this.EditExportFileConfigCommand = new DelegateCommand(this.EditExportFileConfig, this.CanEditExportFileConfig);
            this.EditImportFileConfigCommand = new DelegateCommand(this.EditImportFileConfig, this.CanEditImportFileConfig);
            this.AddExportFileConfigCommand = new DelegateCommand(this.AddExportFileConfig);
            this.AddImportFileConfigCommand = new DelegateCommand(this.AddImportFileConfig);
        }

        private void AddExportFileConfig()
        {
            // A null ID opens the editor for a new export configuration. The callback reloads the
            // option lists before assigning the new ID, so the bound list already holds the entry
            // the view model now selects.
            EditFileConfigurationController.Show(this.host, null, newFileConfigID => 
            {
                this.RefreshFileConfigOptions();
                this.ViewModel.ExportFileConfigID = newFileConfigID;
            }, FileConfigContextEnum.AMR_TYPE_EXPORT_CONFIG, null);
        }

        private void AddImportFileConfig()
        {
            // Same flow as AddExportFileConfig, for the import side.
            EditFileConfigurationController.Show(this.host, null, newFileConfigID => 
            {
                this.RefreshFileConfigOptions();
                this.ViewModel.ImportFileConfigID = newFileConfigID;
            }, FileConfigContextEnum.AMR_TYPE_IMPORT_CONFIG, null);
        }

        /// <summary>
        /// False while no view model is loaded or while ExportFileConfigID is null. The pattern
        /// only tests that the nullable ID has a value.
        /// </summary>
        private bool CanEditExportFileConfig()
            => this.ViewModel?.ExportFileConfigID is { } id;

        private void EditExportFileConfig()
        {
            // Opens the editor on the current export configuration. Afterwards only the option
            // lists are reloaded, because the selected ID stays the same.
            EditFileConfigurationController.Show(this.host, this.ViewModel.ExportFileConfigID, newFileConfigID =>
            {
                this.RefreshFileConfigOptions();
            }, FileConfigContextEnum.AMR_TYPE_EXPORT_CONFIG, null);
        }

        private bool CanEditImportFileConfig()
            => this.ViewModel?.ImportFileConfigID is { } id;

        private void EditImportFileConfig()
        {
            EditFileConfigurationController.Show(this.host, this.ViewModel.ImportFileConfigID, newFileConfigID =>
            {
                this.RefreshFileConfigOptions();
            }, FileConfigContextEnum.AMR_TYPE_IMPORT_CONFIG, null);
        }

        public override bool Initialize()
        {
            // The view binds to the controller itself, which makes ExportFileConfigs,
            // ImportFileConfigs, IsProcessing and CanEdit reachable from the view.
            this.View.DataContext = this;
            return this.Refresh();
        }

        /// <summary>
        /// Adds the permission rule to whatever the base class requires before saving.
        /// </summary>
        protected override bool CanPersist()
            => base.CanPersist() && this.CanEdit;

        protected override bool PersistCore()
        {
            try
            {
                // The view model is converted before the service call, and the save is tagged with
                // the current user's AccessManager.UserIDNo.
                var model = this.ViewModel.ToModel();
                WcfFactoryController.Invoke<IInventory>(i =>
                    i.SaveAmrType(model, AccessManager.UserIDNo)
                );
                return true;
            }
            catch (Exception ex) 
            {
                // Any failure in conversion or saving is shown to the user and reported as false
                // instead of being thrown.
                var errorMessage = this.ErrorService.GetErrorMessage(ex);
                this.MessageService.ShowError(errorMessage);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            // The load is only queued, so true here means the work was scheduled, not that data
            // has arrived.
            this.QueueLoad();
            return true;
        }

        private void QueueLoad()
            => ThreadingHelper.QueueWork(this.Load);

        private void Load()
        {
            try
            {
                // The increment sits inside the try and the decrement in finally, so the count
                // returns to its earlier value even when LoadCore throws.
                this.IncrementProcessCount();
                this.LoadCore();
            }
            catch (Exception ex)
            {
                var errorMessage = this.ErrorService.GetErrorMessage(ex);
                this.MessageService.ShowError(errorMessage);
            }
            finally
            { 
                this.DecrementProcessCount();
            }
        }

        private void LoadCore()
        {
            AmrType amrType;
            // Permission, the AMR type and both option lists are all fetched inside the
            // MinimumSeconds scope. The view model is assigned only after that scope ends.
            using (_ = new MinimumSeconds(seconds: 0.5))
            {
                // Permission is read first, so CanEdit reflects the user before the model arrives.
                this.SetupAmrTypesPermissionLevel = (PermissionLevel)AccessManager.GetPermission(UMSActivity.SetupOption_AMR_Type);
                amrType = WcfFactoryController.Invoke<IInventory, AmrType>(i =>
                    i.GetAmrType(this.amrTypeID)
                );
                this.RefreshFileConfigOptions();
            }
            // The fetched AMR type becomes a new view model, replacing any earlier one. This also
            // changes what CanEditExportFileConfig and CanEditImportFileConfig see.
            this.ViewModel = StatefulViewModelBase<AmrType, AmrTypeVM>.FromModel(amrType, true);
            // The tab title is changed through SyncInvoke and gains the application type after the
            // current text. For example, a title "AMR Type" with application type X becomes "AMR
            // Type | X".
            ThreadingHelper.SyncInvoke(() =>
            {
                var mainTabPage = this.View.Presenter;
                var tabText = mainTabPage.Text;
                mainTabPage.Text = $"{tabText} | {amrType.ApplicationType}";
            });
        }

        private void RefreshFileConfigOptions()
        {
            // Export options come from the AMR type export context only. RootFileConfigSection is
            // cleared on every returned config before the list is built.
            var exportFileConfigs = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfig>>
            (
                c => c.ListFileConfigs(FileConfigContextEnum.AMR_TYPE_EXPORT_CONFIG)
            )
            .Select(fc => 
            {
                fc.RootFileConfigSection = null;
                return fc;
            })
            .OrderByDescending(fc => fc.IsSystem)
            .ThenBy(fc => fc.Name)
            .ToList();
            var amrTypeConfigs = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfig>>
            (
                c => c.ListFileConfigs(FileConfigContextEnum.AMR_TYPE_IMPORT_CONFIG)
            );
            var systemConfigs = WcfFactoryController.Invoke<ICommonUtils, ModelCollection<FileConfig>>
            (
                c => c.ListFileConfigs(FileConfigContextEnum.SYSTEM_EVENT_EXPORT_CONFIG)
            );
            // Import options merge the AMR type import context with the system event export
            // context. Sorting by IsSystem descending puts system configs (true) ahead of the
            // rest, and each group is ordered by name. ToList runs the Select once, so each config
            // is cleared exactly once.
            var importFileConfigs = amrTypeConfigs
                .Concat(systemConfigs)
                .Select(fc => 
                {
                    fc.RootFileConfigSection = null;
                    return fc;
                })
                .OrderByDescending(fc => fc.IsSystem)
                .ThenBy(fc => fc.Name)
                .ToList();
            // Both lists are wrapped as view models and assigned through their properties. A new
            // list is built on every call, so the reference check always sees a change.
            this.ExportFileConfigs = StatefulViewModelBase<FileConfig, FileConfigVM>.CollectionFromModels(exportFileConfigs);
            this.ImportFileConfigs = StatefulViewModelBase<FileConfig, FileConfigVM>.CollectionFromModels(importFileConfigs);
            ThreadingHelper.SyncInvoke(() =>
            {
                // Asks the commands to evaluate CanExecute again on the UI thread, so the edit
                // commands' availability is checked after the lists change.
                DelegateCommand.InvalidateRequerySuggested();
            });
        }

        private void IncrementProcessCount()
        {
            _ = Interlocked.Increment(ref this.taskCount);
            this.OnPropertyChanged(() => this.IsProcessing);
        }
        private void DecrementProcessCount()
        {
            _ = Interlocked.Decrement(ref this.taskCount);
            this.OnPropertyChanged(() => this.IsProcessing);
        }

        #endregion
    }
}
