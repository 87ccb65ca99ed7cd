/*
 * Backs an administration form for relay server setup. During a refresh it loads the first
 * configured relay server, then that server's company credentials, then the client credentials
 * stored under them, all through the administration service. It exposes commands to configure the
 * server and to add, edit, delete, test and close. Each dialog that returns true triggers a full
 * reload. Deleting a client removes the stored record first and then the account on the relay
 * server, re-inserting the record if the relay step fails. Certificate errors are bypassed only
 * when the server is set to ignore them.
 */
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Windows;
using System.Windows.Input;
using NORDABEX.UMS.Client.Common.ViewModels.Common.FilterConditions;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.Relay;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using Nordabex.Ums.Security.Cryptography;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;
using ErrorType = NORDABEX.UMS.Client.Utils.Enumerations.ErrorType;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    /// Every command except Close requires an administrator. Add, edit, delete and test also
    /// require company credentials whose IsNew is false, because client credentials hang off a
    /// saved company record.
    /// </summary>
    public class SetupRelayServerViewModel : InitFormViewModelBase
    {
        private RelayServerViewModel _RelayServer;
        private RelayCompanyCredentialsViewModel _RelayCompanyCredentials;

        /// <summary>
        /// Created once in the constructor, so it is never null; refreshes only clear and refill
        /// it. Its SelectedItem decides whether edit, delete and test are available.
        /// </summary>
        private readonly BindingListFilterConditionsViewModel<RelayClientCredentialsViewModel> _ClientCredentials;

        private readonly DelegateCommand _ConfigureCommand;
        private readonly DelegateCommand _AddClientCommand;
        private readonly DelegateCommand _EditClientCommand;
        private readonly DelegateCommand _DeleteClientCommand;
        private readonly DelegateCommand _TestClientCommand;
        private readonly DelegateCommand _CloseCommand;

        /// <summary>
        /// Each thread has its own copy, defaulting to false. The validation callback reads the
        /// copy of whichever thread runs the certificate check, so setting it affects only
        /// handshakes performed on the thread that set it.
        /// </summary>
        [ThreadStatic]
        private static bool _IgnoreRelayCertificateErrors;

        /// <summary>
        /// Registered on the process-wide ServicePointManager only during a delete. A certificate
        /// passes if this thread's flag is set or there are no policy errors; for example, a name
        /// mismatch with the flag false returns false and the connection is refused.
        /// </summary>
        private static bool RemoteCertificateValidationCallback(
            object sender,
            System.Security.Cryptography.X509Certificates.X509Certificate certificate,
            System.Security.Cryptography.X509Certificates.X509Chain chain,
            System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return _IgnoreRelayCertificateErrors || sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        public RelayServerViewModel RelayServer
        {
            get { return _RelayServer; }
            set
            {
                // Assigning the value already held raises no PropertyChanged, so bindings are not
                // re-evaluated needlessly.
                if (_RelayServer == value)
                    return;
                _RelayServer = value;
                OnPropertyChanged(() => RelayServer);
            }
        }
        public RelayCompanyCredentialsViewModel RelayCompanyCredentials
        {
            get { return _RelayCompanyCredentials; }
            set
            {
                if (_RelayCompanyCredentials == value)
                    return;
                _RelayCompanyCredentials = value;
                OnPropertyChanged(() => RelayCompanyCredentials);
            }
        }

        public BindingListFilterConditionsViewModel<RelayClientCredentialsViewModel> ClientCredentials { get { return _ClientCredentials; } }

        public ICommand ConfigureCommand { get { return _ConfigureCommand; } }
        public ICommand AddClientCommand { get { return _AddClientCommand; } }
        public ICommand EditClientCommand { get { return _EditClientCommand; } }
        public ICommand DeleteClientCommand { get { return _DeleteClientCommand; } }
        public ICommand TestClientCommand { get { return _TestClientCommand; } }

        public ICommand CloseCommand { get { return _CloseCommand; } }

        /// <summary>
        /// Read from AccessManager on every call rather than cached, so every command guard sees
        /// the current access state.
        /// </summary>
        public bool IsAdmin { get { return AccessManager.IsAdmin; } }

        /// <summary>
        /// Each command pairs its action with its guard; every action re-checks its guard, so a
        /// stale button state cannot bypass it.
        /// </summary>
        public SetupRelayServerViewModel()
        {
            _ConfigureCommand = new DelegateCommand(DoConfigureCommand, CanDoConfigureCommand);
            _AddClientCommand = new DelegateCommand(DoAddClientCommand, CanDoAddClientCommand);
            _EditClientCommand = new DelegateCommand(DoEditClientCommand, CanDoEditClientCommand);
            _DeleteClientCommand = new DelegateCommand(DoDeleteClientCommand, CanDoDeleteClientCommand);
            _TestClientCommand = new DelegateCommand(DoTestClientCommand, CanDoTestClientCommand);
            _CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);

            _ClientCredentials = new BindingListFilterConditionsViewModel<RelayClientCredentialsViewModel>();
        }

        /// <summary>
        /// InnerRefresh throws unless IsRefreshing is true, so this path relies on the base class
        /// being in its refreshing state while InitializeCore runs.
        /// </summary>
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            InnerRefresh();
        }

        protected override void OnIsInitializingChanged() { base.OnIsInitializingChanged(); }

        protected override void RefreshCore(object[] state)
        {
            base.RefreshCore(state);

            InnerRefresh();
        }

        protected override void OnIsRefreshingChanged() { base.OnIsRefreshingChanged(); }

        /// <summary>
        /// The order is fixed: the company credentials query needs the server model, and the client
        /// list query needs the company model. GetRelayServer and GetRelayCompanyCredentials never
        /// return null, so the null checks further down do not fire on this path.
        /// </summary>
        private void InnerRefresh()
        {
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");

            // Clearing first means a remote call that throws part-way leaves the form empty rather
            // than showing data from the previous load.
            RelayServer = null;
            RelayCompanyCredentials = null;

            ClientCredentials.ClearItems();

            var relayServer = GetRelayServer();
            RelayServer = relayServer;

            var relayCompanyCredentials = GetRelayCompanyCredentials(relayServer);
            RelayCompanyCredentials = relayCompanyCredentials;

            RefreshClientCredentials(relayCompanyCredentials);
        }

        private RelayServerViewModel GetRelayServer()
        {
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");

            // Only the first server returned is used. With none, an empty RelayServer is wrapped,
            // so the form still has something to bind and the configure dialog can create one.
            var relayServer = RemoteObjects.Invoke((IAdministration r) => r.ListRelayServers()).FirstOrDefault();
            if (relayServer != null)
                return new RelayServerViewModel(relayServer);
            return new RelayServerViewModel(new RelayServer());
        }

        private RelayCompanyCredentialsViewModel GetRelayCompanyCredentials(RelayServerViewModel relayServer)
        {
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");
            if (relayServer == null)
                throw new ArgumentNullException("relayServer");

            // The same fallback applies here: with no stored company credentials, an empty record
            // is wrapped, and the IsNew checks in the command guards decide whether client actions
            // are allowed.
            var relayCompanyCredentials = RemoteObjects.Invoke((IAdministration r) => r.ListRelayCompanyCredentials(relayServer.Model)).FirstOrDefault();
            if (relayCompanyCredentials != null)
                return new RelayCompanyCredentialsViewModel(relayCompanyCredentials);
            return new RelayCompanyCredentialsViewModel(new RelayCompanyCredentials());
        }

        private void RefreshClientCredentials(RelayCompanyCredentialsViewModel companyCredentials)
        {
            if (!IsRefreshing)
                throw new InvalidOperationException("Can only call while refreshing.");
            if (companyCredentials == null)
                throw new ArgumentNullException("companyCredentials");

            var clientCredentials = RemoteObjects.Invoke((IAdministration r) => r.ListRelayClientCredentials(companyCredentials.Model));
            // Items go into AllItems inside the DeferUpdate scope, and ApplyFilter runs only after
            // that scope ends, so the filtered view is rebuilt once from the complete list.
            using (ClientCredentials.DeferUpdate())
            {
                ClientCredentials.AllItems.AddRange(clientCredentials.Select((o) => new RelayClientCredentialsViewModel(o)));
            }
            ClientCredentials.ApplyFilter();
        }

        /// <summary>
        /// Only an explicit true dialog result reloads; false or null, as from a cancelled dialog,
        /// leaves the current data in place. FacadeException is shown as is, and anything else is
        /// shown as an error.
        /// </summary>
        private void DoConfigureCommand()
        {
            if (!CanDoConfigureCommand())
                return;
            try
            {
                var result = ShowSetupRelayServerConfiguration();
                if (result.HasValue && result.Value)
                    RefreshAsync();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        private bool CanDoConfigureCommand()
        {
            return IsAdmin;
        }

        /// <summary>
        /// Both the dialog view model and the window are disposed once ShowDialog returns. The
        /// owner link is cleared in finally, so it is removed even if showing the dialog throws.
        /// </summary>
        private bool? ShowSetupRelayServerConfiguration()
        {
            using (var viewModel = new EditRelayServerViewModel())
            {
                viewModel.InitializeAsync();

                using (var view = new EditRelayServerWindow())
                {
                    SetWindowOwner(view);

                    try
                    {
                        view.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                        view.ViewModel = viewModel;
                        return view.ShowDialog();
                    }
                    finally
                    {
                        ClearWindowOwner(view);
                    }
                }
            }
        }

        /// <summary>
        /// The company credentials are read into a local once, so the new client record and the
        /// null check refer to the same object even if a refresh replaces the property.
        /// </summary>
        private void DoAddClientCommand()
        {
            if (!CanDoAddClientCommand())
                return;
            var companyCredentials = RelayCompanyCredentials;
            if (companyCredentials == null)
                return;
            try
            {
                // The new client record is linked to the current company model before the edit
                // dialog sees it.
                var relayClientCredentials = new RelayClientCredentialsViewModel(
                    new RelayClientCredentials
                        {
                            RelayCompanyCredentials = companyCredentials.Model,
                        });

                var result = ShowEditRelayClientCredentials(relayClientCredentials);
                if (result.HasValue && result.Value)
                    RefreshAsync();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (FaultException ex)
            {
                // FaultException derives from CommunicationException, so this handler must stay
                // ahead of the next one; only the fault's message text is shown.
                this.ShowMessageBox(ex.Message);
            }
            catch (CommunicationException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (WebException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        /// <summary>
        /// A company record that is missing or still new blocks adding, since a client cannot be
        /// attached to it yet.
        /// </summary>
        private bool CanDoAddClientCommand()
        {
            if (!IsAdmin)
                return false;
            var companyCredentials = RelayCompanyCredentials;
            return companyCredentials != null && !companyCredentials.IsNew;
        }

        private void DoEditClientCommand()
        {
            if (!CanDoEditClientCommand())
                return;
            var clientCredentials = ClientCredentials.SelectedItem;
            if (clientCredentials == null)
                return;
            try
            {
                // The dialog gets a fresh view model over the CloneEx result rather than the
                // selected list item itself. A true result reloads the whole list from the
                // service.
                var result = ShowEditRelayClientCredentials(
                    new RelayClientCredentialsViewModel(clientCredentials.Model.CloneEx()));

                if (result.HasValue && result.Value)
                    RefreshAsync();
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (FaultException ex)
            {
                this.ShowMessageBox(ex.Message);
            }
            catch (CommunicationException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (WebException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        /// <summary>
        /// Edit additionally needs a selected client.
        /// </summary>
        private bool CanDoEditClientCommand()
        {
            if (!IsAdmin)
                return false;
            var companyCredentials = RelayCompanyCredentials;
            return
                companyCredentials != null &&
                !companyCredentials.IsNew &&
                ClientCredentials.SelectedItem != null;
        }

        /// <summary>
        /// The selected client is deleted from the stored data first and then from the relay server
        /// through its web API. If the relay step fails with anything other than the two tolerated
        /// fault codes, the stored record is re-inserted and the error is shown.
        /// </summary>
        private void DoDeleteClientCommand()
        {
            if (!CanDoDeleteClientCommand())
                return;
            var relayServer = RelayServer;
            if (relayServer == null)
                return;
            var companyCredentials = RelayCompanyCredentials;
            if (companyCredentials == null)
                return;
            var clientCredentials = ClientCredentials.SelectedItem;
            if (clientCredentials == null)
                return;
            try
            {
                var message = CustomMessage.Get(
                    ResourceHolder.GetMessage(ClientExceptionName.ClientCredentialsDeleteConfirmationFormat),
                    clientCredentials.UserName);

                // Any answer but Yes returns before anything is changed.
                if (this.ShowMessageBox(
                        message,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Question) != MessageBoxResult.Yes)
                    return;

                // Records whether the callback was added here, so finally removes it only in that
                // case, leaving other handlers on the shared static event untouched.
                var serverCertificateValidation = false;
                try
                {
                    if (relayServer.IgnoreCertificateErrors)
                    {
                        serverCertificateValidation = true;
                        System.Net.ServicePointManager.ServerCertificateValidationCallback +=
                            RemoteCertificateValidationCallback;
                    }

                    // The stored record goes first; everything after this point up to the outer
                    // catch is covered by the re-insert below.
                    RemoteObjects.Invoke((IAdministration r) => r.DeleteRelayClientCredentials(clientCredentials.Model));

                    try
                    {
                        var server = RelayServer.Model;
                        // The company password is kept encrypted and decrypted with
                        // TripleDesCryptography only when it is non-empty. A null or empty
                        // password leaves Password unset on the credentials sent to the relay
                        // server.
                        var globalCredentials = new RelayCredentials() { UserName = companyCredentials.UserName };
                        if (companyCredentials.Model.Password != null && companyCredentials.Model.Password.Length > 0)
                        {
                            using (var cryptography = new TripleDesCryptography())
                            {
                                globalCredentials.Password = cryptography.Decrypt(companyCredentials.Model.Password);
                            }
                        }
                        var clientCreds = new RelayCredentials() { UserName = clientCredentials.UserName };
                        try
                        {
                            try
                            {
                                // The flag is true only for this one call and only when the server
                                // ignores certificate errors; finally resets it even when the call
                                // throws.
                                _IgnoreRelayCertificateErrors = serverCertificateValidation;
                                RelayServerWebApiUtility.RemoveClientCredentials(server, globalCredentials, clientCreds);
                            }
                            finally
                            {
                                _IgnoreRelayCertificateErrors = false;
                            }
                        }
                        catch (FaultException<SecurityFault> faultEx)
                        {
                            // AccountDoesNotExist and InvalidPassword end the switch normally, so
                            // the delete counts as complete and falls through to the refresh. Any
                            // other code is rethrown to the compensating catch.
                            var errorCode = faultEx.Detail.ErrorCode;
                            switch (errorCode)
                            {
                                case SecurityErrorCode.AccountDoesNotExist:
                                case SecurityErrorCode.InvalidPassword:
                                    {
                                        // Ignore these faults and continue.
                                        break;
                                    }
                                default:
                                    {
                                        throw;
                                    }
                            }
                        }
                        catch
                        {
                            throw;
                        }
                    }
                    catch
                    {
                        // If an error occurred reverting the changes in the database (mark it as modified so RowVersion will be set to "new" on next RefreshAsync) we cannot rollback the remote changes either way.
                        // Try to not show it and just use the RefreshAsync as the reason to delete was that it could be missing on the relay server.
                        try
                        {
                            // This mutates the selected item's model in place before persisting it
                            // again.
                            clientCredentials.Model.RelayClientCredentialsID = 0;
                            clientCredentials.Model.RowVersion = null;
                            RemoteObjects.Invoke((IAdministration r) => r.PersistRelayClientCredentials(clientCredentials.Model));
                            RefreshAsync();
                        }
                        catch { }

                        // The original failure is rethrown to the outer handlers whether or not
                        // the re-insert worked, because errors from the re-insert are swallowed.
                        throw;
                    }

                    // Reached only when the relay removal succeeded or ended in one of the two
                    // tolerated fault codes.
                    RefreshAsync();
                }
                finally
                {
                    // The callback is removed whether the delete succeeded or threw.
                    if (serverCertificateValidation)
                    {
                        System.Net.ServicePointManager.ServerCertificateValidationCallback -=
                            RemoteCertificateValidationCallback;
                    }
                }
            }
            catch (FacadeException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (FaultException ex)
            {
                this.ShowMessageBox(ex.Message);
            }
            catch (CommunicationException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (WebException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
        }

        /// <summary>
        /// Delete also needs a RelayServer, because the relay web API call is built from its model.
        /// </summary>
        private bool CanDoDeleteClientCommand()
        {
            if (!IsAdmin)
                return false;
            if (RelayServer == null)
                return false;
            var companyCredentials = RelayCompanyCredentials;
            return
                companyCredentials != null &&
                !companyCredentials.IsNew &&
                ClientCredentials.SelectedItem != null;
        }

        /// <summary>
        /// The server connection is tested first, and the client credentials only if the server
        /// test passes. Each failure shows its own message and returns early; finally still resets
        /// the wait cursor.
        /// </summary>
        private void DoTestClientCommand()
        {
            if (!CanDoTestClientCommand())
                return;
            
            var relayServer = RelayServer;
            if (relayServer == null)
                return;
            var clientCredentials = ClientCredentials.SelectedItem;
            if (clientCredentials == null)
                return;

            UseWaitCursor = true;
            try
            {
                // Check test server configuration.
                if (!EditRelayServerViewModel.TestGatewayConnection(relayServer.Model))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.InvalidRelayServerConfiguration));
                    return;
                }

                // Check test client configuration.
                if (!EditRelayServerViewModel.TestClientConnection(clientCredentials.Model))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.InvalidRelayClientCredentials));
                    return;
                }

                this.ShowMessageBox(ResourceHolder.GetMessage(ClientExceptionName.RelayClientCredentialsAreValid));
            }
            catch (System.ServiceModel.Security.MessageSecurityException ex)
            {
                // MessageSecurityException also derives from CommunicationException, so it is
                // caught first. When it wraps a FaultException, the inner fault is shown instead
                // of the outer exception.
                if (ex.InnerException != null &&
                    ex.InnerException is FaultException)
                {
                    this.ShowMessageBox(ex.InnerException);
                }
                else
                {
                    this.ShowMessageBox(ex);
                }
            }
            catch (CommunicationException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (WebException ex)
            {
                this.ShowMessageBox(ex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, ErrorType.Error);
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        /// <summary>
        /// Test has the same requirements as delete.
        /// </summary>
        private bool CanDoTestClientCommand()
        {
            if (!IsAdmin)
                return false;
            if (RelayServer == null)
                return false;
            var companyCredentials = RelayCompanyCredentials;
            return
                companyCredentials != null &&
                !companyCredentials.IsNew &&
                ClientCredentials.SelectedItem != null;
        }

        /// <summary>
        /// Throws on null. Data annotation validation is switched off on the given view model
        /// before the dialog receives it. Unlike the configure dialog, the owner is set directly
        /// and the window opens centred on it.
        /// </summary>
        private bool? ShowEditRelayClientCredentials(RelayClientCredentialsViewModel clientCredentials)
        {
            if (clientCredentials == null)
                throw new ArgumentNullException("clientCredentials");

            clientCredentials.IsDataAnnotationValidationEnabled = false;

            using (var viewModel = new EditRelayClientCredentialsViewModel())
            {
                viewModel.ActiveClientCredentials = clientCredentials;
                viewModel.InitializeAsync();

                using (var view = new EditRelayClientCredentialsWindow())
                {
                    view.ViewModel = viewModel;
                    view.Owner = this.OwnerWindow;
                    view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    return view.ShowDialog();
                }
            }
        }

        /// <summary>
        /// CanDoCloseCommand always returns true, so this always requests a close, passing false.
        /// </summary>
        private void DoCloseCommand()
        {
            if (!CanDoCloseCommand())
                return;
            RaiseRequestClose(false);
        }

        private bool CanDoCloseCommand()
        {
            return true;
        }

        /// <summary>
        /// The form title is the resource string stored under the key SetupRelayServer.
        /// </summary>
        protected override string GetFormText()
        {
            return ResourceHolder.GetString("SetupRelayServer");
        }
    }
}
