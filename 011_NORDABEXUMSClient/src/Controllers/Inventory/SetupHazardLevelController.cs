/*
 * Runs the setup screen that lists hazard levels and lets the user add, edit and delete them. A
 * nested singleton helper gives the form host a display name and a factory: the factory builds a
 * presenter, wraps its view in a new controller with message and error services, and hands the
 * presenter back only if Initialize succeeds. Initialize loads the list through Refresh before
 * binding the view and setting its title. Add and edit open separate dialogs and reload the list
 * when the dialog returns a value, while delete calls the remote device service and then reloads.
 * Failures in loading or deleting are shown to the user through the message service instead of
 * being thrown.
 */
using System;
using System.Linq;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class SetupHazardLevelController : UmsCodeSetupControllerBase<SetupHazardLevelViewModel>
    {

        private class SetupHazardLevelPresenterHelper : NORDABEX.UMS.FWK.UI.Controllers.IFormInstanceController<SetupHazardLevelPresenter>
        {

            /// <summary>
            /// Created on the first read of Instance and reused for every later read.
            /// </summary>
            private static SetupHazardLevelPresenterHelper _instance;

            public static SetupHazardLevelPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SetupHazardLevelPresenterHelper();
                    }
                    return _instance;
                }
            }
            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("SetupHazardLevel");
                }
            }
            /// <summary>
            /// Returns null after disposing the presenter when initialization fails, so the caller
            /// never receives a form whose list could not be loaded.
            /// </summary>
            public SetupHazardLevelPresenter CreateInstance()
            {
                var presenter = new SetupHazardLevelPresenter();
                if (new SetupHazardLevelController(presenter.View, new UmsMessageService(presenter), new UmsErrorService(presenter)).Initialize())
                {
                    return presenter;
                }
                else
                {
                    presenter.Dispose();
                    return null;
                }
            }
        }
        /// <summary>
        /// Private, so controllers are only built through the helper's CreateInstance.
        /// </summary>
        private SetupHazardLevelController(NORDABEX.UMS.FWK.UI.Views.IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
        }

        protected override NORDABEX.UMS.FWK.UI.UMSActivity Activity
        {
            get
            {
                return NORDABEX.UMS.FWK.UI.UMSActivity.SetupHazardLevel;
            }
        }

        protected override void DoAddCore()
        {
            // The list is reloaded only when the dialog yields a value; cancelling leaves the
            // current list as it is.
            var viewModel = HazardLevelController.AddNewHazardLevel(View.Presenter as System.Windows.Forms.IWin32Window);
            if (viewModel.HasValue)
            {
                Refresh();
            }
        }

        protected override void DoEditCore()
        {
            // Depends on CanEditCore having required a selected item before this runs.
            var viewModel = HazardLevelController.EditHazardLevel(View.Presenter as System.Windows.Forms.IWin32Window, ViewModel.SelectedItem.HazardLevelID);
            if (viewModel.HasValue)
            {
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // Refresh runs only if the delete call did not throw; on failure the list is left
                // unchanged and the error message is shown.
                RemoteObjects.Invoke<IDeviceUtils>(company => company.DeleteHazardLevel(ViewModel.SelectedItem.ToModel()));
                Refresh();
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override bool CanEditCore()
        {
            // Edit and delete both need a selected row on top of the base rules.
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
                var hazardLevels = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<HazardLevel>>(du => du.GetHazardLevels());
                // A new view model is built from the fetched list instead of updating the existing
                // one.
                ViewModel = new SetupHazardLevelViewModel(hazardLevels.Select(p => HazardLevelViewModel.FromModel(p)));
                return true;
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            // Reached only after an error has already been shown.
            return false;
        }

        public override bool Initialize()
        {
            try
            {
                // The data context and title are set only after a successful load; if Refresh
                // returns false, Initialize returns false and CreateInstance disposes the
                // presenter.
                if (Refresh())
                {
                    this.View.DataContext = this;
                    this.View.Presenter.Text = ResourceHolder.GetString("SetupHazardLevel");
                    return true;
                }
            }
            catch (FacadeException ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {
                this.MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            return false;
        }
        public static void Show()
        {
            // The MDI host receives the singleton helper and uses it to create the form.
            AccessManager.CUSIMDI.ShowFormEx(SetupHazardLevelPresenterHelper.Instance, UMSActivity.SetupHazardLevel);
        }
    }
}
