/*
 * Lists phone types in an MDI child form and lets the user add, edit and delete them. Add and edit
 * open the PhoneTypeController dialog, which returns the saved ID, or 0 when nothing was saved;
 * the list reloads only for a nonzero result. Delete and Refresh call the remote service directly
 * and report any failure through the message and error services instead of throwing. Show goes
 * through a lazily created helper whose CreateInstance builds the presenter and controller and
 * disposes the form when Initialize fails.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.PhoneTypes;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Common.Information;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Models;
using static NORDABEX.UMS.FWK.UI.AccessManager;

namespace NORDABEX.UMS.Client.Controllers.PhoneTypes
{
    /// <summary>
    /// This class represents a controller for the 'Setup Phone Type' form.
    /// </summary>
    public class SetupPhoneTypesController : UmsCodeSetupControllerBase<SetupPhoneTypeViewModel>
    {
        protected override UMSActivity Activity
        {
            get
            {
                return UMSActivity.SetupPhoneType;
            }
        }
     
        private SetupPhoneTypesController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
            
        }

        protected override void DoAddCore()
        {
            // AddNewPhoneType returns 0 when the dialog is not confirmed, so only a saved phone
            // type triggers a reload.
            if (PhoneTypeController.AddNewPhoneType(this.View.Presenter as IWin32Window) != 0)
            {
                Refresh();
            }
        }

        protected override void DoEditCore()
        {
            // Passes the selected row's ID; a nonzero return is the saved ID, while 0 means the
            // dialog was cancelled.
            if (PhoneTypeController.EditPhoneType(this.View.Presenter as IWin32Window, this.ViewModel.SelectedItem.PhoneTypeID) != 0)
            {
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // Refresh sits inside the try, so the list reloads only after a successful delete;
                // a failed delete leaves the list as it was and shows the error.
                RemoteObjects.Invoke<ICommonUtils>(phoneType => phoneType.DeletePhoneType(this.ViewModel.SelectedItem.ToModel()));
                Refresh();
            }
            catch (FacadeException ex)
            {
                // FacadeException and the general Exception are handled the same way, with the
                // message taken from the error service.
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {

                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
        }

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override bool CanEditCore()
        {
            return base.CanEditCore() && this.ViewModel.SelectedItem != null;
            
        }

        protected override bool CanDeleteCore()
        {
            // System phone types cannot be deleted from here, and deletion also requires a
            // selected row.
            return base.CanDeleteCore() && this.ViewModel.SelectedItem != null && !this.ViewModel.SelectedItem.IsSystem;
        }

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public override bool Refresh()
        {
            try
            {
                // The full list is fetched again, and the view model is replaced rather than
                // updated in place.
                ModelCollection<PhoneType> pharsesCol = RemoteObjects.Invoke<ICommonUtils, ModelCollection<PhoneType>>(du => du.GetPhoneTypes());

                ViewModel = new SetupPhoneTypeViewModel(pharsesCol.Select(p => PhoneTypeViewModel.FromModel(p)));
                return true;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {

                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            // Reached only after an error has been shown, so callers get false with the user
            // already told why.
            return false;
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override bool Initialize()
        {
            try
            {
                // The data context and window title are set only when the first load succeeds;
                // otherwise Initialize returns false and CreateInstance disposes the form.
                if (this.Refresh())
                {
                    this.View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("SetupPhoneType");
                    return true;
                }
                return false;
            }
            catch (FacadeException ex)
            {
                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            catch (Exception ex)
            {

                MessageService.ShowError(this.ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        /// <summary>
        /// Shows this instance, if it is already opened it calls 'BringToFront()'.
        /// </summary>
        public static void Show()
        {
            CUSIMDI.ShowFormEx<SetupPhoneTypePresenter>(SetupPhoneTypePresenterHelper.Instance, UMSActivity.SetupPhoneType, ShowWindowStyle.MdiChild);
        }

        private class SetupPhoneTypePresenterHelper : IFormInstanceController<SetupPhoneTypePresenter>
        {
            private static SetupPhoneTypePresenterHelper _instance;

            public static SetupPhoneTypePresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        // Created on first access; later calls return the same helper.
                        _instance = new SetupPhoneTypePresenterHelper();
                    }
                    return _instance;
                }
            }
            
            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("SetupPhoneType");
                }
            }

            public SetupPhoneTypePresenter CreateInstance()
            {
                var frmSetupPhoneType = new SetupPhoneTypePresenter();
                var controller = new SetupPhoneTypesController(frmSetupPhoneType.View, new UmsMessageService(frmSetupPhoneType), new UmsErrorService(frmSetupPhoneType));
                // On failure the form is disposed and null is returned, so callers never receive a
                // form whose controller failed to load.
                if (controller.Initialize())
                {
                    return frmSetupPhoneType;
                }
                else
                {
                    frmSetupPhoneType.Dispose();
                    return null;
                }
            }
        }
    }
}
