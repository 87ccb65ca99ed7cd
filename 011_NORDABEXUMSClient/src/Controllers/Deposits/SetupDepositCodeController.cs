/*
 * Runs a setup screen that lists the current company's deposit codes and lets the user add, edit
 * and delete them. The nested helper's CreateInstance builds a presenter and a controller bound to
 * its view, and returns the presenter only when Initialize succeeds. Initialize calls Refresh,
 * which reloads every code from the remote company service into a new view model. Add and edit
 * open DepositCodeController dialogs and reload only when they report a change. Delete calls the
 * remote service directly. Remote errors are shown through the message service, not rethrown.
 */
namespace NORDABEX.UMS.Client.Controllers.Deposits
{
    using NORDABEX.UMS.Client.Forms.Deposits;
    using NORDABEX.UMS.Client.Services;
    using NORDABEX.UMS.Client.Utils;
    using NORDABEX.UMS.Client.ViewModels.Deposits;
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.FWK.UI;
    using NORDABEX.UMS.FWK.UI.Controllers;
    using NORDABEX.UMS.FWK.UI.Views;
    using NORDABEX.UMS.Interfaces;
    using System;
    using System.Linq;

    public class SetupDepositCodeController : UmsCodeSetupControllerBase<SetupDepositCodeViewModel>
    {
        /// <summary>
        /// Gives the form host a display name and a factory for the presenter, and Show passes it
        /// the single shared instance.
        /// </summary>
        private class SetupDepositCodePresenterHelper : IFormInstanceController<SetupDepositCodePresenter>
        {
            private static SetupDepositCodePresenterHelper _instance = null;

            public static SetupDepositCodePresenterHelper Instance
            {
                get
                {
                    // Created on first access and reused by every later Show call.
                    if (_instance == null)
                        _instance = new SetupDepositCodePresenterHelper();
                    return _instance;
                }
            }

            public string CustomName
            {
                get { return ResourceHolder.GetString("SetupDepositCode"); }
            }

            public SetupDepositCodePresenter CreateInstance()
            {
                SetupDepositCodePresenter p = new SetupDepositCodePresenter();
                // The controller is not stored here; Initialize makes it reachable by setting the
                // view's DataContext.
                SetupDepositCodeController controller = new SetupDepositCodeController(p.View, new UmsMessageService(p), new UmsErrorService(p));
                if (controller.Initialize())
                    return p;
                // Initialize failed and its error was already shown, so the unused presenter is
                // released and the caller gets null.
                p.Dispose();
                return null;
            }
        }

        #region Private Constructors

        private SetupDepositCodeController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc)
            : base(uView, uMsgSvc, uErrSvc)
        {
        }
        #endregion

        #region Accept Common Property

        protected override UMSActivity Activity
        {
            get { return UMSActivity.SETUP_DEPOSIT_CODE; }
        }

        #endregion

        protected override void DoAddCore()
        {
            // The presenter is the dialog owner, and the list is reloaded only when the dialog
            // returns true.
            if (DepositCodeController.AddNewDepositCode(View.Presenter as System.Windows.Forms.IWin32Window))
            {
                Refresh();
            }
        }

        protected override void DoEditCore()
        {
            // Relies on CanEditCore having confirmed that SelectedItem is not null.
            if (DepositCodeController.EditDepositCode(View.Presenter as System.Windows.Forms.IWin32Window, ViewModel.SelectedItem.DepositID))
            {
                Refresh();
            }
        }

        protected override void DoDeleteCore()
        {
            try
            {
                RemoteObjects.Invoke<ICompany>(company =>
                {
                    // Refresh runs only if this call does not throw, so a failed delete leaves the
                    // displayed list as it was.
                    company.DeleteDepositCode(ViewModel.SelectedItem.Model);
                });

                Refresh();
            }
            catch (FacadeException fe)
            {
                // FacadeException is caught before Exception, so both paths show the error
                // service's message for it.
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
        }

        protected override bool CanAddCore()
        {
            return base.CanAddCore();
        }

        protected override bool CanEditCore()
        {
            return (base.CanEditCore() && ViewModel.SelectedItem != null);
        }

        protected override bool CanDeleteCore()
        {
            return (base.CanDeleteCore() && ViewModel.SelectedItem != null);
        }

        public override bool Refresh()
        {
            try
            {
                // Builds a whole new view model from the company's codes, with each model wrapped
                // in a DepositCodeViewModel.
                ViewModel = new SetupDepositCodeViewModel
                (
                    RemoteObjects.Invoke<ICompany, NORDABEX.UMS.Shared.Models.ModelCollection<NORDABEX.UMS.Shared.Models.Deposits.DepositCode>>(company => company.ListDepositsByCompany(AccessManager.CompanyID)).
                        Select(p => new DepositCodeViewModel(p))
                );

                return true;
            }
            catch (FacadeException fe)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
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
                // The DataContext and title are set only after the load succeeds; a failed load
                // leaves the view unbound and returns false.
                if (Refresh())
                {
                    View.DataContext = this;
                    View.Presenter.Text = ResourceHolder.GetString("SetupDepositCode");
                    return true;
                }
            }
            catch (FacadeException fe)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(fe));
            }
            catch (Exception ex)
            {
                MessageService.ShowError(ErrorService.GetErrorMessage(ex));
            }
            return false;
        }

        public static void Show()
        {
            // Passes the shared helper and this activity to the MDI host, which uses the helper to
            // create the form.
            AccessManager.CUSIMDI.ShowFormEx<SetupDepositCodePresenter>(SetupDepositCodePresenterHelper.Instance, UMSActivity.SETUP_DEPOSIT_CODE, ShowWindowStyle.Normal);
        }
    }
}
