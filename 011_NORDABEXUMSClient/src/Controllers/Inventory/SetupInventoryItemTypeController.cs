/*
 * Backs a list screen for the signed-in company's inventory item types, with add, edit and delete
 * commands. The constructor is private: Show hands a lazily created helper to the main MDI window,
 * and the helper's CreateInstance builds the presenter form and a controller. It keeps the form
 * only if Initialize succeeds. Refresh replaces the whole view model with a fresh list from the
 * inventory service, and a successful add, edit or delete calls it so the list matches the server.
 * Add and edit open the separate item type dialog; delete goes straight to the service.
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
using NORDABEX.UMS.Shared.Models.Inventory;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{  
    public class SetupInventoryItemTypeController : UmsCodeSetupControllerBase<SetupInventoryItemTypeViewModel>
    {
        #region Constructors
        private SetupInventoryItemTypeController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region Overrides
        protected override UMSActivity Activity
        {
            // This is the same activity value that Show passes to ShowFormEx.
            get { return UMSActivity.SetupInventoryItemType; }
        }

        protected override void DoAddCore()
        {
            // The presenter is passed as the dialog owner through 'as', so a presenter that is not
            // an IWin32Window gives a null owner. The list reloads only when the dialog reports
            // true.
            if (InventoryItemTypeController.AddNewInventoryItemType(View.Presenter as System.Windows.Forms.IWin32Window))
            {
                // refresh the gui
                Refresh();
            }
        }

        protected override void DoEditCore()
        {
            // Reads the selected item's ID; CanEditCore only allows this when an item is selected.
            if (InventoryItemTypeController.EditInventoryItemType(View.Presenter as System.Windows.Forms.IWin32Window, ViewModel.SelectedItem.InventoryItemTypeID))
            {
                // refresh the gui
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // The selected item's model is sent as it is. On success the list reloads; on
                // failure the error is shown and the list is left as it was.
                RemoteObjects.Invoke<IInventory>(inventory => inventory.DeleteInventoryItemType(ViewModel.SelectedItem.Model));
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

        protected override bool CanAddCore()
        {
            // Adding needs no selection, so only the base rules apply.
            return base.CanAddCore();
        }

        protected override bool CanEditCore()
        {
            // Edit and delete also require a selected row, because DoEditCore and DoDeleteCore
            // read it.
            return base.CanEditCore() && ViewModel.SelectedItem != null;
        }

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && ViewModel.SelectedItem != null;
        }

        public override bool Refresh()
        {
            try
            {
                // Lists the types for AccessManager.CompanyID and wraps each model in an
                // InventoryItemTypeViewModel. The result replaces the previous view model rather
                // than updating it in place.
                ViewModel = new SetupInventoryItemTypeViewModel(RemoteObjects.Invoke<IInventory, ModelCollection<InventoryItemType>>(r => r.ListInventoryItemTypes(AccessManager.CompanyID)).Select(p => new InventoryItemTypeViewModel(p)));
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
                // Refresh reports its own errors and returns false, so the view is bound and
                // titled only when the list loaded. The catches here cover the binding and title
                // steps.
                if (Refresh())
                {
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("SetupInventoryItemType");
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
            AccessManager.CUSIMDI.ShowFormEx(SetupInventoryItemTypePresenterHelper.Instance, UMSActivity.SetupInventoryItemType);
        }
        #endregion

        #region Nested type SetupInventoryItemTypePresenterHelper
        /// <summary>
        /// Passed to ShowFormEx as the factory for the presenter form. One instance is created on
        /// first access to Instance and reused after that.
        /// </summary>
        private class SetupInventoryItemTypePresenterHelper : IFormInstanceController<Forms.Inventory.SetupInventoryItemTypePresenter>
        {
            private static SetupInventoryItemTypePresenterHelper _instance = null;

            public static SetupInventoryItemTypePresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                        _instance = new SetupInventoryItemTypePresenterHelper();
                    return _instance;
                }
            }

            public string CustomName
            {
                get { return ResourceHolder.GetString("SetupInventoryItemType"); }
            }

            /// <summary>
            /// Create a copy of the presenter.
            /// </summary>
            /// <returns></returns>
            public Forms.Inventory.SetupInventoryItemTypePresenter CreateInstance()
            {
                var frm = new Forms.Inventory.SetupInventoryItemTypePresenter();
                // The controller is not stored in a local variable: Initialize sets
                // View.DataContext to it, which is how the form keeps it. If Initialize fails, the
                // form is disposed and null is returned.
                if (new SetupInventoryItemTypeController(frm.View, new UmsMessageService(frm), new UmsErrorService(frm)).Initialize())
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
