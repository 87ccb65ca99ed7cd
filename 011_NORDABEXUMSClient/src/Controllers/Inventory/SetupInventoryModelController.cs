/*
 * Backs a setup screen that lists the company's inventory models with add, edit and delete
 * actions. Show asks the main window host to open the screen through a nested singleton helper,
 * whose CreateInstance wires a presenter, the services and this controller together. Load fetches
 * a light list of the company's models and replaces the whole view model. Add, edit and delete
 * each call Load afterwards and then set the selection on the new view model. Adding and editing
 * go through InventoryModelController dialogs, which return the affected model's ID or null.
 */
using NORDABEX.UMS.Client.Common.Controllers;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Inventory;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.Client;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class SetupInventoryModelController :
        UmsCodeSetupControllerBase<SetupInventoryModelViewModel>
    {


        /// <summary>
        /// Factory handed to the host. It builds a new presenter on each CreateInstance call, while
        /// a single helper is shared through Instance.
        /// </summary>
        private class SetupInventoryModelPresenterHelper : IFormInstanceController<SetupInventoryModelPresenter>
        {
            public SetupInventoryModelPresenterHelper()
            { }
            private static SetupInventoryModelPresenterHelper _instance;

            public static SetupInventoryModelPresenterHelper Instance
            {
                get
                {
                    // Created lazily on first access.
                    if (_instance == null)
                        _instance = new SetupInventoryModelPresenterHelper();
                    return _instance;
                }
            }

            public string CustomName { get { return "Setup Inventory Model"; } }

            public SetupInventoryModelPresenter CreateInstance()
            {
                var shell = new SetupInventoryModelPresenter();
                var view = shell.View;

                var messageService = new UmsMessageService(shell);
                var errorService = new UmsErrorService(shell);
                var controller = new SetupInventoryModelController(view, messageService, errorService);

                view.DataContext = controller;

                // A failed Initialize disposes the presenter and returns null. Since this
                // controller's Initialize always returns true, the presenter is returned.
                if (controller.Initialize())
                    return shell;

                shell.Dispose();

                return null;
            }
        }

        private SetupInventoryModelController(IUmsView view, IUmsMessageService messageService,
            IUmsErrorService errorService) : base(view, messageService, errorService)
        {

        }

        protected override UMSActivity Activity
        {
            get { return UMSActivity.SetupInventoryModel; }
        }

        protected override void DoAddCore()
        {
            try
            {
                var modelID = InventoryModelController.AddNewInventoryModel(Owner);
                // Null means the dialog reported no model, so nothing reloads. The selection is
                // set after Load because Load swaps in a new view model.
                if (modelID != null)
                {
                    Load();
                    ViewModel.SelectedModel = ViewModel.Models.FirstOrDefault(x => x.InventoryModelID == modelID);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }

        protected override void DoEditCore()
        {
            try
            {
                // Assumes a selection exists, which CanEditCore requires.
                var modelID = InventoryModelController.EditInventoryModel(Owner, ViewModel.SelectedModel.InventoryModelID);
                if (modelID != null)
                {
                    Load();
                    ViewModel.SelectedModel = ViewModel.Models.FirstOrDefault(x => x.InventoryModelID == modelID);
                }
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }

        protected override bool CanEditCore()
        {
            return ViewModel.SelectedModel != null && base.CanEditCore();
        }

        protected override void DoDeleteCore()
        {
            try
            {
                var model = ViewModel.SelectedModel;
                if (model == null)
                    return;
                var modelModel = model.ToModel();

                // A model with ID 0 is removed only from the list; any other is deleted on the
                // server first.
                if (modelModel.InventoryModelID != 0)
                {
                    RemoteObjects.Invoke<IInventory>(objInventory => objInventory.DeleteInventoryModel(modelModel));
                }

                // The model is removed locally and the list is then reloaded from the server. The
                // first model, or null if none remain, becomes selected.
                ViewModel.Models.Remove(model);
                Load();
                ViewModel.SelectedModel = ViewModel.Models.FirstOrDefault();
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }

        public override bool Initialize()
        {
            // Load failures are only shown as messages, so Initialize returns true regardless.
            Load();
            return true;
        }

        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(SetupInventoryModelController.SetupInventoryModelPresenterHelper.Instance,
                UMSActivity.SetupInventoryModel);
        }

        private void Load()
        {
            try
            {
                var models = RemoteObjects.Invoke<IInventory, ModelCollection<InventoryModel>>(objInventory =>
                    objInventory.ListInventoryModelsForCompanyLight(AccessManager.CompanyID));

                // Each call creates a fresh view model and drops any selection, so callers
                // reselect afterwards. On a FacadeException the previous view model is kept.
                ViewModel = new SetupInventoryModelViewModel(models);
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(ex.Message);
            }
        }
    }
}
