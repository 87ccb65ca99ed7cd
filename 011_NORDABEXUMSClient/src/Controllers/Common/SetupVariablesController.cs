/*
 * Lists, adds, edits and deletes the setup variables of the current company in a maximized MDI
 * child window. Show gives the MDI container a single helper, whose CreateInstance builds the host
 * form and a controller and returns the form only when Initialize succeeds. Initialize depends on
 * Refresh loading the variable list from the remote ICommonUtils service. Add and edit go through
 * VariableController dialogs and reload the list only when a positive id comes back, while delete
 * calls the remote service directly and then reloads. Remote failures are shown through the
 * message service and reported as a false result rather than thrown.
 */
using NORDABEX.UMS.Client.Forms.Common;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Controllers;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.ExceptionManager;
using System;

namespace NORDABEX.UMS.Client.Controllers.Common
{
    public class SetupVariablesController : UmsCodeSetupControllerBase<SetupVariablesViewModel>
    {
        /// <summary>
        /// Host view helper for use with <see cref="AccessManager"/>
        /// </summary>
        private class SetupVariablesHostHelper : IFormInstanceController<SetupVariablesHost>
        {
            /// <summary>
            /// Created lazily on first access, with no locking, and then reused by every call to
            /// Show.
            /// </summary>
            private static SetupVariablesHostHelper _instance;
            public static SetupVariablesHostHelper Instance
            {
                get
                {
                    if (_instance == null)
                    {
                        _instance = new SetupVariablesHostHelper();
                    }
                    return _instance;
                }
            }

            public string CustomName => ResourceHolder.GetString("SetupVariables");

            public SetupVariablesHost CreateInstance()
            {
                SetupVariablesHost newDlg = new SetupVariablesHost();
                var ctrl = new SetupVariablesController(newDlg.View, new Services.UmsMessageService(newDlg), new Services.UmsErrorService(newDlg));
                // When Initialize fails, the error has already been shown, so the form is disposed
                // and null is returned instead of an empty window.
                if (ctrl.Initialize())
                {
                    return newDlg;
                }
                newDlg.Dispose();
                return null;
            }
        }

        /// <summary>
        /// Private, so instances are only built through the host helper's CreateInstance.
        /// </summary>
        private SetupVariablesController(IUmsView uView, Services.IUmsMessageService uMsgSvc, Services.IUmsErrorService uErrSvc) : base(uView, uMsgSvc, uErrSvc)
        {
        }

        protected override UMSActivity Activity => UMSActivity.SETUP_VARIABLES;

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override void DoAddCore()
        {
            // The dialog's return value is taken as the saved variable's id; null, zero or a
            // negative value counts as no change, so the list is not reloaded.
            int? newId = VariableController.AddNewVariable(this.View.Presenter as System.Windows.Forms.IWin32Window);
            if (newId != null && newId > 0)
            {
                Refresh();
            }
        }

        protected override bool CanEditCore()
        {
            // Edit and delete need a selected row, because DoEditCore and DoDeleteCore read
            // SelectedItem.Id and SelectedItem.Model directly.
            return base.CanEditCore() && this.ViewModel.SelectedItem != null;
        }

        protected override void DoEditCore()
        {
            int? editId = VariableController.EditVariable(this.View.Presenter as System.Windows.Forms.IWin32Window, this.ViewModel.SelectedItem.Id);
            if (editId != null && editId > 0)
            {
                Refresh();
            }
        }

        protected override bool CanDeleteCore()
        {
            return base.CanDeleteCore() && this.ViewModel.SelectedItem != null;
        }

        protected override void DoDeleteCore()
        {
            try
            {
                // Refresh runs only if the remote delete returned without throwing, so a failed
                // delete leaves the current list on screen.
                RemoteObjects.Invoke<ICommonUtils>((c) =>
                {
                    c.DeleteVariable(this.ViewModel.SelectedItem.Model);
                });
                Refresh();
            }
            catch (FacadeException fex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fex));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
        }

        public override bool Refresh()
        {
            try
            {
                // Builds a whole new view model from the company's variables instead of updating
                // the old one, so the previous selection is not carried over.
                this.ViewModel = RemoteObjects.Invoke((ICommonUtils commonUtils) =>
                {
                    return new SetupVariablesViewModel(new VariableViewModelCollection(commonUtils.ListVariables(AccessManager.CompanyID)));
                });
                return true;
            }
            catch (FacadeException fex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fex));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        public override bool Initialize()
        {
            try
            {
                // DataContext and the window title are set only after a successful load, and these
                // catch blocks cover the steps after Refresh, which handles its own errors.
                if (Refresh())
                {
                    this.View.DataContext = this;
                    this.View.Presenter.Text = ResourceHolder.GetString("SetupVariables");
                    return true;
                }
            }
            catch (FacadeException fex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fex));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        public static void Show()
        {
            // Shows the form maximized inside the MDI container, with the helper acting as both
            // form factory and name source.
            AccessManager.CUSIMDI.ShowFormEx<SetupVariablesHost>(SetupVariablesHostHelper.Instance, UMSActivity.SETUP_VARIABLES, FWK.UI.ShowWindowStyle.MAXIMIZED);
        }
    }
}
