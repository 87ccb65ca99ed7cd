/*
 * Loads the single relay server configuration and its company credentials from the administration
 * service, lets an administrator test and edit them, and saves both on a background work item.
 * InitializeCore fetches the first stored server (or a new one) and that server's first
 * credentials record, decrypts the stored password into the view model, and leaves data-annotation
 * validation off so a freshly loaded form shows no errors. OK turns validation on and checks
 * validity, then Save marks IsSaving and queues SaveCore. SaveCore confirms a user-name change,
 * tests the connection, persists the server, pushes credentials to the relay server according to
 * the edit type, then encrypts and persists the credentials. Its finally block clears IsSaving and
 * closes the form only on success, while IsSaving disables every command and cancels
 * user-initiated closing.
 */
using NORDABEX.UMS.Client.ViewModels;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.ViewModels.Admin;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Payments.RelayServer;
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.Common.ViewModels.Admin
{
    /// <summary>
    /// Provides a view model for the edit relay server process.
    /// </summary>
    public class EditRelayServerViewModel : InitFormViewModelBase
    {
        #region Private Properties
        private RelayServerViewModel _relayServer;
        private RelayCompanyCredentialsViewModel _companyCredentials;
        /// <summary>
        /// Counter behind IsSaving; a positive value means a save is in progress. It is changed
        /// only through Interlocked in the IsSaving setter, so two sets to true need two sets to
        /// false before it reaches zero.
        /// </summary>
        private int _isSaving;

        private readonly DelegateCommand _testRelayServerCommand;
        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _closeCommand;
        #endregion Private Properties


        #region Public Static Methods
        /// <summary>
        /// Exposes a static method to test a server using <see
        /// cref="RelayServerWebApiUtility.TestConnection"/> without
        /// all the other view model stuff.
        /// </summary>
        /// <param name="server">The server raw model.</param>
        /// <returns>Whether a connection can be established.</returns>
        public static bool TestGatewayConnection(RelayServer server)
        {
            return RelayServerWebApiUtility.TestConnection(server);
        }

        /// <summary>
        /// Exposes a static method to test a server using
        /// <see cref="RelayServerWebApiUtility.TestClientCredentials"/>
        /// without all the other view model stuff.
        /// </summary>
        /// <param name="clientCredentials">The server client credentials</param>
        /// <returns>Whether a connection can be established.</returns>
        public static bool TestClientConnection(RelayClientCredentials clientCredentials)
        {
            return RelayServerWebApiUtility.TestClientCredentials(clientCredentials);
        }
        #endregion Public Static Methods

        #region Public Properties
        /// <summary>
        /// Gets whether the ending operations are in progress.
        /// </summary>
        public bool IsSaving
        {
            // Any positive count reads as saving; for example after true, true, false the count is
            // 1 and this still returns true.
            get { return _isSaving > 0; }
            private set
            {
                if (value)
                {
                    // Atomic increment and decrement are used because SaveCore clears the flag on
                    // a thread-pool thread while the command predicates read it on the calling
                    // thread.
                    Interlocked.Increment(ref _isSaving);
                }
                else
                {
                    Interlocked.Decrement(ref _isSaving);
                }
                // Raised on every set, whether or not the boolean result actually changed.
                OnPropertyChanged(() => IsSaving);
            }
        }

        /// <summary>
        /// Gets the selected relay server.
        /// </summary>
        public RelayServerViewModel RelayServer
        {
            get { return _relayServer; }
            private set
            {
                if (_relayServer == value) { return; }
                _relayServer = value;
                OnPropertyChanged(() => this.RelayServer);
            }
        }

        /// <summary>
        /// Gets the relay server credentials being edited.
        /// </summary>
        public RelayCompanyCredentialsViewModel CompanyCredentials
        {
            get { return _companyCredentials; }
            private set
            {
                if (_companyCredentials == value) { return; }
                _companyCredentials = value;
                OnPropertyChanged(() => this.CompanyCredentials);
            }
        }
        #endregion Public Properties


        #region Public Commands
        /// <summary>
        /// Gets the command that will test the relay server.
        /// </summary>
        public ICommand TestRelayServerCommand
        {
            get { return _testRelayServerCommand; }
        }

        /// <summary>
        /// Gets the command that will end the process editing the records.
        /// </summary>
        public ICommand OKCommand { get { return _okCommand; } }

        /// <summary>
        /// Gets the command that will cancel the process, discarding any
        /// edits.
        /// </summary>
        public ICommand CloseCommand { get { return _closeCommand; } }
        #endregion Public Commands


        #region Constructor
        public EditRelayServerViewModel()
        {
            // Each command is built once here; its can-execute predicate re-reads IsInitializing,
            // IsSaving and, for OK, AccessManager.IsAdmin every time it is evaluated.
            _testRelayServerCommand = new DelegateCommand(
                DoTestRelayServerCommand,
                CanDoTestRelayServerCommand);
            _okCommand = new DelegateCommand(DoOKCommand, CanDoOKCommand);
            _closeCommand = new DelegateCommand(DoCloseCommand,
                CanDoCloseCommand);
        }

        #endregion Constructor


        #region FormViewModelBase Overrides
        protected override void InitializeCore(object state)
        {
            base.InitializeCore(state);

            // Both properties are cleared before the service calls, so while loading the test
            // command is disabled and OK returns early on the null checks.
            RelayServer = null;
            CompanyCredentials = null;

            // Synchronous service call; only the first server returned is used, so the form edits
            // at most one relay server.
            ModelCollection<RelayServer> servers =
                WcfFactoryController.Invoke<IAdministration, ModelCollection<RelayServer>>(
                a => a.ListRelayServers());

            RelayServer relayServerModel;
            if (servers.Any())
            {
                var model = servers.FirstOrDefault();
                relayServerModel = model;
            }
            else
            {
                // With nothing stored, a blank RelayServer is edited; its URL is null, so the test
                // command stays disabled until one is entered.
                relayServerModel = new RelayServer();
            }
            var relayServer = new RelayServerViewModel(relayServerModel);
            // Validation stays off so blank or loaded fields show no errors before the user
            // presses OK; DoOKCommand switches it back on.
            relayServer.IsDataAnnotationValidationEnabled = false;
            RelayServer = relayServer;

            // Credentials are listed for the chosen server model, which for a new server is the
            // unsaved instance created above.
            ModelCollection<RelayCompanyCredentials> companyCreds =
                WcfFactoryController.Invoke<IAdministration, ModelCollection<RelayCompanyCredentials>>(
                a => a.ListRelayCompanyCredentials(relayServerModel));
            RelayCompanyCredentials companyCredentialsModel;
            if (companyCreds.Any())
            {
                var model = companyCreds.FirstOrDefault();
                companyCredentialsModel = model;
            }
            else
            {
                companyCredentialsModel = new RelayCompanyCredentials();
            }
            // Links the credentials model to the very server instance the RelayServer view model
            // wraps.
            companyCredentialsModel.RelayServer = relayServerModel;
            var companyCredentials = new RelayCompanyCredentialsViewModel(companyCredentialsModel);
            using (companyCredentials.DeferUpdate())
            {
                // IsNew picks the mode: Create for a record not yet stored, otherwise Edit.
                // SaveCore switches on this value; ChangePassword is never assigned here.
                if (companyCredentials.IsNew)
                {
                    companyCredentials.CredentialsEditType =
                        CredentialsEditType.Create;
                }
                else
                {
                    companyCredentials.CredentialsEditType =
                        CredentialsEditType.Edit;
                }
                // The stored password is held as encrypted bytes; a null or zero-length array
                // leaves the view model's password unset instead of being decrypted.
                if (companyCredentialsModel.Password != null &&
                    companyCredentialsModel.Password.Length > 0)
                {
                    // A fresh TripleDesCryptography instance is used for this single decryption
                    // and disposed straight after.
                    using (var tdes = new Nordabex.Ums.Security.Cryptography.TripleDesCryptography())
                    {
                        companyCredentials.Password = tdes.Decrypt(companyCredentialsModel.Password);
                    }
                }
            }
            companyCredentials.IsDataAnnotationValidationEnabled = false;
            CompanyCredentials = companyCredentials;
        }

        #endregion FormViewModelBase Overrides


        #region Command Implementations
        private void DoTestRelayServerCommand()
        {
            // The predicate is re-checked because Execute can be invoked even when CanExecute
            // would return false.
            if (!this.CanDoTestRelayServerCommand())
            {
                return;
            }

            RelayServerViewModel relayServer = this.RelayServer;
            if (relayServer == null ||
                relayServer.Model.RelayServerURL == null)
            {
                return;
            }

            // The test runs synchronously on the calling thread; the finally block restores the
            // cursor whether the call succeeds, fails or throws.
            this.UseWaitCursor = true;

            try
            {
                // No certificate validation callback is registered here, unlike in SaveCore, so
                // IgnoreCertificateErrors has no effect on this test.
                if (TestGatewayConnection(relayServer.Model))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(
                        ControlEnumerations.ClientExceptionName.TestRelayServerSucceeded));
                }
                else
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(
                        ControlEnumerations.ClientExceptionName.CouldNotConnectToRelayServer));
                }
            }
            catch (ExceptionManager.FacadeException fex)
            {
                // Facade exceptions use their own message-box overload; every other exception is
                // shown as ErrorType.Error.
                this.ShowMessageBox(fex);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error);
            }
            finally
            {
                this.UseWaitCursor = false;
            }
        }
        private bool CanDoTestRelayServerCommand()
        {
            // Disabled while loading or saving; otherwise only a server with a non-null URL is
            // required, so an empty string still passes.
            if (this.IsInitializing || this.IsSaving)
            {
                return false;
            }
            RelayServerViewModel relayServer = this.RelayServer;
            return relayServer != null &&
                relayServer.Model.RelayServerURL != null;
        }

        private void DoOKCommand()
        {
            if (!this.CanDoOKCommand())
            {
                return;
            }

            RelayServerViewModel relayServer = this.RelayServer;
            RelayCompanyCredentialsViewModel companyCredentials = this.CompanyCredentials;
            if (relayServer == null ||
                companyCredentials == null)
            {
                return;
            }

            // Turning validation on and raising change notifications for every property makes
            // errors surface on fields the user never touched, before IsValid is read below.
            if (!relayServer.IsDataAnnotationValidationEnabled)
            {
                relayServer.IsDataAnnotationValidationEnabled = true;
                relayServer.NotifyAllPropertiesChanged();
            }
            if (!companyCredentials.IsDataAnnotationValidationEnabled)
            {
                companyCredentials.IsDataAnnotationValidationEnabled = true;
                companyCredentials.NotifyAllPropertiesChanged();
            }

            // Any invalid field or a null URL stops here with no message; the form stays open and
            // nothing is saved.
            if (!relayServer.IsValid ||
                !companyCredentials.IsValid ||
                relayServer.Model.RelayServerURL == null)
            {
                return;
            }

            this.Save(relayServer, companyCredentials);
        }
        private bool CanDoOKCommand()
        {
            // Saving is limited to administrators; the test and close commands carry no such
            // check.
            return AccessManager.IsAdmin &&
                !this.IsInitializing &&
                !this.IsSaving;
        }

        private void Save(RelayServerViewModel relayServer, RelayCompanyCredentialsViewModel companyCredentials)
        {
            if (relayServer == null)
            {
                throw new ArgumentNullException("relayServer");
            }
            if (companyCredentials == null)
            {
                throw new ArgumentNullException("companyCredentials");
            }
            // Rejects a second save; with CanDoOKCommand already checking IsSaving, this is
            // reached only when Save is called directly.
            if (this.IsSaving)
            {
                throw new InvalidOperationException("Cannot call save while saving.");
            }

            // IsSaving is set before queuing so SaveCore's guard passes and all three commands
            // stay disabled until SaveCore's finally block clears it.
            this.IsSaving = true;
            this.UseWaitCursor = true;
            // The two view models travel to the thread-pool thread packed in an object array,
            // server first and credentials second, which SaveCore unpacks by position.
            ThreadPool.QueueUserWorkItem(
                SaveCore,
                new object[] { relayServer, companyCredentials });
        }
        private void SaveCore(object state)
        {
            // SaveCore depends on Save having set IsSaving before queuing it.
            if (!this.IsSaving)
            {
                throw new InvalidOperationException("Can only call while saving.");
            }
            if (state == null)
            {
                throw new ArgumentNullException("state");
            }
            var parms = state as object[];
            if (parms == null ||
                parms.Length < 2)
            {
                throw new ArgumentException("Unexpected state.", "state");
            }
            var relayServer = parms[0] as RelayServerViewModel;
            var companyCredentials = parms[1] as RelayCompanyCredentialsViewModel;

            // Both flags are read in the finally block: one says whether the certificate callback
            // must be removed, the other whether every step completed.
            bool callBackHookUp = false;
            bool closeForm = false;
            System.Net.Security.RemoteCertificateValidationCallback certificateCallback = null;

            try
            {
                // For stored credentials the saved user name is compared with the edited one,
                // ignoring case under the current culture; for example "Admin" against "admin"
                // counts as unchanged and asks nothing.
                if (!companyCredentials.IsNew)
                {
                    // see if anything changed on user name
                    RelayCompanyCredentials storedCompanyCredentials =
                        WcfFactoryController.Invoke<IAdministration, RelayCompanyCredentials>(
                        a => a.FetchRelayCompanyCredentials(companyCredentials.RelayCompanyCredentialsID));
                    if (storedCompanyCredentials == null)
                    {
                        throw new InvalidOperationException(
                            "Could not retrieve saved company credentials.");
                    }
                    if (!String.Equals(
                        storedCompanyCredentials.UserName,
                        companyCredentials.UserName,
                        StringComparison.CurrentCultureIgnoreCase))
                    {
                        // UserName was changed
                        bool hasClientCreds = WcfFactoryController.Invoke<IAdministration, bool>(
                            a => a.ListRelayClientCredentials(
                                storedCompanyCredentials).Any());
                        // Confirmation is asked only if client credentials exist under the stored
                        // company credentials. Any answer but Yes returns here, and the finally
                        // block still clears IsSaving and leaves the form open.
                        if (hasClientCreds)
                        {
                            string confirmMessage = ResourceHolder.GetMessage(
                                ControlEnumerations.ClientExceptionName.ChangeRelayCompanyCredentialsUserName);
                            if (this.ShowMessageBox(
                                confirmMessage,
                                MessageBoxButton.YesNo,
                                MessageBoxImage.Exclamation) !=
                                MessageBoxResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                }

                // The callback is added to the process-wide ServicePointManager, so it applies to
                // every HTTPS request in the process until the finally block removes it.
                if (relayServer.IgnoreCertificateErrors)
                {
                    certificateCallback = RelayUtils.RelayHostCertificateValidationCallback(relayServer.Model);
                    ServicePointManager.ServerCertificateValidationCallback +=
                        certificateCallback;
                    callBackHookUp = true;
                }
                // The server record is persisted only after a successful connection; a failure
                // shows a message and returns with nothing saved.
                if (!TestGatewayConnection(relayServer.Model))
                {
                    this.ShowMessageBox(ResourceHolder.GetMessage(
                            ControlEnumerations.ClientExceptionName.CouldNotConnectToRelayServer));
                    return;
                }

                // if the server can be contacted, save it
                relayServer.Model.UserAltered = new User()
                {
                    UserIDNo = AccessManager.UserIDNo
                };
                RelayServer server =
                    WcfFactoryController.Invoke<IAdministration, RelayServer>(
                    a =>
                        a.PersistRelayServer(relayServer.Model));
                // The stored ID and row version are copied onto the edited model, which the
                // credentials model references below, and change tracking is reset.
                relayServer.Model.RelayServerID = server.RelayServerID;
                relayServer.Model.RowVersion = server.RowVersion;
                relayServer.ResetHasChanges();

                // save the credentials in the relay server
                try
                {
                    RelayServer relayServerModel = relayServer.Model;
                    // The connection is tested again before credentials are pushed; by now the
                    // server record is already persisted, so a failure here leaves it saved, the
                    // credentials unsaved and the form open.
                    if (!RelayServerWebApiUtility.TestConnection(relayServerModel))
                    {
                        throw new Exception(ResourceHolder.GetMessage(
                            ControlEnumerations.ClientExceptionName.CouldNotConnectToRelayServer));
                    }

                    var relayCredentials = new RelayCredentials()
                    {
                        UserName = companyCredentials.UserName,
                        Password = companyCredentials.Password
                    };
                    // Create registers user name, password and email on the relay server.
                    // ChangePassword sends the current credentials with the new password and
                    // email. Edit sends nothing to the relay server, so only the local record is
                    // persisted.
                    switch (companyCredentials.CredentialsEditType)
                    {
                        case CredentialsEditType.Create:
                            relayCredentials.EmailAddress = companyCredentials.EmailAddress;
                            RelayServerWebApiUtility.CreateCompanyCredential(
                                relayServerModel, relayCredentials);
                            break;
                        case CredentialsEditType.ChangePassword:
                            var updatedCredentials = new RelayCredentials()
                            {
                                Password = companyCredentials.NewPassword,
                                EmailAddress = companyCredentials.EmailAddress
                            };
                            RelayServerWebApiUtility.UpdateCompanyCredentials(
                                relayServerModel, relayCredentials, updatedCredentials);
                            // Adopting the new password here means the value encrypted and stored
                            // below is the new one.
                            companyCredentials.Password = companyCredentials.NewPassword;
                            companyCredentials.NewPassword = null;
                            break;
                        case CredentialsEditType.Edit:
                            break;
                        default:
                            throw new NotImplementedException(
                                companyCredentials.CredentialsEditType.ToString());
                    }
                }
                catch
                {
                    // rethrow for outer catch to pick up and advise user
                    throw;
                }

                companyCredentials.Model.RelayServer = relayServer.Model;
                // A non-empty password is encrypted before storing; null or empty is stored as a
                // zero-length array, which InitializeCore treats as no password on the next load.
                if (!String.IsNullOrEmpty(companyCredentials.Password))
                {
                    using (var tdes = new TripleDesCryptography())
                    {
                        companyCredentials.Model.Password = tdes.Encrypt(companyCredentials.Password);
                    }
                }
                else
                {
                    companyCredentials.Model.Password = new byte[0];
                }
                companyCredentials.Model.UserAltered = new User()
                {
                    UserIDNo = AccessManager.UserIDNo
                };
                // The persisted ID and row version are copied back so the in-memory model matches
                // the stored record.
                RelayCompanyCredentials savedCreds =
                     WcfFactoryController.Invoke<IAdministration, RelayCompanyCredentials>(
                     a => a.PersistRelayCompanyCredentials(companyCredentials.Model));
                companyCredentials.Model.RelayCompanyCredentialsID =
                        savedCreds.RelayCompanyCredentialsID;
                companyCredentials.Model.RowVersion = savedCreds.RowVersion;
                companyCredentials.ResetHasChanges();

                // Set only after both records are persisted; any earlier return or exception
                // leaves the form open.
                closeForm = true;
            }
            catch (MessageSecurityException exception)
            {
                // When message security fails around a FaultException, the inner fault is shown;
                // otherwise the outer exception is shown.
                if (exception.InnerException != null &&
                    exception.InnerException is FaultException)
                {
                    this.ShowMessageBox(exception.InnerException);
                }
                else
                {
                    this.ShowMessageBox(exception);
                }
            }
            catch (CommunicationException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (WebException exception)
            {
                this.ShowMessageBox(exception);
            }
            catch (Exception ex)
            {
                this.ShowMessageBox(ex, NORDABEX.UMS.Client.Utils.Enumerations.ErrorType.Error);
            }
            finally
            {
                if (callBackHookUp)
                {
                    // Removes the same delegate instance that was added, so the process-wide
                    // callback list is left as it was before the save.
                    ServicePointManager.ServerCertificateValidationCallback -=
                        certificateCallback;
                }
                this.UseWaitCursor = false;
                // Runs on every path, including the declined confirmation and failed connection
                // returns, so the commands become available again.
                this.IsSaving = false;
                if (closeForm)
                {
                    // true marks a successful save; DoCloseCommand requests the close with false.
                    this.RaiseRequestClose(true);
                }
            }
        }

        private void DoCloseCommand()
        {
            if (!this.CanDoCloseCommand())
            {
                return;
            }

            this.RaiseRequestClose(false);
        }
        private bool CanDoCloseCommand()
        {
            // Close is allowed whenever no save is running, whatever changes are pending.
            return !this.IsSaving;
        }
        #endregion Command Implementations


        #region FormViewModelBase Overrides
        protected override void OnFormClosed(object sender, FormClosingEventArgs e)
        {
            // Only check for unsaved data when the user is closing the form,
            // not when the form is closed programmatically in the save
            // thread routine.
            if (e.CloseReason != CloseReason.UserClosing)
            {
                base.OnFormClosed(sender, e);
                return;
            }

            // A user close during a save is cancelled, but the base handler still runs.
            if (this.IsSaving)
            {
                e.Cancel = true;
                base.OnFormClosed(sender, e);
                return;
            }

            RelayServerViewModel relayServer = this.RelayServer;
            RelayCompanyCredentialsViewModel companyCredentials = this.CompanyCredentials;
            // Changes in either view model trigger the prompt; only a No answer cancels the close,
            // any other result lets it proceed. A completed save has already reset both change
            // flags.
            if ((relayServer != null && relayServer.HasChanges) ||
                (companyCredentials != null && companyCredentials.HasChanges))
            {
                var messageBoxResult = this.ShowFormClosingMessageBox();
                if (messageBoxResult == MessageBoxResult.No)
                {
                    e.Cancel = true;
                }
            }

            base.OnFormClosed(sender, e);
        }

        protected override string GetFormText()
        {
            // The form title comes from the resource string SetupRelayServerConfiguration.
            return ResourceHolder.GetString("SetupRelayServerConfiguration");
        }
        #endregion FormViewModelBase Overrides
    }
}
