/*
 * Runs the startup and login sequence behind the splash window and exposes its progress through
 * change-notifying properties the view binds to. InitializeAsync starts InitializeCore on a
 * background thread, which holds InitializeLock while it loads add-ins and init modules, sets up
 * WCF clients, checks for updates and the server license, makes sure a first user exists, and then
 * tries an automatic login through active directory or as a newly created first user. If no
 * automatic login succeeds, it fills in the login settings and default user name so that
 * LoginCommand can authenticate typed credentials. Every successful path ends in PostLoginSuccess,
 * which loads permissions and the menu and then requests a close with a true result. Error flags
 * set along the way decide whether OnFormClosed asks the user to confirm exiting. Dialogs, skin
 * loading, menu building and keyboard reads go through Invoke, because most of this work runs off
 * the view's thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Nordabex.Ums.RentaTec;
using Nordabex.Ums.Security;
using NORDABEX.UMS.Addin.Client;
using NORDABEX.UMS.AMS.Client;
using NORDABEX.UMS.Client.Commands;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Commands;
using NORDABEX.UMS.Client.Common.Utils;
using NORDABEX.UMS.Client.Common.ViewModels.Admin;
using NORDABEX.UMS.Client.Common.ViewModels.Information;
using NORDABEX.UMS.Client.Common.Windows.Admin;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Presentation;
using NORDABEX.UMS.Client.Utils;
using static NORDABEX.UMS.Client.Utils.Enumerations;
using NORDABEX.UMS.Client.ViewModels.Common;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.SDK.Common;
using NORDABEX.UMS.SDK.Common.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Admin;
using NORDABEX.UMS.Shared.Models.Common.Database;
using NORDABEX.UMS.Shared.Models.UI;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using Microsoft.Extensions.DependencyInjection;
using FacadeException = NORDABEX.UMS.ExceptionManager.FacadeException;
using IAdministration = NORDABEX.UMS.Interfaces.IAdministration;
using ISetting = NORDABEX.UMS.Interfaces.ISetting;

namespace NORDABEX.UMS.Client.ViewModels
{
    public class UMSSplashScreenViewModel : FormViewModelBase
    {
        /// <summary>
        /// A one-slot semaphore that lets only one RaiseRequestClose call reach the base class at a
        /// time. Close requests can come from the initialization thread, from a thread-pool login
        /// thread or from CloseCommand. OnDispose disposes it, which is why RaiseRequestClose
        /// swallows ObjectDisposedException.
        /// </summary>
        private readonly Semaphore CloseSemaphore = new Semaphore(1, 1);
        private bool _ForceUserLogin;
        private bool _VerboseMessaging;
        /// <summary>
        /// Kept as a counter rather than a bool so that overlapping true and false sets balance
        /// out. The IsInitializing setter adjusts it with Interlocked, and the getter reports true
        /// while it is above zero. For example, two true sets followed by one false set leave it at
        /// 1, so the window still reports that it is initializing.
        /// </summary>
        private int _IsInitializing;
        private bool _HasVerifiedUserExists;
        /// <summary>
        /// InitializeCore resets this to Unchecked at the start of every run. It ends as Valid or
        /// Invalid after VerifyActiveDirectory or the first-user path. It gates CanEditUserName,
        /// CanEditPassword, LoginCommand and InterruptActiveDirectoryCommand.
        /// </summary>
        private ActiveDirectoryVerifyState _ActiveDirectoryVerifyState;
        /// <summary>
        /// Set by InterruptActiveDirectoryCommand while verification is still Unchecked.
        /// VerifyActiveDirectory reads it and goes straight to the manual login prompt instead of
        /// trying automatic login.
        /// </summary>
        private bool _InterruptActiveDirectory;
        private bool _HasInitializeError;
        private bool _HasPostLoginError;
        private bool _HasAuthenticationError;
        private bool _IsValidUser;
        private bool _skipUpdateCheck;
        private string _ProgressMessage;
        private string _WarningMessage;
        private string _AuthenticationMessage;
        private string _Footer;
        private string _DatabaseSizeMessage;
        private readonly UMSLoginCredentialsViewModel _UMSLoginCredentialsViewModel;
        /// <summary>
        /// Counts invalid password attempts for each user id typed into this window. It is cleared
        /// at the start of every InitializeCore run and compared against FailsToLockout in
        /// IncrementLockoutAttempt.
        /// </summary>
        private readonly Dictionary<string, int> AttemptsDictionary;
        /// <summary>
        /// Marked volatile because SetLoginSettingValues writes it on the initialization thread,
        /// while the login command and the thread-pool login path read it.
        /// </summary>
        private volatile int _FailsToLockout;
        /// <summary>
        /// A value of zero or below makes VerifyPasswordExpiration skip password age warnings.
        /// SetLoginSettingValues also falls back to zero when the setting is missing or is not an
        /// integer.
        /// </summary>
        private volatile int _DaysToPwdChange;
        private readonly DelegateCommand _InterruptActiveDirectoryCommand;
        private readonly DelegateCommand _LoginCommand;
        private UmsMenu _UmsMenu;
        private readonly UpdateViewModel _updateViewModel;

        public UMSLoginCredentialsViewModel UMSLoginCredentialsViewModel
        {
            get { return _UMSLoginCredentialsViewModel; }
        }

        public UpdateViewModel UpdateViewModel
        {
            get { return _updateViewModel; }
        }

        public bool ForceUserLogin
        {
            get { return _ForceUserLogin; }
            set
            {
                // Like the other setters here, it returns early on an unchanged value, so bindings
                // receive PropertyChanged only on a real change.
                if (_ForceUserLogin == value)
                    return;
                _ForceUserLogin = value;
                OnPropertyChanged(() => ForceUserLogin);
            }
        }

        public bool VerboseMessaging
        {
            get { return _VerboseMessaging; }
            set
            {
                if (_VerboseMessaging == value)
                    return;
                _VerboseMessaging = value;
                OnPropertyChanged(() => VerboseMessaging);
            }
        }

        public string ProgressMessage
        {
            get { return _ProgressMessage; }
            private set
            {
                if (_ProgressMessage == value)
                    return;
                _ProgressMessage = value;
                OnPropertyChanged(() => ProgressMessage);
            }
        }

        public string WarningMessage
        {
            get { return _WarningMessage; }
            private set
            {
                if (_WarningMessage == value)
                    return;
                _WarningMessage = value;
                OnPropertyChanged(() => WarningMessage);
            }
        }

        public string AuthenticationMessage
        {
            get { return _AuthenticationMessage; }
            private set
            {
                if (_AuthenticationMessage == value)
                    return;
                _AuthenticationMessage = value;
                OnPropertyChanged(() => AuthenticationMessage);
            }
        }

        public string DatabaseSizeMessage
        {
            get { return _DatabaseSizeMessage; }
            private set
            {
                if (_DatabaseSizeMessage == value)
                    return;
                _DatabaseSizeMessage = value;
                OnPropertyChanged(() => DatabaseSizeMessage);
            }
        }

        public bool HasVerifiedUserExists
        {
            get { return _HasVerifiedUserExists; }
            private set
            {
                if (_HasVerifiedUserExists == value)
                    return;
                _HasVerifiedUserExists = value;
                OnPropertyChanged(() => HasVerifiedUserExists);
            }
        }

        public ActiveDirectoryVerifyState ActiveDirectoryVerifyState
        {
            get { return _ActiveDirectoryVerifyState; }
            private set
            {
                if (_ActiveDirectoryVerifyState == value)
                    return;
                _ActiveDirectoryVerifyState = value;
                OnPropertyChanged(() => ActiveDirectoryVerifyState);
                // CanEditUserName and CanEditPassword are computed from this state, so their
                // notifications have to be raised as well, or bound editors would keep a stale
                // enabled state.
                RaiseCanEditEvents();
            }
        }

        public bool InterruptActiveDirectory
        {
            get { return _InterruptActiveDirectory; }
            private set
            {
                if (_InterruptActiveDirectory == value)
                    return;
                _InterruptActiveDirectory = value;
                OnPropertyChanged(() => InterruptActiveDirectory);
            }
        }

        public bool HasInitializeError
        {
            get { return _HasInitializeError; }
            private set
            {
                if (_HasInitializeError == value)
                    return;
                _HasInitializeError = value;
                OnPropertyChanged(() => HasInitializeError);
            }
        }

        public bool HasPostLoginError
        {
            get { return _HasPostLoginError; }
            set
            {
                if (_HasPostLoginError == value)
                    return;
                _HasPostLoginError = value;
                OnPropertyChanged(() => HasPostLoginError);
            }
        }

        public bool HasAuthenticationError
        {
            get { return _HasAuthenticationError; }
            private set
            {
                if (_HasAuthenticationError == value)
                    return;
                _HasAuthenticationError = value;
                OnPropertyChanged(() => HasAuthenticationError);
            }
        }

        public bool IsValidUser
        {
            get { return _IsValidUser; }
            private set
            {
                if (_IsValidUser == value)
                    return;
                _IsValidUser = value;
                OnPropertyChanged(() => IsValidUser);
                // IsValidUser also feeds CanEditUserName and CanEditPassword, so those two
                // notifications are raised here too.
                RaiseCanEditEvents();
            }
        }

        public bool CanEditUserName
        {
            // Editing is allowed only after verification has finished as Invalid and no login has
            // succeeded. While initialization is still Unchecked, or after an automatic Valid
            // login, the fields stay locked.
            get { return !IsValidUser && ActiveDirectoryVerifyState == ActiveDirectoryVerifyState.Invalid; }
        }

        public bool CanEditPassword
        {
            get { return !IsValidUser && ActiveDirectoryVerifyState == ActiveDirectoryVerifyState.Invalid; }
        }

        public string Footer
        {
            get { return _Footer; }
            private set
            {
                if (_Footer == value)
                    return;
                _Footer = value;
                OnPropertyChanged(() => Footer);
            }
        }

        public bool IsInitializing
        {
            get { return _IsInitializing > 0; }
            private set
            {
                // Interlocked keeps counts from being lost when the initialization thread and
                // other callers change the counter at the same time. The notification is raised on
                // every set, because the reported bool can stay the same even when the count
                // changes, for example going from 2 to 1.
                if (value)
                    Interlocked.Increment(ref _IsInitializing);
                else
                    Interlocked.Decrement(ref _IsInitializing);
                OnIsInitializingChanged();
            }
        }

        public int FailsToLockout
        {
            get { return _FailsToLockout; }
            private set
            {
                if (_FailsToLockout == value)
                    return;
                _FailsToLockout = value;
                OnPropertyChanged(() => FailsToLockout);
            }
        }

        public int DaysToPwdChange
        {
            get { return _DaysToPwdChange; }
            private set
            {
                if (_DaysToPwdChange == value)
                    return;
                _DaysToPwdChange = value;
                OnPropertyChanged(() => DaysToPwdChange);
            }
        }

        public bool SkipUpdateCheck
        {
            get => _skipUpdateCheck;
            set
            {
                if (_skipUpdateCheck == value)
                    return;
                _skipUpdateCheck = value;
                OnPropertyChanged(() => SkipUpdateCheck);
            }
        }

        public ICommand InterruptActiveDirectoryCommand
        {
            get { return _InterruptActiveDirectoryCommand; }
        }

        public ICommand LoginCommand
        {
            get { return _LoginCommand; }
        }

        public DelegateCommand CloseCommand { get; private set; }

        public UmsMenu UmsMenu
        {
            get { return _UmsMenu; }
            set
            {
                // The check compares references, so a newly built menu always replaces the old one
                // and notifies the view, even if the two menus are equal.
                if (ReferenceEquals(_UmsMenu, value))
                    return;
                _UmsMenu = value;
                OnPropertyChanged(() => UmsMenu);
            }
        }

        /// <summary>
        /// LoadAddins raises this from its finally block, so subscribers hear about it even when
        /// loading failed; in that case the collection passed is null.
        /// </summary>
        public event EventHandler<EventArgs<IEnumerable<IUMSClientAddin>>> AddinsLoaded;

        /// <summary>
        /// Raised the same way as AddinsLoaded. The argument is null when
        /// InitializationUtils.LoadInitModules threw.
        /// </summary>
        public event EventHandler<EventArgs<IEnumerable<IInitModule>>> InitModulesLoaded;

        /// <summary>
        /// Initialize raises this after InitializeCore finishes, whether the run completed,
        /// returned early or threw.
        /// </summary>
        public event EventHandler Initialized;

        public event EventHandler RequestUserIDFocus;

        public event EventHandler RequestPasswordFocus;

        /// <summary>
        /// Serializes InitializeCore runs. PostLoginSuccess also takes this lock before requesting
        /// a close, so that request waits until any running initialization has left the lock.
        /// Monitor locks are reentrant, so the PostLoginSuccess call from InitializeCore's finally
        /// block, which already holds the lock, does not block itself.
        /// </summary>
        private readonly object InitializeLock = new object();

        public UMSSplashScreenViewModel()
        {
            _updateViewModel = new UpdateViewModel();
            _InterruptActiveDirectoryCommand = new DelegateCommand(DoInterruptActiveDirectoryCommand, CanDoInterruptActiveDirectoryCommand);
            _LoginCommand = new DelegateCommand(DoLoginCommand, CanDoLoginCommand);
            CloseCommand = new DelegateCommand(DoCloseCommand, CanDoCloseCommand);
            this._UMSLoginCredentialsViewModel = new UMSLoginCredentialsViewModel();
            this._UMSLoginCredentialsViewModel.UserNameChanged += UMSLoginCredentialsViewModel_UserNameChanged;
            this._UMSLoginCredentialsViewModel.PasswordChanged += UMSLoginCredentialsViewModel_PasswordChanged;
            this.AttemptsDictionary = new Dictionary<string, int>();
        }

        private void UMSLoginCredentialsViewModel_UserNameChanged(object sender, EventArgs e)
        {
        }

        private void UMSLoginCredentialsViewModel_PasswordChanged(object sender, EventArgs e)
        {
            // A new password makes an earlier authentication error stale, so the message is
            // cleared as soon as the password changes.
            AuthenticationMessage = string.Empty;
        }

        private void UmsCommands_RequestCommandManagerAssemblies(object sender, RequestCommandManagerAssembliesEventArgs e)
        {
            // Adds the assembly that contains UMSMain to the assemblies the command manager scans.
            // PrepareUserInterface subscribes this handler only for the duration of
            // UmsCommands.Instance.Initialize.
            e.Assemblies.Add(typeof(UMSMain).Assembly);
        }


        public void Initialize()
        {
            try
            {
                InitializeCore();
            }
            finally
            {
                // Raised in finally, so listeners still get Initialized when InitializeCore
                // throws; the exception then keeps propagating to the caller, for example
                // TryInitialize.
                Events.RaiseEvent(this, Initialized);
            }
        }

        public void InitializeAsync()
        {
            // Runs as a background thread, so it does not keep the process alive once the window
            // closes and the view stays responsive during remote calls. Because of this, UI work
            // inside the sequence goes through Invoke.
            Thread TempThread = new Thread(TryInitialize) { IsBackground = true };
            TempThread.Start();
        }

        /// <summary>
        /// Shows exceptions that escape Initialize, such as those thrown by Initialized handlers or
        /// by the setup steps that come before InitializeCore's own try block. FacadeException is
        /// always shown in full; other exceptions get the shorter message form unless
        /// VerboseMessaging is set.
        /// </summary>
        protected void TryInitialize()
        {
            try
            {
                Initialize();
            }
            catch (FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                if (!VerboseMessaging)
                    this.ShowMessageBox(exc, ErrorType.Message);
                else
                    this.ShowMessageBox(exc);
            }
        }

        protected void InitializeCore()
        {
            lock (InitializeLock)
            {
                // Resets all login and error state so that a repeated run starts from Unchecked,
                // with no valid user, no lockout counts and empty messages.
                HasVerifiedUserExists = false;
                ActiveDirectoryVerifyState = ActiveDirectoryVerifyState.Unchecked;
                HasInitializeError = false;
                HasAuthenticationError = false;
                IsValidUser = false;
                FailsToLockout = 0;
                AttemptsDictionary.Clear();
                ProgressMessage = GetResourceString("UMSSplashScreen.IsLoading");
                WarningMessage = string.Empty;
                AuthenticationMessage = string.Empty;

                // Holds the user id number of an automatic login, whether through active directory
                // or as the first user. It stays 0 when no automatic login happened, and the
                // finally block calls PostLoginSuccess only when it is positive.
                var AttemptsToLockout = 0;
                IsInitializing = true;
                UseWaitCursor = true;
                // Sets the process-wide TLS versions that ServicePointManager allows for later
                // connections, before any remote call in the try block below.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                try
                {
                    // The footer and machine name are set before any server call. Add-ins are
                    // loaded before InitializeWcfClients because that method receives them.
                    SetFooter();
                    SetMachineName();
                    VerifyDatabaseSize();
                    var TempAddins = LoadAddins();
                    LoadInitModules();
                    InitializeWcfClients(TempAddins);
                    if (!SkipUpdateCheck)
                    {
                        // this part is to check with the adidonal process are opened by the updater 
                        if (UpdateViewModel.IsUpdateAlreadyInProgress() == true)
                        {
                            ProgressMessage = GetResourceString("UMSSplashScreen.UpdateInProgress");
                            Publisher.Publish(new Exception(ProgressMessage));
                            Thread.Sleep(5000);
                            HasInitializeError = true;
                            RaiseRequestClose(false);
                            return;
                        }
                        UpdateViewModel.IsBusy = true;
                        UpdateViewModel.CheckForUpdates();
                        if (UpdateViewModel.UpdateStatus == UpdateStatus.UpdateAvailable)
                        {
                            // When the update may be skipped and the user has not chosen yet,
                            // RunSkipTimer runs the skip countdown on this thread. The wait cursor
                            // is turned off meanwhile so the user can respond.
                            if (UpdateViewModel.CanSkipUpdate && !UpdateViewModel.SkipUpdate)
                            {
                                UseWaitCursor = false;
                                UpdateViewModel.RunSkipTimer();
                                UseWaitCursor = true;
                            }

                            // Once the updater has been started, this run ends: the window closes
                            // with false, and HasInitializeError suppresses the exit confirmation.
                            if (!UpdateViewModel.SkipUpdate)
                            {
                                try
                                {
                                    FireUpdateProcessor();
                                    HasInitializeError = true;
                                    RaiseRequestClose(false);
                                    return;
                                }
                                catch (Exception exc)
                                {
                                    // if fire program fails we just need to continue with the app
                                    ProgressMessage = CustomMessage.Get(exc as Exception);
                                }
                            }
                        }
                        UpdateViewModel.IsBusy = false;
                    }
                    // VerifyServerLicense has already put the reason into ProgressMessage or
                    // WarningMessage. The run stops there with HasInitializeError set, and the
                    // window stays open to show the reason.
                    if (!VerifyServerLicense())
                    {
                        HasInitializeError = true;
                        return;
                    }
                    SetMachineID();
                    int UserIDNo;
                    // VerifyUserExists may show the first-administrator dialog. A false result
                    // means no user exists even after that, so the window closes with false.
                    if (!VerifyUserExists(out UserIDNo))
                    {
                        HasInitializeError = true;
                        RaiseRequestClose(false);
                        return;
                    };
                    HasVerifiedUserExists = true;
                    // Loads the skin and registers commands once a user is known to exist, before
                    // either the automatic or the manual login path runs.
                    PrepareUserInterface();
                    // An id of 0 or below means users already existed, so active directory is
                    // tried. A positive id is the administrator just created in VerifyUserExists,
                    // and that user is logged in directly.
                    if (UserIDNo <= 0)
                    {
                        int TempUserIDNo;
                        var TempResult = VerifyActiveDirectory(out TempUserIDNo);
                        if (TempResult == ActiveDirectoryVerifyState.Valid)
                        {
                            // IsValidUser is set before ActiveDirectoryVerifyState. When the state
                            // later turns Valid, CanEdit and the login command therefore already
                            // see the successful login.
                            IsValidUser = true;
                            AttemptsToLockout = TempUserIDNo;
                        }
                        ActiveDirectoryVerifyState = TempResult;
                        if (TempResult != ActiveDirectoryVerifyState.Valid)
                        {
                            // On a failed or skipped automatic login, the lockout and password
                            // settings and the default user name are loaded. Focus then goes to
                            // the user id field if it is empty, otherwise to the password field.
                            SetLoginSettingValues();
                            SetDefaultUserName();
                            if (string.IsNullOrEmpty(UMSLoginCredentialsViewModel.UserName))
                                OnRequestUserIDFocus();
                            else
                                OnRequestPasswordFocus();
                        }
                    }
                    else if (LoginFirstUser(UserIDNo))
                    {
                        IsValidUser = true;
                        AttemptsToLockout = UserIDNo;
                    }
                    else
                    {
                        // Automatic login as the new first user failed, so the window falls back
                        // to the manual prompt with state Invalid.
                        SetLoginSettingValues();
                        ActiveDirectoryVerifyState = ActiveDirectoryVerifyState.Invalid;
                        OnRequestUserIDFocus();
                    }
                    // The service provider is set up once per process. If it still reports
                    // uninitialized after InitializeProvider, the run stops with an initialization
                    // error.
                    if (!Nordabex.Ums.Client.ServiceProvider.ClientServiceProvider.IsInitialized)
                    {
                        Nordabex.Ums.Client.ServiceProvider.ClientServiceProvider.InitializeProvider(
                            ServiceProviderConfiguration.ConfigureServices);
                        if (!Nordabex.Ums.Client.ServiceProvider.ClientServiceProvider.IsInitialized)
                        {
                            HasInitializeError = true;
                            return;
                        }
                    }
                    // Downloading reports comes last, and its failures only add warnings, so login
                    // is never blocked by it.
                    DownloadCustomReports();
                    ProgressMessage = string.Empty;
                }
                catch (FacadeException exc)
                {
                    // Server-side facade errors are logged and shown in full. Other exceptions
                    // below are shown briefly unless VerboseMessaging is set, and are not
                    // published.
                    HasInitializeError = true;
                    Publisher.Publish(exc);
                    ProgressMessage = CustomMessage.Get(exc);
                }
                catch (Exception exc)
                {
                    HasInitializeError = true;
                    if (!VerboseMessaging)
                    {
                        ProgressMessage = CustomMessage.Get(exc, ErrorType.Message);
                    }
                    else
                    {
                        ProgressMessage = CustomMessage.Get(exc);
                    }
                }
                finally
                {
                    // IsInitializing is cleared before PostLoginSuccess runs. Its close request
                    // then passes OnFormClosed's IsValidUser && !IsInitializing check without
                    // showing the exit prompt.
                    UseWaitCursor = false;
                    IsInitializing = false;
                    if (AttemptsToLockout > 0)
                        PostLoginSuccess(AttemptsToLockout);
                }
            }
        }

        private void SetFooter()
        {
            var TempFormat = ResourceHolder.GetString("lblFooter");
            // The year shown is the creation year of the entry assembly's file on disk. It goes
            // into the lblFooter format together with the product version.
            var TempCopyrightYear = File.GetCreationTime(Assembly.GetEntryAssembly().Location).Year;
            Footer = string.Format(TempFormat, System.Windows.Forms.Application.ProductVersion, TempCopyrightYear);
        }

        private void SetMachineName()
        {
            AccessManager.MachineName = UMSClientSettings.GetClientMachineName();
        }

        private void SetMachineID()
        {
            CommonUtils.RefreshMachineID();
            AccessManager.MachineID = CommonUtils.MachineID;
        }

        private IEnumerable<IUMSClientAddin> LoadAddins()
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.LoadAddins");
            // Stays null when loading throws; the error is only logged and the null value is still
            // passed on to InitializeWcfClients.
            IEnumerable<IUMSClientAddin> TempAddins = null;
            try
            {
                TempAddins = InitializationUtils.LoadAddins();
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
            }
            finally
            {
                // The handler is copied to a local first, so a subscriber removed between the null
                // check and the call cannot cause a null reference.
                var TempHandler = AddinsLoaded;
                if (TempHandler != null)
                    TempHandler(this, new EventArgs<IEnumerable<IUMSClientAddin>>(TempAddins));
            }

            return TempAddins;
        }

        private IEnumerable<IInitModule> LoadInitModules()
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.LoadInitModules");
            IEnumerable<IInitModule> TempModules = null;
            try
            {
                TempModules = InitializationUtils.LoadInitModules();
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
            }
            finally
            {
                var TempHandler = InitModulesLoaded;
                if (TempHandler != null)
                    TempHandler(this, new EventArgs<IEnumerable<IInitModule>>(TempModules));
            }

            return TempModules;
        }

        private void InitializeWcfClients(IEnumerable<IUMSClientAddin> Addins)
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.InitializeWcfClients");
            InitializationUtils.InitializeWcfClients(Addins);
        }

        private bool VerifyServerLicense()
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.VerifyServerLicense");
            try
            {
                // Refreshes the licenses before checking them. An unlicensed or expired server
                // fails at once, and the refresh timer is started only once both checks pass.
                LicensingManager.Instance.RefreshLicenses();
                if (!LicensingManager.Instance.UMSServerLicense.IsLicensed)
                {
                    ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerIsNotLicensed);
                    return false;
                }
                if (LicensingManager.Instance.UMSServerLicense.IsExpired)
                {
                    ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerLicenseIsExpired);
                    return false;
                }
                LicensingManager.Instance.StartRefreshTimer();
            }
            catch (TypeInitializationException exc)
            {
                Publisher.Publish(exc);
                ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerCannotBeContacted);
                return false;
            }
            catch (SocketException exc)
            {
                Publisher.Publish(exc);
                ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerCannotBeContacted);
                return false;
            }
            catch (EndpointNotFoundException exc)
            {
                Publisher.Publish(exc);
                ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerCannotBeContacted);
                return false;
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
                ProgressMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerLicenseCanNotBeVerified);
                return false;
            }
            // For a locations issue, creates warning to be displayed.
            if (!LicensingManager.Instance.HasAvailableLocations)
            {
                AppendWarningMessage(GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerLocationCountExceeded));
            }
            // For an critical location count, use this message.
            else if (LicensingManager.Instance.IsLocationCountCritical)
            {
                var TempFormat = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSServerLocationCountIsCritical);
                // The format receives the licensed location count as an invariant-culture string,
                // then the current and available location counts.
                AppendWarningMessage(string.Format(TempFormat,
                    NORDABEXInit.UMSServerLicense.Locations.ToString(CultureInfo.InvariantCulture),
                    LicensingManager.Instance.CurrentLocations, LicensingManager.Instance.AvailableLocations));
            }
            if (LicensingManager.Instance.UserLimitExceeded)
            {
                AppendWarningMessage(Globalization.GetMessage(ControlEnumerations.ClientExceptionName.UserLimitExceeded.ToString()));
                return false;
            }
            if (LicensingManager.Instance.FieldServiceTechLimitExceeded)
            {
                AppendWarningMessage(Globalization.GetMessage(ControlEnumerations.ClientExceptionName.FieldServiceTechLimitExceeded.ToString()));
                return false;
            }
            return true;
        }

        private bool VerifyUserExists(out int FirstUserIDNo)
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.VerifyUserExists");
            // Stays 0 when users already exist. InitializeCore reads that 0 as the signal to try
            // active directory.
            FirstUserIDNo = 0;
            // Verify if user account exists on the UMS Server.
            if (RemoteObjects.Invoke<IAdministration, bool>(AdminObject => AdminObject.IsUserExists()))
            {
                return true;
            }
            // Prepare for the first user of this instance of UMS.
            var TempUser = new User() { IsActive = true, UserType = new UserType { UserTypeID = (int)UserTypeType.Administrator } };
            var TempUserViewModel = new UserViewModel(TempUser);
            TempUserViewModel.IsSettingPassword = true;
            var TempEditUserViewModel = new EditUserViewModel();
            TempEditUserViewModel.FormTextLabel = "EditAdminUser";
            TempEditUserViewModel.ShowAccountEnabled = false;
            TempEditUserViewModel.LockChangePassword = true;
            TempEditUserViewModel.LockUserType = true;
            TempEditUserViewModel.ActiveUser = TempUserViewModel;
            // The window is created, shown and disposed through Invoke so each step runs on the
            // view's thread. The finally block disposes it whether the dialog was accepted or
            // cancelled.
            var TempEditUserWindow = Invoke(CreateEditUserWindow, TempEditUserViewModel);
            try
            {
                var TempResult = Invoke(TempEditUserWindow.ShowDialog);
                if (TempResult.HasValue && TempResult.Value)
                    FirstUserIDNo = TempUser.UserIDNo;
                else
                    return false;
                // Reverify if user account exists on the UMS Server.
                if (!RemoteObjects.Invoke<IAdministration, bool>(AdminObject => AdminObject.IsUserExists()))
                {
                    return false;
                }
            }
            finally
            {
                Invoke(TempEditUserWindow.Dispose);
            }
            return true;
        }

        private EditUserWindow CreateEditUserWindow(EditUserViewModel ViewModel)
        {
            var TempInstance = new EditUserWindow();
            // Owned by the splash window and centered on it, so the dialog opens over the login
            // screen.
            SetWindowOwner(TempInstance);
            TempInstance.ViewModel = ViewModel;
            TempInstance.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            return TempInstance;
        }

        private void SetLoginSettingValues()
        {
            // Setup login settings values
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.SetLoginSettingValues");
            // Both settings are fetched from the server. A missing setting or a non-integer value
            // becomes 0, which turns off lockout counting and password age warnings. For example,
            // "5" gives 5 and "abc" gives 0.
            var TempFailsToLockOut = RemoteObjects.Invoke<ISetting, SystemSetting>(SettingsObject => SettingsObject.FetchSetting(SystemSettingConstants.FailsToLockout));
            var TempDaysToPwdChange = RemoteObjects.Invoke<ISetting, SystemSetting>(SettingsObject => SettingsObject.FetchSetting(SystemSettingConstants.DaysToPasswordChange));
            int TempInt;
            if (TempFailsToLockOut == null || !int.TryParse(TempFailsToLockOut.SettingValue, out TempInt))
                TempInt = 0;
            FailsToLockout = TempInt;
            if (TempDaysToPwdChange == null || !int.TryParse(TempDaysToPwdChange.SettingValue, out TempInt))
                TempInt = 0;
            DaysToPwdChange = TempInt;
        }

        private void SetDefaultUserName()
        {
            // Setup default User name
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.SetDefaultUserName");
            // A name that was already typed or filled in from active directory is kept; only an
            // empty field gets the last logged-in user id.
            if (!string.IsNullOrEmpty(UMSLoginCredentialsViewModel.UserName))
                return;
            UMSLoginCredentialsViewModel.UserName = Settings.Controllers.ClientSettingsManager.Instance.LastLoggedInUserID;
        }

        private void DownloadCustomReports()
        {
            // Copy custom UMS Reports from the UMS Server to this computer.
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.DownloadCustomReports");
            try
            {
                // Reports are placed in a Reports folder under the application base directory.
                var TempFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Reports");
                InitializationUtils.DownloadCustomReports(TempFolder);
            }
            catch (Exception exc) when (exc is UnauthorizedAccessException || exc is IOException)
            {
                var TempResult = new StringBuilder();
                var TempFormat = ResourceHolder.GetMessage(ControlEnumerations.ClientExceptionName.ReportExtractionFailed);
                TempResult.AppendInNewLine(TempFormat);
                TempResult.AppendInNewLine(exc.Message);
                Publisher.Publish(new Exception(TempFormat, exc));
                AppendWarningMessage(TempResult.ToString());
            }
            catch (FacadeException exc)
            {
                // None of these catch blocks rethrows, so a report problem never stops startup.
                AppendWarningMessage(CustomMessage.Get(exc));
            }
            catch (Exception exc)
            {
                if (!VerboseMessaging)
                {
                    AppendWarningMessage(CustomMessage.Get(exc, ErrorType.Message));
                }
                else
                {
                    AppendWarningMessage(CustomMessage.Get(exc));
                }
            }
        }

        private void PrepareUserInterface()
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.PrepareUserInterface");
            // Loading the skin touches UI resources, so it is done through Invoke on the view's
            // thread.
            Invoke(NORDABEXInit.LoadCurrentSkin);
            // The handler is attached only around Initialize and detached in finally, so repeated
            // initialization runs never leave it subscribed twice.
            UmsCommands.Instance.RequestCommandManagerAssemblies += UmsCommands_RequestCommandManagerAssemblies;
            try
            {
                UmsCommands.Instance.Initialize();
            }
            finally
            {
                UmsCommands.Instance.RequestCommandManagerAssemblies -= UmsCommands_RequestCommandManagerAssemblies;
            }
        }

        private ActiveDirectoryVerifyState VerifyActiveDirectory(out int UserIDNo)
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.VerifyActiveDirectory");
            UserIDNo = 0;
            // If the property ForceUserLogin = true: instead verifying active directory
            // returns Invalid to invoke prompt for user.
            // If the variable InterruptActiveDirectory = true: instead verifying active
            // directory returns Invalid to invoke prompt for user.
            if (ForceUserLogin || InterruptActiveDirectory || IsControlKeyDown())
            {
                return ActiveDirectoryVerifyState.Invalid;
            }
            // Tries to verify account in active directory.
            var TempLoginHelper = new LoginHelper();
            string TempUserID;
            // Returns the account id found in active directory and the matching user id number
            // through out parameters; the number becomes the automatic login user.
            var Result = TempLoginHelper.InitializeActiveDirectory(out TempUserID, out UserIDNo);

            switch (Result)
            {
                case LoginResultType.Valid:
                    // Fills the login field with the active directory account so it is shown after
                    // the automatic login.
                    if (!string.IsNullOrEmpty(TempUserID))
                        UMSLoginCredentialsViewModel.UserName = TempUserID;
                    if (VerboseMessaging)
                        ProgressMessage = GetResourceString("UMSSplashScreen.VerifiedActiveDirectory");
                    return ActiveDirectoryVerifyState.Valid;
                case LoginResultType.ForceLogIn:
                    return ActiveDirectoryVerifyState.Invalid;
                case LoginResultType.Invalid:
                    AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.InvalidActiveDirectoryUser);
                    return ActiveDirectoryVerifyState.Invalid;

                // The message template is filled in with the active directory user id that has no
                // account.
                case LoginResultType.NoAccount:
                    var TempMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UserDoesNotHaveAnAccount);
                    TempMessage = CustomMessage.Get(TempMessage, new string[] { TempUserID });
                    AuthenticationMessage = TempMessage;
                    return ActiveDirectoryVerifyState.Invalid;

                case LoginResultType.AccountIsLockedOut:
                    AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.ADAccountIsLockedOut);
                    return ActiveDirectoryVerifyState.Invalid;

                case LoginResultType.AccountIsClosed:
                    AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.ADAccountIsClosed);
                    return ActiveDirectoryVerifyState.Invalid;

                default:
                    return ActiveDirectoryVerifyState.Invalid;
            }
        }

        private void VerifyDatabaseSize()
        {
            // Cleared first, so a rerun does not keep an earlier message.
            DatabaseSizeMessage = "";
            ModelCollection<DatabaseInfo> databaseInfo = RemoteObjects.Invoke<IAdministration, ModelCollection<DatabaseInfo>>(
                    (IAdministration objAdminUtils) => objAdminUtils.GetDatabaseInfo());
            // Only the first database entry returned is checked.
            if (databaseInfo != null && databaseInfo.Count > 0 && databaseInfo[0].DatabaseSize > 0)
            {
                DatabaseSizeMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.DatabaseMayHaveIssues);
            }
        }

        private bool LoginFirstUser(int UserIDNo)
        {
            // Initialize the login helper utility
            var TempLoginHelper = new LoginHelper();
            // Returns result of comparing user input and the first UMS user credentials.
            var Result = TempLoginHelper.Initialize(UserIDNo);

            // Only a Valid result counts as success; every other LoginResultType sends
            // InitializeCore to the manual prompt.
            return Result == LoginResultType.Valid;
        }

        private void DoInterruptActiveDirectoryCommand()
        {
            // Checked again because the command can still run after verification has moved past
            // Unchecked.
            if (!CanDoInterruptActiveDirectoryCommand())
                return;
            InterruptActiveDirectory = true;
        }

        private bool CanDoInterruptActiveDirectoryCommand()
        {
            // Interrupting only makes sense before VerifyActiveDirectory has produced a result.
            return ActiveDirectoryVerifyState == ActiveDirectoryVerifyState.Unchecked;
        }

        private bool IsControlKeyDown()
        {
            // Keyboard state belongs to the UI thread, so it is read through Invoke from the
            // initialization thread.
            return Invoke(() => Keyboard.PrimaryDevice.Modifiers.HasFlag(ModifierKeys.Control));
        }

        private void DoLoginCommand()
        {
            // Checked again so that an execution after the state changed, such as a second Enter
            // press, does nothing.
            if (!CanDoLoginCommand())
                return;

            try
            {
                string TempUserName = UMSLoginCredentialsViewModel.UserName;
                string TempPassword = UMSLoginCredentialsViewModel.Password;
                int UserIDNo;
                var LoginHelper = new LoginHelper();
                var loginResult = LoginHelper.Initialize(TempUserName, TempPassword, out UserIDNo);
                switch (loginResult)
                {
                    case LoginResultType.Valid:
                        // IsValidUser is set before queuing. That lets the guard in
                        // PostLoginSuccess pass and disables LoginCommand, so the login cannot run
                        // twice.
                        IsValidUser = true;
                        QueueLoginSuccess(UserIDNo);
                        break;

                    case LoginResultType.ChangePassword:
                        // The password change dialog decides whether the login goes on; see
                        // DoRequiredPasswordChange.
                        DoRequiredPasswordChange(UserIDNo);
                        break;

                    case LoginResultType.AccountIsDisabled:
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UserIsLockedOut);
                        OnRequestUserIDFocus();
                        break;

                    // Invalid credentials clear the password and count an attempt. When that
                    // attempt locked the account, IncrementLockoutAttempt has already set its own
                    // message and focus, so the invalid-credentials message is shown only
                    // otherwise.
                    case LoginResultType.Invalid:
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        if (!IncrementLockoutAttempt(TempUserName))
                        {
                            AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UMSInvalidCredentials);
                            OnRequestPasswordFocus();
                        }
                        break;

                    case LoginResultType.NoAccount:
                        string TempMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UserDoesNotHaveAnAccount);
                        TempMessage = CustomMessage.Get(TempMessage, new string[] { TempUserName });
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = TempMessage;
                        OnRequestUserIDFocus();
                        break;

                    case LoginResultType.AccountIsLockedOut:
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.ADAccountIsLockedOut);
                        OnRequestUserIDFocus();
                        break;

                    case LoginResultType.AccountIsClosed:
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.ADAccountIsClosed);
                        OnRequestUserIDFocus();
                        break;

                    case LoginResultType.TrainingOnly:
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UserHasTrainingOnlyAccount);
                        OnRequestUserIDFocus();
                        break;

                    default:
                        // An unknown result throws, and the catch below shows it as a message box
                        // instead of letting it crash the command.
                        throw new NotImplementedException(loginResult.ToString());
                }
            }
            catch (FacadeException exc)
            {
                this.ShowMessageBox(exc);
            }
            catch (Exception exc)
            {
                if (!VerboseMessaging)
                    this.ShowMessageBox(exc, ErrorType.Message);
                else
                    this.ShowMessageBox(exc);
            }
        }

        private bool CanDoLoginCommand()
        {
            // Login is possible only after a user is known to exist, with no automatic login, no
            // initialization error, no successful login yet, and both fields filled in.
            return HasVerifiedUserExists && ActiveDirectoryVerifyState != ActiveDirectoryVerifyState.Valid && !HasInitializeError &&
                !IsValidUser && !string.IsNullOrEmpty(UMSLoginCredentialsViewModel.UserName) &&
                !string.IsNullOrEmpty(UMSLoginCredentialsViewModel.Password);
        }

        private void QueueLoginSuccess(int UserIDNo)
        {
            // Runs on the thread pool so the command returns to the UI at once. PostLoginSuccess
            // goes through Invoke for its UI steps.
            ThreadPool.QueueUserWorkItem(o => PostLoginSuccess(UserIDNo));
        }

        private void PostLoginSuccess(int UserIDNo)
        {
            // Guards against a later failure having reset IsValidUser before this queued call
            // runs.
            if (!IsValidUser)
                return;
            ProgressMessage = GetResourceString("UMSSplashScreen.PostLoginSuccess");
            HasPostLoginError = false;
            UseWaitCursor = true;
            try
            {
                // Permissions, user interface and password expiration run in this order, and the
                // close request with true comes only after all three finish without throwing.
                LoadUserPermissions();
                LoadUserInterface(UserIDNo);
                VerifyPasswordExpiration(UserIDNo);
                ProgressMessage = string.Empty;
                // Taken so that the close waits for any InitializeCore run still holding the lock.
                lock (InitializeLock)
                    RaiseRequestClose(true);
            }
            catch (FacadeException exc)
            {
                // On failure IsValidUser is reset, which makes the login fields and LoginCommand
                // available again. HasPostLoginError lets the window close without the exit
                // confirmation.
                ProgressMessage = CustomMessage.Get(exc);
                IsValidUser = false;
                HasPostLoginError = true;
            }
            catch (Exception exc)
            {
                if (!VerboseMessaging)
                {
                    ProgressMessage = CustomMessage.Get(exc, ErrorType.Message);
                }
                else
                {
                    ProgressMessage = CustomMessage.Get(exc);
                }
                IsValidUser = false;
                HasPostLoginError = true;
            }
            finally
            {
                UseWaitCursor = false;
            }
        }

        private void VerifyPasswordExpiration(int UserIDNo)
        {
            // Skipped for active directory logins and whenever DaysToPwdChange is 0 or below.
            if (ActiveDirectoryVerifyState == ActiveDirectoryVerifyState.Valid || DaysToPwdChange <= 0)
                return;
            try
            {
                // Get days left until password reset.
                int DaysLeft = LoginHelper.GetDaysLeftUntilPasswordReset(UserIDNo);
                // Generate formatted warning message.
                string Message;
                // Five days left gives PasswordWarning with "5", one day gives PasswordDayWarning,
                // and zero gives PasswordExpired. Eight days or a negative value gives no message.
                if (DaysLeft > 1 && DaysLeft <= 7)
                {
                    Message = GetResourceMessage(ControlEnumerations.ClientExceptionName.PasswordWarning);
                    Message = CustomMessage.Get(Message, new string[] { DaysLeft.ToString(CultureInfo.InvariantCulture) });
                }
                else if (DaysLeft == 1)
                {
                    Message = GetResourceMessage(ControlEnumerations.ClientExceptionName.PasswordDayWarning);
                }
                else if (DaysLeft == 0)
                {
                    Message = GetResourceMessage(ControlEnumerations.ClientExceptionName.PasswordExpired);
                }
                else
                {
                    Message = null;
                }
                // Check for valid message text
                if (!string.IsNullOrEmpty(Message))
                {
                    // Provide message to user.
                    AuthenticationMessage = Message;
                    // Pauses this non-UI thread for three seconds so the warning stays visible
                    // before the window closes.
                    Thread.Sleep(3000);
                }
            }
            catch (Exception exc)
            {
                // Any failure here is only logged, and the login still completes.
                Publisher.Publish(exc);
            }
        }

        private void LoadUserPermissions()
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.LoadUserPermissions");
            // Gathers the permissions common to current user's instance.
            CompanyOptions.Instance.Refresh();
            AccessManager.RefreshPermissions();
        }

        private void LoadUserInterface(int UserIDNo)
        {
            if (VerboseMessaging)
                ProgressMessage = GetResourceString("UMSSplashScreen.LoadUserInterface");
            ActiveCompanyViewModel.Instance.RefreshCompanies();
            MenuGroup MenuGroup;
            var TempResult = NORDABEX.UMS.Client.Settings.Controllers.ClientSettingsManager.Instance.LoadMenuGroup(UserIDNo);
            // Uses the user's saved menu group when one exists, otherwise MenuGroupID 1 of type
            // Normal.
            if (TempResult != null)
                MenuGroup = new MenuGroup { MenuGroupID = TempResult.MenuGroupID, MenuGroupType = TempResult.MenuGroupType.ToEnum<MenuGroupType>() };
            else
                MenuGroup = new MenuGroup { MenuGroupID = 1, MenuGroupType = MenuGroupType.Normal };
            MenuManager.Instance.MenuGroup = MenuGroup;
            // The menu is built through Invoke on the view's thread, and MenuGroup is passed in.
            Invoke(LoadUmsMenu, MenuGroup, UserIDNo);
        }

        private void LoadUmsMenu(MenuGroup MenuGroup, int UserIDNo)
        {
            if (MenuGroup == null)
                throw new ArgumentNullException("MenuGroup");
            var MenuStripHelper = new MenuStripHelper();
            // Assigning UmsMenu raises PropertyChanged so the view can pick up the new menu strip.
            UmsMenu = MenuStripHelper.CreateMenuStrip(MenuGroup.MenuGroupID, MenuGroup.MenuGroupType, UserIDNo);
        }

        private void DoRequiredPasswordChange(int UserIDNo)
        {
            // A non-positive id leaves the window unchanged, with no message and no login.
            if (UserIDNo <= 0)
                return;
            User TempUser = RemoteObjects.Invoke<IAdministration, User>(x => x.FetchUserInfo(UserIDNo));
            // If the server returns no usable user, a general error message is shown and login
            // stops.
            if (TempUser == null || TempUser.UserIDNo <= 0)
            {
                AuthenticationMessage = GetResourceMessage("ERR_GENERAL");
                return;
            }

            var TempUserViewModel = new UserViewModel(TempUser);
            TempUserViewModel.IsSettingPassword = true;
            // Both the view model and the window are disposed by using blocks. The window is
            // created and shown through Invoke on the view's thread.
            using (var TempResetPasswordViewModel = new ResetPasswordViewModel())
            {
                TempResetPasswordViewModel.ActiveUser = TempUserViewModel;
                using (var TempWindow = Invoke(CreateResetPasswordWindow, TempResetPasswordViewModel))
                {
                    var TempResult = Invoke(TempWindow.ShowDialog);
                    // A cancelled or closed dialog leaves the user logged out and shows that a
                    // password change is required.
                    if (!TempResult.HasValue || !TempResult.Value)
                    {
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.PasswordChangeIsRequired);
                        return;
                    }
                }
            }
            // Only a confirmed password change leads to the same successful-login path as a Valid
            // result.
            IsValidUser = true;
            QueueLoginSuccess(UserIDNo);
        }

        private ResetPasswordWindow CreateResetPasswordWindow(ResetPasswordViewModel ViewModel)
        {
            if (ViewModel == null)
                throw new ArgumentNullException("ViewModel");
            var TempInstance = new ResetPasswordWindow();
            SetWindowOwner(TempInstance);
            TempInstance.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            TempInstance.ViewModel = ViewModel;
            return TempInstance;
        }

        private bool IncrementLockoutAttempt(string UserID)
        {
            // Zero or below disables lockout. It returns false, so the caller shows the normal
            // invalid-credentials message.
            if (FailsToLockout <= 0)
                return false;

            int Attempts;
            bool TempReturn = false;

            lock (AttemptsDictionary)
            {
                // If there is no record yet, sets to zero.
                if (!AttemptsDictionary.TryGetValue(UserID, out Attempts))
                {
                    Attempts = 0;
                    AttemptsDictionary.Add(UserID, Attempts);
                }
            }

            // Increments invalid attempts.
            Attempts += 1;
            AttemptsDictionary[UserID] = Attempts;
            // Lockout the user if exceeds threshold.
            if (Attempts >= FailsToLockout)
            {
                try
                {
                    // Only a true server result locks the window's login. Exceptions from the
                    // server call are swallowed, so the caller falls back to the
                    // invalid-credentials message.
                    if (RemoteObjects.Invoke<IAdministration, bool>(x => x.ToggleUserIsActiveByUserId(false, UserID)))
                    {
                        UMSLoginCredentialsViewModel.Password = string.Empty;
                        AuthenticationMessage = GetResourceMessage(ControlEnumerations.ClientExceptionName.UserIsLockedOut);
                        OnRequestUserIDFocus();
                        TempReturn = true;
                    }
                }
                catch
                {
                    /* Do nothing */
                }
            }
            return TempReturn;
        }

        private void FireUpdateProcessor()
        {
            try
            {
                // Waits three seconds before preparing the updater.
                Thread.Sleep(3000);

                string TempCurrentProcessFullPath = SharedUtilities.CurrentProcessFullPath;
                string currentAppPath = new FileInfo(TempCurrentProcessFullPath).Directory.FullName;
                string TempCurrentProcessName = SharedUtilities.CurrentProcessName;

                string TempBrilaTixManager = "BrilaTixManager.bat";

                // The updater files run from a fresh randomly named folder under the user's temp
                // path, outside the application directory.
                string newTempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                if (!Directory.Exists(newTempFolder))
                {
                    Directory.CreateDirectory(newTempFolder);
                }

                string binaryPath = AppDomain.CurrentDomain.BaseDirectory;
                string cupPath = binaryPath;
                cupPath = Path.Combine(cupPath, "BrilaTix");

                // These files come from a subfolder of the base directory; the FilesToCopy list
                // below comes from the base directory itself.
                List<string> FileToMove = new List<string>
                {
                    "BrilaTix.exe",
                    "BrilaTix.exe.config",
                    "BrilaTix.exe.nlog",
                    "nlog.dll",
                    "RentaTec.dll"
                };

                // The client assemblies BrilaTix runs on: the custom controls, presentation, view
                // models and SDK common parts are built into the client's own assembly and Shared.
                List<string> FilesToCopy = new List<string> { };
                FilesToCopy.Add("NORDABEX.UMS.Client.Presentation.exe");
                FilesToCopy.Add("Nordabex.Ums.Shared.dll");

                //Load the file to the tempfolder
                File.WriteAllText(Path.Combine(newTempFolder, TempBrilaTixManager),
                    NORDABEX.UMS.Client.Properties.Resources.BrilaTixManager);
                // Copies overwrite existing files. Any copy failure comes out of Parallel.ForEach
                // as an exception and reaches the catch below.
                Parallel.ForEach(FileToMove, filename => File.Copy(Path.Combine(cupPath, filename), Path.Combine(newTempFolder, filename), true));
                Parallel.ForEach(FilesToCopy, filename => File.Copy(Path.Combine(binaryPath, filename), Path.Combine(newTempFolder, filename), true));

                // Passes the current process name, the update URI URL-encoded so it stays a single
                // token, and the quoted full path of the running executable, in that order.
                string arguments = "/pn:" + TempCurrentProcessName + " /pu:" + WebUtility.UrlEncode(UpdateViewModel.UpdateUri.AbsoluteUri) + " \"" + TempCurrentProcessFullPath + "\"";

                // Runs the batch file directly rather than through the shell, with no window.
                var Info = new ProcessStartInfo
                {
                    FileName = Path.Combine(newTempFolder, TempBrilaTixManager),
                    Arguments = arguments,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };
                var TempResult = System.Diagnostics.Process.Start(Info);
            }
            catch (Exception exc)
            {
                Publisher.Publish(exc);
                // we need application to continue running
                throw new Exception(GetResourceString("UMSSplashScreen.UpdateProcessorError"));
            }
        }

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

        protected override void OnFormClosed(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // No confirmation is asked after an initialization or post-login failure, or for the
            // close that follows a completed login. Every other close asks, and answering No
            // cancels it.
            if (HasInitializeError || HasPostLoginError || (IsValidUser && !IsInitializing))
                return;
            string TempQuestion = GetResourceMessage(ControlEnumerations.ClientExceptionName.ExitUMSApplication);
            MessageBoxResult TempResult = this.ShowMessageBox(TempQuestion, GetFormText(), MessageBoxButton.YesNo, MessageBoxImage.Warning);
            e.Cancel = TempResult == MessageBoxResult.No;
            base.OnFormClosed(sender, e);
        }

        [DebuggerStepThrough]
        protected override void RaiseRequestClose(bool? DialogResult)
        {
            try
            {
                // Blocks until any other thread's close request has gone through.
                CloseSemaphore.WaitOne();
                try
                {
                    base.RaiseRequestClose(DialogResult);
                }

                finally
                {
                    CloseSemaphore.Release();
                }
            }
            catch (ObjectDisposedException)
            {
            }
        }

        protected void OnIsInitializingChanged()
        {
            OnPropertyChanged(() => IsInitializing);
        }

        protected override string GetFormText()
        {
            return GetResourceString("UMSSplashScreen");
        }

        private void AppendWarningMessage(string WarningMessage)
        {
            // Adds the new text to the existing warnings through AppendInNewLine, so warnings from
            // the license and report steps build up within a run; InitializeCore clears them at
            // the start.
            var TempMessage = new StringBuilder(this.WarningMessage);
            TempMessage.AppendInNewLine(WarningMessage);
            this.WarningMessage = TempMessage.ToString();
        }

        private string GetResourceString(string ResourceName)
        {
            return ResourceHolder.GetString(ResourceName);
        }

        private string GetResourceMessage(ControlEnumerations.ClientExceptionName ResourceKey)
        {
            return ResourceHolder.GetMessage(ResourceKey);
        }

        private string GetResourceMessage(string ResourceKey)
        {
            return ResourceHolder.GetMessage(ResourceKey);
        }

        private void OnRequestUserIDFocus()
        {
            Events.RaiseEvent(this, RequestUserIDFocus);
        }

        private void OnRequestPasswordFocus()
        {
            Events.RaiseEvent(this, RequestPasswordFocus);
        }

        private void RaiseCanEditEvents()
        {
            OnPropertyChanged(() => CanEditUserName);
            OnPropertyChanged(() => CanEditPassword);
        }

        protected override void OnDispose()
        {
            // Disposed before the base dispose; any later close requests then hit the
            // ObjectDisposedException handling in RaiseRequestClose.
            CloseSemaphore.Dispose();
            base.OnDispose();
        }
    }
}
