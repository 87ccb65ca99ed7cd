/*
 * Backs a list screen for the signed-in company's manufacturers, with add, edit and delete
 * commands, opened through the main MDI window. Show passes a lazily created helper to ShowFormEx.
 * The helper's CreateInstance builds the presenter and a controller, and returns the form only
 * when Initialize loads the list. Add and edit go through ManufacturerController's modal dialog
 * and reload the list when it returns a positive ID. Delete calls the inventory service directly
 * and reloads on success, and a successful Refresh swaps in a new view model built from the server
 * list.
 */
using System;
using System.Linq;
using System.Windows;
using NORDABEX.UMS.Client.Properties;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{  
    public class SetupManufacturerController : UmsCodeSetupControllerBase<SetupManufacturerViewModel>
    {
        #region Constructors
        private SetupManufacturerController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region Overrides
        protected override UMSActivity Activity
        {
            // This is the same activity value that Show passes to ShowFormEx.
            get { return UMSActivity.SetupManufacturer; }
        }

        protected override bool CanAddCore()
        {
            // Adding needs no selected row, so only the base rules apply.
            return base.CanAddCore();
        }

        protected override void DoAddCore()
        {
            var result = ManufacturerController.AddNewManufacturer(View.Presenter as System.Windows.Forms.IWin32Window);
            // The dialog returns null when it is closed without true. The list reloads only for a
            // non-null ID above zero, so 12 reloads while null or 0 does not.
            if (result != null && result > 0)
            {
                Refresh();
            }
        }

        protected override bool CanEditCore()
        {
            // Edit and delete require a selection because their Do methods read
            // ViewModel.SelectedItem.
            return base.CanEditCore() && ViewModel.SelectedItem != null;
        }

        protected override void DoEditCore()
        {
            // Passes the selected view model itself instead of an ID. ManufacturerController does
            // not fetch the record again, so the dialog opens on the data already loaded in the
            // list.
            var result = ManufacturerController.EditManufacturer(View.Presenter as System.Windows.Forms.IWin32Window, ViewModel.SelectedItem);
            if (result != null && result > 0)
            {
                Refresh();
            }
        }

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && ViewModel.SelectedItem != null;
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // On failure the error is shown and the list is not reloaded.
                RemoteObjects.Invoke<IInventory>(inventory => inventory.DeleteManufacturer(ViewModel.SelectedItem.Model));
                Refresh();
            }
            catch (FacadeException error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
        }

        public override bool Refresh()
        {
            try
            {
                // Wraps each server model in a ManufacturerViewModel. These are the objects
                // DoEditCore later hands to the edit dialog.
                ViewModel = new SetupManufacturerViewModel(RemoteObjects.Invoke<IInventory, ModelCollection<NORDABEX.UMS.Shared.Models.Manufacturer>>(r => r.ListManufacturers(AccessManager.CompanyID)).Select(m => new ManufacturerViewModel(m)));
                return true;
            }
            catch (FacadeException error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }

            return false;
        }

        public override bool Initialize()
        {
            try
            {
                // Refresh catches and reports its own errors, so a false result means the failure
                // was already shown and the view is left unbound.
                if (Refresh())
                {
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("SetupManufacturer");
                    return true;
                }

            }
            catch (FacadeException error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }
            catch (Exception error)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(error));
            }

            return false;
        }
        #endregion

        #region Public Methods
        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(SetupManufacturerPresenterHelper.Instance, UMSActivity.SetupManufacturer);
        }
        #endregion

        #region Nested type SetupManufacturerPresenterHelper
        /// <summary>
        /// Factory for the presenter form that ShowFormEx receives. A single instance is created on
        /// first access to Instance and reused after that.
        /// </summary>
        private class SetupManufacturerPresenterHelper : IFormInstanceController<Forms.Inventory.SetupManufacturerPresenter>
        {
            public static SetupManufacturerPresenterHelper _instance = null;

            public static SetupManufacturerPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                        _instance = new SetupManufacturerPresenterHelper();
                    return _instance;
                }
            }

            public string CustomName
            {
                get { return ResourceHolder.GetString("SetupManufacturer"); }
            }

            /// <summary>
            /// Create a copy of the presenter.
            /// </summary>
            /// <returns></returns>
            public Forms.Inventory.SetupManufacturerPresenter CreateInstance()
            {
                var frm = new Forms.Inventory.SetupManufacturerPresenter();
                // Initialize binds the view to the new controller, which keeps the controller
                // reachable through the form without a local variable. On failure the form is
                // disposed and null is returned, so no half-loaded screen is shown.
                if (new SetupManufacturerController(frm.View, new UmsMessageService(frm), new UmsErrorService(frm)).Initialize())
                {
                    return frm;
                }

                frm.Dispose();
                return null;
            }
        }
        #endregion
    }
}
