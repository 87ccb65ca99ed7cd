using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Common.ViewModels.Common.Login;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;

namespace NORDABEX.UMS.Client.Common.Controllers.Common
{
    /// <summary>
    /// Login prompt controller. The view model supplies the credentials; an optional callback
    /// checks them in the background before the dialog closes.
    /// </summary>
    public class LoginController : UmsPersistController<LoginViewModel>
    {
        #region Declarations

        private BackgroundWorker _persistWorker;
        private Func<LoginViewModel, bool> _doPersist;

        #endregion /Declarations
        
        #region Properties

        public DelegateCommand DoPersistWorkCommand { get; private set; }
        
        #endregion /Properties

        #region Construction

        /// <summary>
        /// Initializes the controller
        /// </summary>
        /// <param name="uView">The view.</param>
        /// <param name="uMsgSvc">The user message service.</param>
        /// <param name="uErrSvc">The user error service.</param>
        /// <param name="doPersist">An optional method to persist the login and if successful will indicate the view should close with a true result. if null the view will close with a true result.</param>
        public LoginController(IUmsView uView, IUmsMessageService uMsgSvc, IUmsErrorService uErrSvc, Func<LoginViewModel, bool> doPersist = null)
            : base(uView, uMsgSvc, uErrSvc)
        {
            // Without a callback, the command closes the dialog with a true result straight away.
            if (doPersist == null)
            {
                DoPersistWorkCommand = PersistAndUnloadCommand;

                return;
            }

            _doPersist = doPersist;

            _persistWorker = new BackgroundWorker();
            _persistWorker.DoWork += PersistWorker_DoWork;
            _persistWorker.RunWorkerCompleted += PersistWorker_RunWorkerCompleted;

            // Disabled while the worker is busy, so a second run cannot start; RunWorkerAsync
            // would throw if the worker were still busy.
            DoPersistWorkCommand = new DelegateCommand(_persistWorker.RunWorkerAsync , () => (_persistWorker?.IsBusy == false) && (PersistAndUnloadCommand?.CanExecute() ?? false));
        }

        /// <summary>
        /// Shows the login view to the user to provide login information
        /// </summary>
        /// <param name="owner">The owner window</param>
        /// <param name="title">The title of the window</param>
        /// <param name="text">The instructional text to display in the view</param>
        /// <param name="model">The login information to start with</param>
        /// <param name="doPersist">An optional method to persist the login and if successful will indicate the view should close with a true result. if null the view will close with a true result.</param>
        /// <returns>The user login information <see cref="LoginDto"/> or null if the user cancelled the operation.</returns>
        public static LoginDto GetLoginInformation(IWin32Window owner, string title = null, string text = null, LoginDto model = null, Func<LoginViewModel, bool> doPersist = null)
        {
            using (var loginWindow = new LoginWindow { OwnerForm = owner ?? AccessManager.CUSIMDI })
            {
                var controller = new LoginController(loginWindow.View, new UmsMessageService(loginWindow), new UmsErrorService(), doPersist);
                controller.ViewModel = new LoginViewModel(model) { Text = text };
                controller.View.DataContext = controller;
                controller.View.Presenter.Text = string.IsNullOrWhiteSpace(title) ? Globalization.GetString(ClientLabelName.UmsCredentials) : title;
                
                // Null means the user cancelled; a true dialog result returns the model as it was
                // edited.
                if (!controller.Initialize() || loginWindow.ShowDialog() != true) return null;

                return controller.ViewModel.Model;
            }
        }
        #endregion /Construction

        #region Methods

        /// <summary>
        /// Performs no operation.
        /// </summary>
        /// <returns>true</returns>
        public override bool Initialize() { return true; }

        /// <summary>
        /// Doesn't perform anything.
        /// </summary>
        /// <returns>true</returns>
        protected override sealed bool PersistCore(){ return true; }

        /// <summary>
        /// Doesn't perform anything.
        /// </summary>
        /// <returns>true</returns>
        protected override bool RefreshCore() { return Initialize(); }

        /// <summary>
        /// Determines whether this instance can persist.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance can persist; otherwise, <c>false</c>.
        /// </returns>
        protected override bool CanPersist() { return base.CanPersist() && ViewModel?.IsValid == true; }

        protected override bool OnPresenterUnload()
        {
            // Clears the dirty flag so unloading does not prompt to save credentials.
            ResetHasChanges();

            return base.OnPresenterUnload();
        }
        protected override bool OnUnloadCore(bool? result)
        {
            ResetHasChanges();

            if (_persistWorker != null)
            {
                // Handlers are detached so the worker stops referencing this controller once it
                // unloads.
                _persistWorker.DoWork -= PersistWorker_DoWork;
                _persistWorker.RunWorkerCompleted -= PersistWorker_RunWorkerCompleted;
            }

            return base.OnUnloadCore(result);
        }
        #endregion /Methods

        #region Private Methods

        private void PersistWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Runs on a worker thread, so the callback must not touch UI objects.
                e.Result = _doPersist(ViewModel);
            }
            catch (Exception ex)
            {
                e.Result = false;

                Publisher.Publish(ex);

                // Shows the error from the worker thread, relying on the message service to deal
                // with threading.
                MessageService?.ShowError(ex?.Message ?? Globalization.GetMessage("ERR_GENERAL"));
            }
        }

        private void PersistWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            bool result;

            // A non-bool result, such as after an unhandled exception in DoWork, leaves the dialog
            // open without a change.
            if (e.Result is bool) result = (bool)e.Result;
            else return;

            if (result) PersistAndUnloadCommand.Execute();
            else ResetHasChanges();
        }
        #endregion /Private Methods
    }
}
