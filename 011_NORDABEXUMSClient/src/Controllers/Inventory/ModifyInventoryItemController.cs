/*
 * Lets a user swap the model of one inventory item in a modal dialog. Show builds the window, the
 * services and a controller for the item, then calls Initialize, which calls Load. Load fetches
 * the models the server lists for that item, drops the item's current model, and lets the dialog
 * open only if any models remain. On save, PersistCore sends a clone of the item carrying the
 * chosen model to the server and keeps the item it returns, which Show hands back in a
 * ModifyItemResult. A task counter raised around Load backs the IsProcessing flag.
 */
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client.Views.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.Utils;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class ModifyInventoryItemController : UmsPersistController<ModifyInventoryItemViewModel>
    {
        /// <summary>
        /// Count of running tasks. It is changed only through Interlocked in NotifyTaskStarted and
        /// NotifyTaskFinished, and IsProcessing is true whenever it is nonzero.
        /// </summary>
        private int numTasks;

        public bool IsProcessing
        {
            get
            {
                return numTasks != 0;
            }
        }

        private List<InventoryModel> inventoryModels;

        /// <summary>
        /// Private, so instances are built only by Show, which supplies the window's view and the
        /// services.
        /// </summary>
        private ModifyInventoryItemController(IUmsView view, IUmsMessageService messageService, IUmsErrorService errorService, InventoryItem inventoryItem)
           : base(view, messageService, errorService)
        {
            ViewModel = new ModifyInventoryItemViewModel();

            using (ViewModel.DeferUpdate())
            {
                ViewModel.CurrentInventoryItem = inventoryItem;
            }
        }

        public override bool Initialize()
        {
            // Validation starts off. Load's result decides whether Show opens the dialog at all.
            ValidationEnabled = false;

            return Load();
        }

        protected override bool PersistCore()
        {
            try
            {
                // Works on a deep clone, so the view model's item keeps its old model if the
                // server call throws.
                var modifiedInventoryItem = ViewModel.CurrentInventoryItem.DeepCloneEx();
                modifiedInventoryItem.InventoryModel = ViewModel.SelectedInventoryModel;

                var inventoryItem = RemoteObjects.Invoke<IInventory, InventoryItem>(i => i.SetInventoryModel(
                    modifiedInventoryItem, AccessManager.UserIDNo));

                // A null reply leaves the current item in place, and true is returned either way.
                if (inventoryItem != null)
                {
                    ViewModel.CurrentInventoryItem = inventoryItem;
                }

                return true;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
                return false;
            }
        }

        protected override bool RefreshCore()
        {
            return true;
        }

        protected override bool CanPersist()
        {
            return base.CanPersist();
        }

        public static ModifyItemResult Show(IWin32Window owner, InventoryItem currentInventoryItem)
        {
            var inventoryWindow = new ModifyInventoryItemWindow();

            var messageService = new UmsMessageService(inventoryWindow);
            var errorSevice = new UmsErrorService(null);

            var controller = new ModifyInventoryItemController(inventoryWindow.View, messageService, errorSevice, currentInventoryItem);
            inventoryWindow.DataContext = controller;

            inventoryWindow.OwnerForm = owner;

            if (!controller.Initialize())
            {
                return new ModifyItemResult(false, null);
            }

            // ShowDialog returns a nullable bool, and null counts as false. The item handed back
            // is the one PersistCore last stored, or the original if nothing was saved.
            return new ModifyItemResult(inventoryWindow.ShowDialog() ?? false, controller.ViewModel.CurrentInventoryItem);
        }

        private bool Load()
        {
            try
            {
                NotifyTaskStarted();

                var inventoryItemId = ViewModel.CurrentInventoryItem.InventoryItemID;
                var inventoryModelId = ViewModel.CurrentInventoryItem.InventoryModel.InventoryModelID;

                // The final order is by ModelNo. Because OrderBy is stable, models with equal
                // ModelNo keep the manufacturer order, with a null manufacturer sorting as an
                // empty string.
                inventoryModels = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryModel>>(i => i.ListInventoryModelsForInventoryItem(inventoryItemId))
                   .Where(m => m.InventoryModelID != inventoryModelId)
                   .OrderBy(m => m.Manufacturer == null ? "" : m.Manufacturer.ManufacturerDesc)
                   .OrderBy(m => m.ModelNo)
                   .ToList();

                // For example, if the server lists only the item's current model, the filter
                // leaves none. The user is told so, and Show returns a failed result without
                // opening the window.
                if (inventoryModels.Count < 1)
                {
                    MessageService.ShowInformation("No compatible models found.");
                    return false;
                }

                using (ViewModel.DeferUpdate())
                {
                    ViewModel.InventoryModels = inventoryModels;
                }
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
            }
            finally
            {
                NotifyTaskFinished();
            }

            return true;
        }

        private void NotifyTaskStarted()
        {
            // Interlocked keeps the counter consistent across threads. Each start must pair with a
            // finish, which Load's finally ensures.
            Interlocked.Increment(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }
        private void NotifyTaskFinished()
        {
            Interlocked.Decrement(ref numTasks);
            OnPropertyChanged(() => IsProcessing);
        }
    }

    /// <summary>
    /// Outcome of Show. Success is the dialog result, and Result is the item after any save, or
    /// null when the dialog never opened.
    /// </summary>
    public class ModifyItemResult
    {
        public ModifyItemResult(bool success, InventoryItem result)
        {
            this.Success = success;
            this.Result = result;
        }

        public bool Success { get; private set; }
        public InventoryItem Result { get; private set; }
    }
}
