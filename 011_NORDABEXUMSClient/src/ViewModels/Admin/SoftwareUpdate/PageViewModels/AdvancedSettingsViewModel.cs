/*
 * Backs the advanced software-update settings page: hub endpoint keys, the show-next-versions
 * switch, the SQL login used for automatic database updates, and a forced push of an encrypted
 * login value. The bound setters write straight into the shared
 * SoftwareUpdateSharedSettingsViewModel.Instance configuration. After each edit,
 * ResetHasChangesWhenNetNoChanges compares that configuration with the snapshots taken in the
 * constructor, so the two dirty flags track net differences only. Save, delete, connection test
 * and forced push each follow the same pattern: set IsBlocking on the UI thread, queue a worker
 * through ThreadingHelper.QueueWork, call IAdministration over WcfFactoryController, and marshal
 * results and errors back with ThreadingHelper.SyncInvoke. The save, delete and forced-push
 * workers then raise RequiresRefresh.
 */
using Nordabex.Ums.Security.Cryptography;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models.Common;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using System;
using System.Linq;
using System.Text;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    using Utils = NORDABEX.UMS.Client.Utils;
    /// <summary>
    /// Page view model: it holds no copy of the edited values, only the baseline snapshots, the
    /// password in encrypted and placeholder form, and the state of the connection test.
    /// </summary>
    internal class AdvancedSettingsViewModel : SoftwareUpdatePageViewModelBase
    {
        /// <summary>
        /// Resource keys that the page labels use through ResourceIdentifier, and that prompts use
        /// through Globalization.GetMessage or ResourceHolder.
        /// </summary>
        private class ResourceConstants
        {
            public const string PageDisplayName = "SoftwareUpdates.AdvancedSettings.Label.PageDisplayName";
            public const string ContentHeader = "SoftwareUpdates.AdvancedSettings.Label.ContentHeader";
            public const string ShowNextVersions = "SoftwareUpdates.AdvancedSettings.Button.DeleteConfig";
            public const string AuthenticationEndpointKey = "SoftwareUpdates.AdvancedSettings.Label.EndpointKey1";
            public const string AuthCodeEndpointKey = "SoftwareUpdates.AdvancedSettings.Label.EndpointKey2";
            public const string RevocationEndpointKey = "SoftwareUpdates.AdvancedSettings.Label.EndpointKey3";
            public const string GetFilesEndpointKey = "SoftwareUpdates.AdvancedSettings.Label.EndpointKey4";
            public const string VersionListEndpointKey = "SoftwareUpdates.AdvancedSettings.Label.EndpointKey5";
            public const string DatabaseString = "SoftwareUpdates.AdvancedSettings.DatabaseDeploymentProfile.Label.ServerInstance";
            public const string SqlLogin = "SoftwareUpdates.AdvancedSettings.DatabaseDeploymentProfile.Label.Login";
            public const string SqlPass = "SoftwareUpdates.AdvancedSettings.DatabaseDeploymentProfile.Label.Password";
            public const string DeletePrompt = "SoftwareUpdates.AdvancedSettings.Text.DeletePrompt";
            public const string AttemptingToSaveUnsuccessfulLoginPrompt = "SoftwareUpdates.SqlLoginAccess.Text.AttemptingToSaveUnsuccessfulLoginPrompt";
            public const string FailureWhileSavingLoginPrompt = "SoftwareUpdates.SqlLoginAccess.Text.FailureWhileSavingLoginPrompt";
            public const string Checking = "SoftwareUpdates.SqlLoginAccess.Label.Checking";
            public const string CheckFailure = "SoftwareUpdates.SqlLoginAccess.Text.CheckFailure";

            /// <summary>
            /// Key of the shared abandon-unsaved-changes question that DoResetAndReload asks before
            /// discarding edits.
            /// </summary>
            public const string Abandon = "MSG_ABANDON_UNSAVED_CHANGES";
        }

        #region Fields

        /// <summary>
        /// Text shown in the password box whenever a password is stored, so SqlPass never returns
        /// the real password.
        /// </summary>
        private const string _defaultReplacement = "default_replacement";

        private System.Windows.Input.ICommand _DeleteConfigCommand;
        private System.Windows.Input.ICommand _SaveConfigCommand;
        private System.Windows.Input.ICommand _TestConnectionProfileCommand;
        private System.Windows.Input.ICommand _ResetPageCommand;
        private System.Windows.Input.ICommand _EditConnectionProfileCommand;
        private System.Windows.Input.ICommand _ForcePushLcpCommand;

        /// <summary>
        /// Set by ResetHasChangesWhenNetNoChanges when any hub key or ShowNextVersions differs from
        /// _originalConfiguration; SaveConfigWorker sends the configuration only when this is true.
        /// </summary>
        private bool _hasChanges_Core;
        /// <summary>
        /// Set when the login or password differs from the baseline; SaveConfigWorker saves the
        /// login only when this is true, and CanDoForcePushLcp needs both flags false.
        /// </summary>
        private bool _hasChanges_SqlLogin;

        private bool _isEditEnabled;
        private bool _isEditConnectionProfileEnabled;
        private bool _isTestingConnectionProfile;
        private bool _hasTestedConnectionProfile;
        /// <summary>
        /// Result of the last connection test. It starts false, so saving a changed login that was
        /// never tested asks the user before going ahead.
        /// </summary>
        private bool _connectionProfileTestIsSuccessful;

        /// <summary>
        /// Value shown in the password box: _defaultReplacement when a password exists, otherwise
        /// empty.
        /// </summary>
        private string _uiSqlPass;
        private string _connectionProfileTestingMessage;
        /// <summary>
        /// Password as encrypted bytes; this is what the test and save calls send, never the typed
        /// text.
        /// </summary>
        private byte[] _encryptedPass;
        private NORDABEX.UMS.SoftwareUpdate.Shared.Models.DatabaseLoginAccess _DatabaseLoginAccess;

        /// <summary>
        /// Snapshot of the shared configuration at construction, used as the baseline for change
        /// detection. The setters never touch it, so it does not move until a new instance is
        /// built.
        /// </summary>
        private readonly SoftwareUpdateConfiguration _originalConfiguration;
        private readonly DatabaseConfiguration _originalDatabaseConfiguration;
        /// <summary>
        /// Server instance and catalog are read once and are only displayed through DatabaseString;
        /// this page has no setter for them.
        /// </summary>
        private readonly string _databaseServerInstance;
        private readonly string _databaseName;

        #endregion


        #region Page Abstract Members

        /// <summary>
        /// Raised by the save, delete and forced-push workers after they finish, whether or not the
        /// call succeeded.
        /// </summary>
        public override event EventHandler RequiresRefresh;
        public override event EventHandler PageRequestsResetAndFocus;

        public override string PageDisplayNameResourceName { get { return ResourceConstants.PageDisplayName; } }
        public override string PageHeaderLabelResourceName { get { return ResourceConstants.ContentHeader; } }

        #endregion


        #region Page Abstract Command Members

        /// <summary>
        /// The page-level save and reset actions route to this page's own commands, so their
        /// CanExecute rules decide whether they are enabled.
        /// </summary>
        public override System.Windows.Input.ICommand PageSaveCommand { get { return SaveConfigCommand; } }
        public override System.Windows.Input.ICommand PageResetChangesCommand { get { return ResetPageCommand; } }

        #endregion


        #region Page Abstract CanDo Members

        /// <summary>
        /// Always true; the real enablement comes from CanDoSaveConfig and the reset command's
        /// HasChanges check.
        /// </summary>
        public override bool CanSave { get { return true; } }
        public override bool CanResetChanges { get { return true; } }

        #endregion


        #region Constructor

        /// <summary>
        /// Builds every command and records the baseline snapshots inside one DeferUpdate scope,
        /// before any edit can run ResetHasChangesWhenNetNoChanges against them.
        /// </summary>
        public AdvancedSettingsViewModel() : base()
        {
            using (DeferUpdate())
            {
                _hasChanges_Core = false;
                _hasChanges_SqlLogin = false;

                DeleteConfigCommand = new DelegateCommand(DoDeleteConfig, CanDoDeleteConfig);
                SaveConfigCommand = new DelegateCommand(DoSaveConfig, CanDoSaveConfig);

                TestConnectionProfileCommand = new DelegateCommand(DoTestConnectionProfile, CanDoTestConnectionProfile);
                EditConnectionProfileCommand = new DelegateCommand(DoEditConnectionProfile, CanDoEditConnectionProfile);

                ResetPageCommand = new DelegateCommand(DoResetAndReload, () => HasChanges);
                ForcePushLcpCommand = new DelegateCommand<object[]>(DoForcePushLcp, CanDoForcePushLcp);

                // Copies each field one by one instead of keeping the reference, because the
                // setters mutate the shared Config object in place and the baseline must not
                // follow those edits.
                _originalConfiguration = new SoftwareUpdateConfiguration()
                {
                    HubKey0_HubIdentity = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey0_HubIdentity,
                    HubKey1_AuthenticateEndpoint = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint,
                    HubKey2_FetchAuthCodeEndpoint = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey2_FetchAuthCodeEndpoint,
                    HubKey3_RevokeTokensEndpoint = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey3_RevokeTokensEndpoint,
                    HubKey4_GetFilesEndpoint = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey4_GetFilesEndpoint,
                    HubKey5_VersionListEndpoint = SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey5_VersionListEndpoint,
                    ShowNextVersions = SoftwareUpdateSharedSettingsViewModel.Instance.Config.ShowNextVersions
                };

                _databaseServerInstance = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.DataSource;
                _databaseName = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.InitialCatalog;
                _originalDatabaseConfiguration = new DatabaseConfiguration()
                {
                    DataSource = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.DataSource,
                    InitialCatalog = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.InitialCatalog,
                    UserID = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.UserID,
                    Password = SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.Password
                };

                // Fills _encryptedPass and the placeholder from the stored password, so the box
                // shows _defaultReplacement when a password exists.
                SetPass(SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.Password);
            }
        }

        #endregion


        #region Commands

        public System.Windows.Input.ICommand DeleteConfigCommand
        {
            get { return _DeleteConfigCommand; }
            set { _DeleteConfigCommand = value; OnPropertyChanged("DeleteConfigCommand"); }
        }

        public System.Windows.Input.ICommand SaveConfigCommand
        {
            get { return _SaveConfigCommand; }
            // Also notifies PageSaveCommand, because that property returns this command.
            set { _SaveConfigCommand = value; OnPropertyChanged("SaveConfigCommand"); OnPropertyChanged("PageSaveCommand"); }
        }

        public System.Windows.Input.ICommand TestConnectionProfileCommand
        {
            get { return _TestConnectionProfileCommand; }
            private set { _TestConnectionProfileCommand = value; }
        }

        public System.Windows.Input.ICommand EditConnectionProfileCommand
        {
            get { return _EditConnectionProfileCommand; }
            private set { _EditConnectionProfileCommand = value; }
        }

        public System.Windows.Input.ICommand ResetPageCommand
        {
            get { return _ResetPageCommand; }
            private set { _ResetPageCommand = value; }
        }

        public System.Windows.Input.ICommand ForcePushLcpCommand
        {
            get { return _ForcePushLcpCommand; }
            private set { _ForcePushLcpCommand = value; }
        }

        #endregion


        #region UI-Binding Properties

        /// <summary>
        /// Turning edit mode on or off also notifies IsEditConnectionProfileEnabled, because its
        /// getter depends on this value.
        /// </summary>
        public bool IsEditEnabled
        {
            get { return _isEditEnabled; }
            set
            {
                using (DeferUpdate())
                {
                    _isEditEnabled = value;
                    OnPropertyChanged("IsEditEnabled", true);
                    OnPropertyChanged("IsEditConnectionProfileEnabled", true);
                }
            }
        }

        /// <summary>
        /// Both getter and setter AND the value with IsEditEnabled. If the field is true and
        /// IsEditEnabled is false, the getter returns false; turning edit mode back on makes it
        /// true again without setting the field.
        /// </summary>
        public bool IsEditConnectionProfileEnabled
        {
            get { return _isEditConnectionProfileEnabled && IsEditEnabled; }
            set
            {
                using (DeferUpdate())
                {
                    _isEditConnectionProfileEnabled = value && IsEditEnabled;
                    OnPropertyChanged("IsEditConnectionProfileEnabled", true);
                }
            }
        }

        /// <summary>
        /// Latest result of TestDatabaseAutoUpdateLogin. DoTestConnectionProfile clears it to null
        /// when a test starts.
        /// </summary>
        public NORDABEX.UMS.SoftwareUpdate.Shared.Models.DatabaseLoginAccess DatabaseLoginAccess
        {
            get { return _DatabaseLoginAccess; }
            set { _DatabaseLoginAccess = value; OnPropertyChanged("DatabaseLoginAccess", true); }
        }

        public bool IsTestingConnectionProfile
        {
            get { return _isTestingConnectionProfile; }
            private set { _isTestingConnectionProfile = value; OnPropertyChanged("IsTestingConnectionProfile", true); }
        }

        public bool HasTestedConnectionProfile
        {
            get { return _hasTestedConnectionProfile; }
            private set { _hasTestedConnectionProfile = value; OnPropertyChanged("HasTestedConnectionProfile", true); }
        }

        public string ConnectionProfileTestingMessage
        {
            get { return _connectionProfileTestingMessage; }
            private set { _connectionProfileTestingMessage = value; OnPropertyChanged("ConnectionProfileTestingMessage", true); }
        }

        /// <summary>
        /// Computed in TestLoginWorker; SaveConfigWorker reads it to decide whether to ask before
        /// saving the login.
        /// </summary>
        public bool ConnectionProfileTestIsSuccessful
        {
            get { return _connectionProfileTestIsSuccessful; }
            set { _connectionProfileTestIsSuccessful = value; OnPropertyChanged("ConnectionProfileTestIsSuccessful", true); }
        }


        /// <summary>
        /// Unlike the endpoint setters, this one changes nothing and raises no notification when
        /// the value is unchanged.
        /// </summary>
        [ResourceIdentifier(ResourceConstants.ShowNextVersions)]
        public bool ShowNextVersions
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.ShowNextVersions; }
            set
            {
                if (SoftwareUpdateSharedSettingsViewModel.Instance.Config.ShowNextVersions != value)
                {
                    SoftwareUpdateSharedSettingsViewModel.Instance.Config.ShowNextVersions = value;
                    OnPropertyChanged("ShowNextVersions");
                    ResetHasChangesWhenNetNoChanges();
                }
            }
        }
        /// <summary>
        /// Endpoint setters write to the shared Config with no equality check, then recompute the
        /// dirty flags, so typing a value back to its original clears the change.
        /// </summary>
        [ResourceIdentifier(ResourceConstants.AuthenticationEndpointKey)]
        public string AuthenticationEndpointKey
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint = value;
                OnPropertyChanged("AuthenticationEndpointKey");
                ResetHasChangesWhenNetNoChanges();
            }
        }
        [ResourceIdentifier(ResourceConstants.AuthCodeEndpointKey)]
        public string AuthCodeEndpointKey
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey2_FetchAuthCodeEndpoint; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey2_FetchAuthCodeEndpoint = value;
                OnPropertyChanged("AuthCodeEndpointKey");
                ResetHasChangesWhenNetNoChanges();
            }
        }
        [ResourceIdentifier(ResourceConstants.RevocationEndpointKey)]
        public string RevocationEndpointKey
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey3_RevokeTokensEndpoint; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey3_RevokeTokensEndpoint = value;
                OnPropertyChanged("RevocationEndpointKey");
                ResetHasChangesWhenNetNoChanges();
            }
        }
        [ResourceIdentifier(ResourceConstants.GetFilesEndpointKey)]
        public string GetFilesEndpointKey
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey4_GetFilesEndpoint; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey4_GetFilesEndpoint = value;
                OnPropertyChanged("GetFilesEndpointKey");
                ResetHasChangesWhenNetNoChanges();
            }
        }
        [ResourceIdentifier(ResourceConstants.VersionListEndpointKey)]
        public string VersionListEndpointKey
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey5_VersionListEndpoint; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey5_VersionListEndpoint = value;
                OnPropertyChanged("VersionListEndpointKey");
                ResetHasChangesWhenNetNoChanges();
            }
        }

        /// <summary>
        /// Display-only text in the form [instance].[catalog]; for example, instance SRV1 and
        /// catalog Updates give "[SRV1].[Updates]".
        /// </summary>
        [ResourceIdentifier(ResourceConstants.DatabaseString)]
        public string DatabaseString { get { return "[" + _databaseServerInstance + "].[" + _databaseName + "]"; } }
        /// <summary>
        /// Writes the login straight into the shared DatabaseConfiguration; the baseline is
        /// _originalDatabaseConfiguration.UserID.
        /// </summary>
        [ResourceIdentifier(ResourceConstants.SqlLogin)]
        public string SqlLogin
        {
            get { return SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.UserID; }
            set
            {
                SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.UserID = value;
                OnPropertyChanged("SqlLogin");
                ResetHasChangesWhenNetNoChanges();
            }
        }
        /// <summary>
        /// SetPass encrypts the typed text and replaces the shown value with the placeholder, so
        /// after a non-empty entry the getter returns _defaultReplacement.
        /// </summary>
        [ResourceIdentifier(ResourceConstants.SqlPass)]
        public string SqlPass
        {
            get { return _uiSqlPass; }
            set
            {
                SetPass(value);
                OnPropertyChanged("SqlPass");
                ResetHasChangesWhenNetNoChanges();
            }
        }

        #endregion


        #region Command Methods

        /// <summary>
        /// Sets IsBlocking before the question. It is cleared here only when the user answers No;
        /// on Yes the dirty state is reset and the page is asked to reset and refocus.
        /// </summary>
        private void DoResetAndReload()
        {
            IsBlocking = true;

            if (SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(Utils.Globalization.GetMessage(ResourceConstants.Abandon)))
            {
                ResetHasChanges();
                Events.RaiseEvent(this, PageRequestsResetAndFocus);
            }
            else
                IsBlocking = false;
        }

        /// <summary>
        /// Takes bytes that are already encrypted. The placeholder is set only for a non-empty
        /// array; otherwise _uiSqlPass keeps its current value.
        /// </summary>
        private void SetPass(byte[] encrypted)
        {
            _encryptedPass = encrypted;
            if (encrypted != null && encrypted.Length > 0)
                _uiSqlPass = _defaultReplacement;
        }

        /// <summary>
        /// A non-empty value is encrypted with TripleDesCryptography, and only the placeholder
        /// stays visible. A null or empty value clears both the shown text and the stored bytes.
        /// </summary>
        private void SetPass(string unencrypted)
        {
            if (!string.IsNullOrEmpty(unencrypted))
            {
                _uiSqlPass = _defaultReplacement;
                using (TripleDesCryptography tdc = new TripleDesCryptography())
                {
                    _encryptedPass = tdc.Encrypt(unencrypted);
                }
            }
            else
            {
                _uiSqlPass = string.Empty;
                _encryptedPass = null;
            }
        }

        /// <summary>
        /// Confirms on the UI thread, then runs the service call on a worker; on No it just
        /// unblocks.
        /// </summary>
        private void DoDeleteConfig()
        {
            IsBlocking = true;

            if (SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(Utils.Globalization.GetMessage(ResourceConstants.DeletePrompt)))
                ThreadingHelper.QueueWork(DeleteConfigWorker);
            else
                IsBlocking = false;
        }
        /// <summary>
        /// Runs off the UI thread, so the error dialog and the IsBlocking reset are marshalled back
        /// with SyncInvoke.
        /// </summary>
        private void DeleteConfigWorker()
        {
            try
            {
                WcfFactoryController.Invoke<IAdministration>(a => a.DeleteSoftwareUpdateConfiguration(AccessManager.UserIDNo));
            }
            catch (Exception ex)
            {
                // Logs the exception through Publisher before showing its message to the user.
                Publisher.Publish(ex);
                ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
            }
            finally
            {
                // The finally block unblocks the page and requests a refresh on success and on
                // failure alike.
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
                Events.RaiseEvent(this, RequiresRefresh);
            }
        }
        /// <summary>
        /// Deleting needs only edit mode, not pending changes.
        /// </summary>
        private bool CanDoDeleteConfig()
        {
            return IsEditEnabled;
        }

        /// <summary>
        /// Save needs edit mode and at least one pending change.
        /// </summary>
        private bool CanDoSaveConfig()
        {
            return IsEditEnabled && HasChanges;
        }
        private void DoSaveConfig()
        {
            IsBlocking = true;
            ThreadingHelper.QueueWork(SaveConfigWorker);
        }
        /// <summary>
        /// The core configuration and the SQL login are saved in separate try blocks, so a failure
        /// in the first still lets the second run. The outer catch handles anything thrown outside
        /// those two blocks.
        /// </summary>
        private void SaveConfigWorker()
        {
            try
            {
                try
                {
                    // The whole shared Config object is sent, stamped with the current user as
                    // UserAltered.
                    if (_hasChanges_Core)
                    {
                        try
                        {
                            SoftwareUpdateSharedSettingsViewModel.Instance.Config.UserAltered = AccessManager.UserIDNo;

                            int saveResult = WcfFactoryController.Invoke<IAdministration, int>(a => a.SaveSoftwareUpdateConfiguration(SoftwareUpdateSharedSettingsViewModel.Instance.Config));
                        }
                        catch (Exception ex)
                        {
                            Publisher.Publish(ex);
                            ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
                        }
                    }
                    // Saves the login with the encrypted password bytes, never the placeholder
                    // text.
                    if (_hasChanges_SqlLogin)
                    {
                        try
                        {
                            bool shouldContinue = false;
                            // When the last test did not succeed, the question is asked on the UI
                            // thread through SyncInvoke, and the answer is written back into the
                            // captured local before execution continues here.
                            if (!ConnectionProfileTestIsSuccessful)
                            {
                                ThreadingHelper.SyncInvoke(() => shouldContinue = SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(Utils.Globalization.GetMessage(ResourceConstants.AttemptingToSaveUnsuccessfulLoginPrompt)));
                            }
                            else
                                shouldContinue = true;

                            if (shouldContinue)
                            {
                                // A false result from the service is treated as a failure and
                                // shows the save-failure message; exceptions go to the catch
                                // below.
                                if (!WcfFactoryController.Invoke<IAdministration, bool>(a => a.SaveDatabaseAutoUpdateLogin(SqlLogin, _encryptedPass, AccessManager.UserIDNo)))
                                    ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(Utils.Globalization.GetMessage(ResourceConstants.FailureWhileSavingLoginPrompt)));
                            }
                        }
                        catch (Exception ex)
                        {
                            Publisher.Publish(ex);
                            ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Publisher.Publish(ex);
                    ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
                }
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
                Events.RaiseEvent(this, RequiresRefresh);
            }
        }

        /// <summary>
        /// Testing needs edit mode, a login and a password. SqlPass is non-empty whenever a
        /// password is stored, because it then holds the placeholder.
        /// </summary>
        private bool CanDoTestConnectionProfile()
        {
            return IsEditEnabled && !string.IsNullOrEmpty(SqlLogin) && !string.IsNullOrEmpty(SqlPass);
        }

        /// <summary>
        /// Resets the test state on the UI thread and shows the Checking text before the worker
        /// starts.
        /// </summary>
        private void DoTestConnectionProfile()
        {
            IsTestingConnectionProfile = true;
            HasTestedConnectionProfile = false;
            ConnectionProfileTestingMessage = ResourceHolder.GetString(ResourceConstants.Checking);
            DatabaseLoginAccess = null;
            ThreadingHelper.QueueWork(TestLoginWorker);
        }
        /// <summary>
        /// Sends the login and the encrypted password bytes to the server for checking, then turns
        /// the answer into the message and the success flag.
        /// </summary>
        private void TestLoginWorker()
        {
            try
            {
                // Pauses two seconds before the call, so the Checking state lasts at least that
                // long.
                System.Threading.Thread.Sleep(2000);
                DatabaseLoginAccess = WcfFactoryController.Invoke<IAdministration, NORDABEX.UMS.SoftwareUpdate.Shared.Models.DatabaseLoginAccess>(a => a.TestDatabaseAutoUpdateLogin(SqlLogin, _encryptedPass));
                // A null reply is replaced by an object carrying only the CheckFailure message, so
                // the lines below never dereference null and the test counts as failed.
                if (DatabaseLoginAccess == null)
                    DatabaseLoginAccess = new NORDABEX.UMS.SoftwareUpdate.Shared.Models.DatabaseLoginAccess() { ErrorMessage = ResourceHolder.GetMessage(ResourceConstants.CheckFailure) };

                if (!string.IsNullOrEmpty(DatabaseLoginAccess.ErrorMessage))
                    ConnectionProfileTestingMessage = DatabaseLoginAccess.ErrorMessage;

                // Success needs a working connection plus either sa or owner access. For example,
                // CanConnect true with both access flags false still counts as unsuccessful.
                ConnectionProfileTestIsSuccessful = DatabaseLoginAccess.CanConnect && (DatabaseLoginAccess.HasAccessAs_Sa || DatabaseLoginAccess.HasAccessAs_Owner);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
            }
            finally
            {
                // Always ends the testing state and marks the test as done, even when the call
                // threw.
                ThreadingHelper.SyncInvoke(() =>
                {
                    IsTestingConnectionProfile = false;
                    HasTestedConnectionProfile = true;
                });
            }
        }

        /// <summary>
        /// Connection-profile editing can start only in edit mode with no pending changes. Once it
        /// has started, the command stays enabled.
        /// </summary>
        private bool CanDoEditConnectionProfile()
        {
            return (IsEditEnabled && !HasChanges) || IsEditConnectionProfileEnabled;
        }

        private void DoEditConnectionProfile()
        {
            IsEditConnectionProfileEnabled = true;
        }

        /// <summary>
        /// Checks the private dirty flags directly, so any unsaved core or login edit disables the
        /// forced push.
        /// </summary>
        private bool CanDoForcePushLcp(object[] commandParameters)
        {
            return !_hasChanges_Core && !_hasChanges_SqlLogin;
        }

        /// <summary>
        /// Expects a two-element parameter array: a boxed true, then a non-empty Base64 string of
        /// the encrypted login value. Anything else shows an error and unblocks.
        /// </summary>
        private void DoForcePushLcp(object[] commandParameters)
        {
            IsBlocking = true;
            // Each clause rejects one case: a null array, a wrong length, a first item that is not
            // a boxed true, or a second item that is not a non-empty string.
            if (commandParameters == null
                || commandParameters.Length != 2
                || !(commandParameters[0] is bool && ((bool)commandParameters[0]) == true)
                || commandParameters[1] as string == null || string.IsNullOrEmpty((string)commandParameters[1]))
            {
                ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError("Invalid LCP parameters"));
                IsBlocking = false;
                return;
            }

            try
            {
                // Checks the value before sending it: it must decode from Base64, decipher, and
                // contain "Data Source". The bare catch turns a decode error, a decipher error or
                // a missing marker into the same format error.
                string decryptedValue = Nordabex.Ums.Security.Cryptography.TripleDesCryptography.Decipher(Convert.FromBase64String((string)commandParameters[1]));
                if (!decryptedValue.Contains("Data Source"))
                    throw new Exception();
            }
            catch
            {
                ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError("Value is not correctly formatted"));
                IsBlocking = false;
                return;
            }

            // Only the original encrypted string is queued to the worker; the deciphered text is
            // used for the check above and then dropped.
            if (SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion("Are you sure?"))
                ThreadingHelper.QueueWork(ForcePushLcpWorker, (string)commandParameters[1]);
            else
                IsBlocking = false;
        }

        /// <summary>
        /// Pushes the already-encrypted value as is. The call passes the current user and true as
        /// its last argument.
        /// </summary>
        private void ForcePushLcpWorker(string encryptedLcpVal)
        {
            try
            {
                // Guards the worker on its own, apart from the earlier parameter checks; the early
                // return still runs the finally block.
                if (string.IsNullOrEmpty(encryptedLcpVal))
                {
                    ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError("Missing encrypted LCP value"));
                    return;
                }

                // A false result shows the same save-failure message as a normal login save.
                bool pushResult = WcfFactoryController.Invoke<IAdministration, bool>(a => a.SaveEncryptedDatabaseAutoUpdateLogin(encryptedLcpVal, AccessManager.UserIDNo, true));
                if (!pushResult)
                    ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(Utils.Globalization.GetMessage(ResourceConstants.FailureWhileSavingLoginPrompt)));
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                ThreadingHelper.SyncInvoke(() => SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowError(ex.Message));
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
                Events.RaiseEvent(this, RequiresRefresh);
            }
        }

        #endregion



        /// <summary>
        /// Called after every bound edit. It recomputes both dirty flags from scratch against the
        /// baselines, and resets the page's change state when neither area differs.
        /// </summary>
        private void ResetHasChangesWhenNetNoChanges()
        {
            // Compares every hub key, including HubKey0_HubIdentity, which this page has no setter
            // for, so a change made elsewhere to the shared Config also marks the page as dirty.
            _hasChanges_Core =
                (SoftwareUpdateSharedSettingsViewModel.Instance.Config.ShowNextVersions != _originalConfiguration.ShowNextVersions)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey0_HubIdentity != _originalConfiguration.HubKey0_HubIdentity)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey1_AuthenticateEndpoint != _originalConfiguration.HubKey1_AuthenticateEndpoint)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey2_FetchAuthCodeEndpoint != _originalConfiguration.HubKey2_FetchAuthCodeEndpoint)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey3_RevokeTokensEndpoint != _originalConfiguration.HubKey3_RevokeTokensEndpoint)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey4_GetFilesEndpoint != _originalConfiguration.HubKey4_GetFilesEndpoint)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.Config.HubKey5_VersionListEndpoint != _originalConfiguration.HubKey5_VersionListEndpoint);
            // Compares the login with the baseline UserID and the stored password with the current
            // _encryptedPass.
            _hasChanges_SqlLogin =
                (SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.UserID != _originalDatabaseConfiguration.UserID)
                || (SoftwareUpdateSharedSettingsViewModel.Instance.DatabaseConfiguration.Password != _encryptedPass);

            // ResetHasChanges is called only when both flags are false; when something still
            // differs, this method leaves the existing change state as it is.
            if (!(_hasChanges_Core || _hasChanges_SqlLogin))
                ResetHasChanges();
        }
    }
}
