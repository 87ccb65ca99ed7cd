/*
 * Drives a setup screen that lists isolation conditions fetched through IDeviceUtils and lets the
 * user add, edit or delete them. Show asks the MDI host to open the form through one shared
 * helper, which builds the presenter form, wires a new controller to its view with message and
 * error services, and runs Initialize, disposing the form if that returns false. Initialize calls
 * Refresh, which replaces the whole ViewModel with a freshly loaded list, and only then binds the
 * view and sets its title. Add and edit hand off to IsolationConditionController dialogs and
 * refresh when they report a result. Delete calls the remote service directly. In delete, Refresh
 * and Initialize, exceptions become user messages through the error service rather than
 * propagating.
 */
using System;
using System.Linq;
using System.Text;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Client.Forms.Inventory;
using NORDABEX.UMS.Client.ViewModels.Inventory;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Client.Utils;

namespace NORDABEX.UMS.Client.Controllers.Inventory
{
    public class SetupIsolationConditionController : UmsCodeSetupControllerBase<SetupIsolationConditionViewModel>
    {
        /// <summary>
        /// Private, so controllers are only built inside this class; the nested helper does so when
        /// the form is created.
        /// </summary>
        private SetupIsolationConditionController(FWK.UI.Views.IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }

        protected override UMSActivity Activity
        {
            get
            {
                return UMSActivity.AMSSetupIsolationCondition;
            }
        }

        /// <summary>
        /// The dialog returns a nullable value; any non-null result reloads the list, whatever its
        /// value, while null leaves the screen as it is.
        /// </summary>
        protected override void DoAddCore()
        {
            var refreshNote = IsolationConditionController.AddNewIsolationCondition(View.Presenter as System.Windows.Forms.IWin32Window);
            if (refreshNote.HasValue)
            {
                Refresh();
            }
        }



        protected override void DoEditCore()
        {
            // Reads SelectedItem without its own null check; CanEditCore returns false when
            // nothing is selected.
            var refreshNote = IsolationConditionController.EditIsolationCondition(View.Presenter as System.Windows.Forms.IWin32Window, ViewModel.SelectedItem.IsolationConditionID);
            if (refreshNote.HasValue)
            {
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // Converts the selected view model back to its model and sends it to the remote
                // delete.
                RemoteObjects.Invoke<IDeviceUtils>(
                    delegate(IDeviceUtils company)
                    {
                        company.DeleteIsolationCondition(ViewModel.SelectedItem.ToModel());
                    });

                // Reached only when the remote delete did not throw, so a failed delete leaves the
                // current list on screen.
                Refresh();
            }
            catch (ExceptionManager.FacadeException fex)
            {

                // Handled the same way as the general catch below; the error service turns the
                // exception into user-facing text.
                string msg = ErrorService.GetErrorMessage(fex);
                MessageService.ShowError(msg);
            }
            catch (Exception ex)
            {
                string msg = ErrorService.GetErrorMessage(ex);
                MessageService.ShowError(msg);
            }
        }

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override bool CanEditCore()
        {
            return base.CanEditCore() && ViewModel.SelectedItem != null;
        }

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && ViewModel.SelectedItem != null;
        }


        /// <summary>
        /// Returns true after a successful reload, or false after showing the error, so callers can
        /// tell whether the screen holds fresh data.
        /// </summary>
        public override bool Refresh()
        {

            try
            {

                var isolationConditions = RemoteObjects.Invoke<IDeviceUtils, ModelCollection<IsolationCondition>>(
                    delegate (IDeviceUtils du)
                    {
                        return du.GetIsolationConditions();
                    });

                // Builds a new view model around the wrapped models and assigns it, replacing the
                // previous one rather than updating it.
                ViewModel = new SetupIsolationConditionViewModel(from p in isolationConditions
                                                                 select IsolationConditionViewModel.FromModel(p));



                return true;
            }
            catch (ExceptionManager.FacadeException fex)
            {

                string msg = ErrorService.GetErrorMessage(fex);
                MessageService.ShowError(msg);
            }
            catch (Exception ex)
            {
                string msg = ErrorService.GetErrorMessage(ex);
                MessageService.ShowError(msg);
            }
            return false;
        }

        /// <summary>
        /// A Refresh failure has already been reported and returns false here without binding the
        /// view, which makes CreateInstance dispose the form.
        /// </summary>
        public override bool Initialize()
        {
            try
            {

                if (Refresh())
                {
                    // The view binds to the controller itself, not to the view model.
                    View.DataContext = this;

                    View.Presenter.Text = ResourceHolder.GetString("SetupIsolationCondition");


                    return true;
                }
            }
            catch (ExceptionManager.FacadeException fex)
            {

                string msg = ErrorService.GetErrorMessage(fex);
                MessageService.ShowError(msg);
            }
            catch (Exception ex)
            {
                string msg = ErrorService.GetErrorMessage(ex);
                MessageService.ShowError(msg);
            }
            return false;
        }

        public static void Show()
        {
            AccessManager.CUSIMDI.ShowFormEx(SetupIsolationConditionPresenterHelper.Instance, UMSActivity.AMSSetupIsolationCondition, ShowWindowStyle.Maximized);
        }

        private class SetupIsolationConditionPresenterHelper : IFormInstanceController<SetupIsolationConditionPresenter>
        {
            /// <summary>
            /// Created on first access and reused for every later Show call.
            /// </summary>
            private static SetupIsolationConditionPresenterHelper _instance;
            public static SetupIsolationConditionPresenterHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SetupIsolationConditionPresenterHelper();
                    }
                    return _instance;
                }
            }
            public string CustomName
            {
                get
                {
                    return ResourceHolder.GetString("SetupIsolationCondition");
                }
            }

            /// <summary>
            /// Returns null instead of a form when Initialize fails, after disposing the form it
            /// created.
            /// </summary>
            public SetupIsolationConditionPresenter CreateInstance()
            {
                var form = new SetupIsolationConditionPresenter();
                var controller = new SetupIsolationConditionController(form.View, new Services.UmsMessageService(form), new Services.UmsErrorService(form));
                if (controller.Initialize())
                {
                    return form;
                }
                else
                {
                    form.Dispose();
                    return null;
                }
            }
        }
    }
}
