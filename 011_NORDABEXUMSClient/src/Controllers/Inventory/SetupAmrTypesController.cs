/*
 * Shows every AMR type in a list sorted by name and opens the edit form for the selected one. Show
 * creates the host and a fresh SetupAmrTypesViewModel before calling Initialize, which binds the
 * view to the controller and refreshes. Loading runs through QueueLoad, Load and LoadCore, and
 * taskCount counts active loads so RefreshCommand is disabled while one runs. The permission read
 * during each load, together with the selection, decides whether EditCommand can run. Closing the
 * edit form queues another load.
 */
namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    using NORDABEX.UMS.Client.Common.Utils;
    using NORDABEX.UMS.Client.Forms.Inventory;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.ViewModels;
    using NORDABEX.UMS.Client.ViewModels.Inventory;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using NORDABEX.UMS.Shared.Models;
    using NORDABEX.UMS.Shared.Models.Inventory;
    using Nordabex.Ums.Wcf.Infrastructure.Shared;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Input;


    public class SetupAmrTypesController : UmsPersistController<SetupAmrTypesViewModel>
    {
        #region Fields

        /// <summary>
        /// Active loads, changed only with Interlocked. IsLoading and CanLoad both derive from it.
        /// </summary>
        private int taskCount;
        /// <summary>
        /// Read during LoadCore and stored without a change notification. EditCommand reads it
        /// through CanEdit whenever its availability is checked.
        /// </summary>
        private PermissionLevel setupAmrTypesPermissionLevel;

        #endregion

        #region Properties

        public bool IsLoading => this.taskCount > 0;

        public ICommand EditCommand { get; private set; }

        public ICommand RefreshCommand { get; private set; }

        #endregion

        #region Constructors

        public SetupAmrTypesController
        (
            IUmsView view,
            IUmsMessageService messageService,
            IUmsErrorService errorService
        )
            : base(view, messageService, errorService)
        {
            this.EditCommand = new DelegateCommand(this.Edit, this.CanEdit);
            this.RefreshCommand = new DelegateCommand(this.QueueLoad, this.CanLoad);
        }

        #endregion

        #region Methods

        public static void Show(IWin32Window owner)
        {
            var host = new SetupAmrTypesHost();

            var controller = new SetupAmrTypesController(
                host.View,
                new UmsMessageService(owner),
                new UmsErrorService(host)
            );

            // Closing is cancelled while the unload command cannot execute.
            host.FormClosing += (sender, e) =>
            {
                if (!controller.UnloadCommand.CanExecute(null))
                {
                    e.Cancel = true;
                }
            };

            // The view model must exist before Initialize, because LoadCore writes AmrTypes into
            // it.
            controller.ViewModel = new SetupAmrTypesViewModel();
            _ = controller.Initialize();

            host.ShowMdiUnlessOwnerIsModal(owner, false, out var needsDisposal);
            if (needsDisposal)
            {
                host.Dispose();
            }
        }

        public override bool Initialize()
        {
            this.View.DataContext = this;
            return this.Refresh();
        }

        /// <summary>
        /// Nothing is saved from this list; the override only reports success.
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
            => ThreadingHelper.QueueWork(this.Load);

        private void Load()
        {
            try
            {
                // Counting inside try, with the decrement in finally, keeps IsLoading correct even
                // when LoadCore throws.
                this.IncrementLoadingCount();
                this.LoadCore();
            }
            catch (Exception ex)
            {
                var errorMessage = this.ErrorService.GetErrorMessage(ex);
                this.MessageService.ShowError(errorMessage);
            }
            finally
            {
                this.DecrementLoadingCount();
            }
        }

        private bool CanLoad()
            => !this.IsLoading;

        private void LoadCore()
        {
            IEnumerable<AmrTypeVM> amrTypeVMs = null;
            using (_ = new MinimumSeconds(seconds: 0.5))
            {
                // All three filters are left null, so every AMR type is listed.
                var amrTypes = WcfFactoryController.Invoke<IInventory, ModelCollection<AmrType>>
                (
                    i => i.ListAmrTypesAsModels(isImport: null, isExport: null, isDirect: null)
                );
                // OrderBy is deferred, so conversion and sorting happen when the
                // ObservableCollection below enumerates it.
                amrTypeVMs = amrTypes
                    .Select(x => StatefulViewModelBase<AmrType, AmrTypeVM>.FromModel(x, true))
                    .OrderBy(x => x.Name);

                // The permission is refreshed on every load, so a reload picks up a changed access
                // level.
                this.setupAmrTypesPermissionLevel = (PermissionLevel)AccessManager.GetPermission(UMSActivity.SetupOption_AMR_Type);
            }
            // AmrTypes is replaced as a whole collection inside DeferUpdate, after every remote
            // call has finished.
            using (this.ViewModel.DeferUpdate())
            {
                this.ViewModel.AmrTypes = new ObservableCollection<AmrTypeVM>(amrTypeVMs);
            }
        }

        private void IncrementLoadingCount()
        {
            _ = Interlocked.Increment(ref this.taskCount);
            this.OnPropertyChanged(() => this.IsLoading);
        }
        private void DecrementLoadingCount()
        {
            _ = Interlocked.Decrement(ref this.taskCount);
            this.OnPropertyChanged(() => this.IsLoading);
        }

        /// <summary>
        /// Editing needs a selected row and at least FullAccess. Before the first load finishes,
        /// the permission field holds the enum's default.
        /// </summary>
        private bool CanEdit()
            => this.ViewModel.SelectedAmrType is not null && this.setupAmrTypesPermissionLevel >= PermissionLevel.FullAccess;

        private void Edit()
        {
            // The editor opens only if CanEdit still holds at the moment Edit runs.
            if (this.CanEdit())
            {
                // The close callback queues a new load, so the list is fetched again each time the
                // edit form raises FormClosing.
                EditAmrTypeController.Show(this.Owner, this.ViewModel.SelectedAmrType.AmrTypeID, () => QueueLoad());
            }
        }
        #endregion
    }
}
