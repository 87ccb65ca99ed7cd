/*
 * Drives a WiX Burn installer UI. It subscribes to the bootstrapper engine's detect, plan, cache,
 * execute and apply events and moves the shared installation state on the root view model. It also
 * exposes the commands and display properties bound by the view. The normal path is Detect
 * (DetectBegin, per-package detection, DetectComplete), then Plan (a user command or automatic
 * planning), then PlanComplete starting Apply, then ApplyComplete settling on Applied or Failed.
 * ResolveSource and CacheAcquireComplete work together through a per-package retry counter to
 * replace failed downloads with locally prepared files. Protected virtual hooks let derived
 * installers change command-line handling, validation, detection and messages.
 */
using Nordabex.Ums.Deployment.Shared.Commanding;
using Nordabex.Ums.Deployment.Shared.Models;
using Nordabex.Ums.Deployment.Shared.Utils;
using NORDABEX.UMS.Shared.Deployment.Exceptions;
using NORDABEX.UMS.Shared.Deployment.Models;
using Microsoft.Deployment.WindowsInstaller;
using Microsoft.Tools.WindowsInstallerXml;
using Microsoft.Tools.WindowsInstallerXml.Bootstrapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Application = System.Windows.Application;
using ErrorEventArgs = Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs;
using Version = System.Version;

namespace Nordabex.Ums.Deployment.Shared.ViewModels
{
    /// <summary>
    /// Most properties here are computed from the root's State, so RootPropertyChanged re-raises
    /// them whenever that state changes.
    /// </summary>
    public class InstallationViewModel : PropertyChangeNotificationBase
    {
        private readonly MainViewModel _root;
        /// <summary>
        /// Counts ResolveSource calls per package or container id during one apply; ApplyBegin
        /// clears it, so every apply starts again from zero.
        /// </summary>
        private readonly Dictionary<string, int> downloadRetries;
        /// <summary>
        /// Shared cap for both ResolveSource and CacheAcquireComplete. Once a package has resolved
        /// its source three times, neither handler tries another download.
        /// </summary>
        private const int _retryLimit = 3;
        private bool _isDowngrade;
        /// <summary>
        /// Set by Plan and cleared by DetectBegin. Title uses it to tell a failed action apart from
        /// a failure that happened before any plan.
        /// </summary>
        private bool _planAttempted;
        private LaunchAction _plannedAction;
        /// <summary>
        /// Window handle captured in Plan and passed to Engine.Apply later in PlanComplete, so Plan
        /// must run first.
        /// </summary>
        private IntPtr _hwnd;
        private ICommand _launchHomePageCommand;
        private ICommand _launchNewsCommand;
        private ICommand _launchLicensePageCommand;
        private ICommand _installCommand;
        private ICommand _repairCommand;
        private ICommand _uninstallCommand;
        private ICommand _tryAgainCommand;
        private ICommand _emailLogCommand;
        private ICommand _modifyCommand;
        private string _message;
        private DateTime _cachePackageStart;
        /// <summary>
        /// DateTime.MinValue here means the current package is not being executed, so no execute
        /// telemetry is recorded for it.
        /// </summary>
        private DateTime _executePackageStart;
        private readonly WixBundleViewModel _bundle;
        private Version _installedVersion;
        private bool _isDetectComplete;
        private bool _hasError;
        /// <summary>
        /// Counter rather than a flag, so nested DeferErrors scopes stack. Errors stay ignored
        /// until every scope has been disposed.
        /// </summary>
        private int _isIgnoringErrors;
        private bool _isValidTargetSystem;
        private string _headerInfoText;
        private ObservableCollection<string> _targetSystemValidationMessages = new ObservableCollection<string>();
        private string _completionMessage;

        /// <summary>
        /// Used as the prefix of Version. With the empty default, Version starts with " v".
        /// </summary>
        public virtual string ProductShortName { get; } = string.Empty;

        /// <summary>
        /// Subscribes to the engine events on the static model's bootstrapper. The handlers rely on
        /// _root, so it is assigned first.
        /// </summary>
        public InstallationViewModel(MainViewModel root)
        {
            _root = root;
            downloadRetries = new Dictionary<string, int>();
            _root.PropertyChanged += RootPropertyChanged;

            var bootstrapper = UmsBootstrapperApplicationBase.Model.Bootstrapper;

            bootstrapper.DetectBegin += DetectBegin;
            bootstrapper.DetectRelatedBundle += DetectedRelatedBundle;
            bootstrapper.DetectPackageComplete += DetectedPackage;
            bootstrapper.DetectComplete += DetectComplete;
            bootstrapper.PlanPackageBegin += PlanPackageBegin;
            bootstrapper.PlanComplete += PlanComplete;
            bootstrapper.ApplyBegin += ApplyBegin;
            bootstrapper.CacheAcquireBegin += CacheAcquireBegin;
            bootstrapper.CachePackageBegin += Bootstrapper_CachePackageBegin;
            bootstrapper.CachePackageComplete += Bootstrapper_CachePackageComplete;
            bootstrapper.CacheAcquireComplete += CacheAcquireComplete;
            bootstrapper.ExecutePackageBegin += ExecutePackageBegin;
            bootstrapper.ExecutePackageComplete += ExecutePackageComplete;
            bootstrapper.Error += ExecuteError;
            bootstrapper.ResolveSource += ResolveSource;
            bootstrapper.ApplyComplete += ApplyComplete;
            bootstrapper.DetectMsiFeature += DetectMsiFeature;
            bootstrapper.DetectRelatedMsiPackage += DetectRelatedMsiPackage;
            bootstrapper.PlanMsiFeature += PlanMsiFeature;

            _bundle = new WixBundleViewModel(Utilities.GetBundleInfo());

            CompletionMessage = string.Empty;
        }

        /// <summary>
        /// Only the "State" property matters. Each listed property derives from _root.State, so
        /// bindings would go stale without these notifications.
        /// </summary>
        private void RootPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("State" == e.PropertyName)
            {
                OnPropertyChanged(() => Title);
                OnPropertyChanged(() => IsComplete);

                OnPropertyChanged(() => CanExit);
                OnPropertyChanged(() => CanRepair);
                OnPropertyChanged(() => CanInstall);
                OnPropertyChanged(() => CanTryAgain);
                OnPropertyChanged(() => CanUninstall);
                OnPropertyChanged(() => CanEmailLog);
                OnPropertyChanged(() => CanModify);
            }
        }

        public MainViewModel Root => _root;

        public WixBundleViewModel Bundle => _bundle;

        /// <summary>
        /// Setting this is a no-op while IsIgnoringErrors is true, so errors raised inside a
        /// DeferErrors scope are dropped, not queued. CanInstall depends on it and is re-notified
        /// too.
        /// </summary>
        public bool HasError
        {
            get => _hasError;

            set
            {
                if (_hasError != value && !IsIgnoringErrors)
                {
                    _hasError = value;
                    OnPropertyChanged(() => HasError);
                    OnPropertyChanged(() => CanInstall);
                }
            }
        }

        public bool IsIgnoringErrors
        {
            get => _isIgnoringErrors > 0;

            // Interlocked keeps the increment and decrement atomic, since engine callbacks and the
            // UI may both touch the counter. HasError is re-announced because its setter's
            // behaviour depends on this value.
            private set
            {
                if (value)
                    Interlocked.Increment(ref _isIgnoringErrors);
                else
                    Interlocked.Decrement(ref _isIgnoringErrors);

                OnPropertyChanged("IsIgnoringErrors");
                OnPropertyChanged("HasError");
            }
        }

        /// <summary>
        /// For example, a ProductShortName of "Abc" and a model version of 2.1.0 gives "Abc
        /// v2.1.0".
        /// </summary>
        public string Version => $"{ProductShortName} v{UmsBootstrapperApplicationBase.Model.Version}";

        public string Message
        {
            get => _message;

            set
            {
                if (_message != value)
                {
                    _message = value;
                    OnPropertyChanged(() => Message);
                }
            }
        }

        public bool IsDowngrade
        {
            get => _isDowngrade;

            set
            {
                if (_isDowngrade != value)
                {
                    _isDowngrade = value;
                    OnPropertyChanged(() => IsDowngrade);
                }
            }
        }

        /// <summary>
        /// Each command is created on first access and then cached, so bindings always receive the
        /// same instance.
        /// </summary>
        public ICommand LaunchHomePageCommand
        {
            get
            {
                if (_launchHomePageCommand == null)
                {
                    _launchHomePageCommand = new RelayCommand(param => true, param =>
                    {
                        Utilities.LaunchUrl("https://www.vendor.example/software/billing/");
                    });
                }
                return _launchHomePageCommand;
            }
        }

        public ICommand LaunchNewsCommand
        {
            get
            {
                if (_launchNewsCommand == null)
                {
                    _launchNewsCommand = new RelayCommand(param => true, param =>
                    {
                        Utilities.LaunchUrl("http://www.vendor.example/news/");
                    });
                }
                return _launchNewsCommand;
            }
        }

        public ICommand LaunchLicensePageCommand
        {
            get
            {
                if (_launchLicensePageCommand == null)
                {
                    _launchLicensePageCommand = new RelayCommand(param => true, param =>
                    {
                        Utilities.LaunchUrl("https://www.vendor.example/legal/");
                    });
                }
                return _launchLicensePageCommand;
            }
        }

        public ICommand CloseCommand => _root.CloseCommand;

        /// <summary>
        /// Exit is blocked only while Apply is running; every other state allows closing.
        /// </summary>
        public bool CanExit => _root.State != InstallationState.Applying;

        public ICommand InstallCommand
        {
            get
            {
                if (_installCommand == null)
                {
                    _installCommand = new RelayCommand(CanExecuteInstall, DoInstallCore);
                }
                return _installCommand;
            }
        }

        /// <summary>
        /// True only when detection found the main package absent and no error is flagged. A
        /// validation failure sets HasError, so it also disables Install.
        /// </summary>
        public virtual bool CanInstall => _root.State == InstallationState.DetectedAbsent && !HasError;


        public ICommand RepairCommand
        {
            get
            {
                if (_repairCommand == null)
                {
                    _repairCommand = new RelayCommand(
                        param => CanExecuteRepair(param), param => DoRepair(param)
                    );
                }
                return _repairCommand;
            }
        }

        public bool CanRepair => _root.State == InstallationState.DetectedPresent;

        public bool IsComplete => _root.State == InstallationState.Applied;


        public ICommand UninstallCommand
        {
            get
            {
                if (_uninstallCommand == null)
                {
                    _uninstallCommand = new RelayCommand(CanExecuteUninstall, DoUninstall);
                }
                return _uninstallCommand;
            }
        }

        public bool CanUninstall => _root.State == InstallationState.DetectedPresent;

        public ICommand TryAgainCommand
        {
            get
            {
                if (_tryAgainCommand == null)
                {
                    _tryAgainCommand = new RelayCommand(CanExecuteTryAgain, DoTryAgain);
                }
                return _tryAgainCommand;
            }
        }

        public bool CanTryAgain => _root.State == InstallationState.Failed;

        public ICommand EmailLogCommand
        {
            get
            {
                if (_emailLogCommand == null)
                {
                    _emailLogCommand = new RelayCommand(CanExecuteEmailLog, DoEmailLog);
                }
                return _emailLogCommand;
            }
        }

        /// <summary>
        /// Logs can be emailed only after a failure, and only when the bundle or at least one valid
        /// package has a usable log path.
        /// </summary>
        public bool CanEmailLog => CanTryAgain && Bundle != null && 
            (Bundle.IsValidLogFilePath || Bundle.ValidPackages.Any(p => p.IsValidLogFilePath));

        public ICommand ModifyCommand
        {
            get
            {
                if (_modifyCommand == null)
                {
                    _modifyCommand = new RelayCommand(CanExecuteModify, DoModify);
                }
                return _modifyCommand;
            }
        }

        public virtual bool CanModify => Root.State == InstallationState.DetectedPresent;


        /// <summary>
        /// The Applying, Applied and Failed states pick their text from PlannedAction. An Install
        /// is shown as an update when IsUpdatingVersion is true.
        /// </summary>
        public string Title
        {
            get
            {
                switch (_root.State)
                {
                    case InstallationState.Initializing:
                        return Resources.Title_InstallationState_Initializing;
                    case InstallationState.DetectedPresent:
                        return Resources.Title_InstallationState_DetectedPresent;
                    case InstallationState.DetectedNewer:
                        return Resources.Title_InstallationState_DetectedNewer;
                    case InstallationState.DetectedAbsent:
                        return Resources.Title_InstallationState_DetectedAbsent;
                    case InstallationState.Applying:
                        switch (PlannedAction)
                        {
                            case LaunchAction.Install:
                                return !IsUpdatingVersion ? Resources.Title_InstallationState_Applying_Install : Resources.Title_InstallationState_Applying_Update;
                            case LaunchAction.Modify:
                                return Resources.Title_InstallationState_Applying_Modify;
                            case LaunchAction.Repair:
                                return Resources.Title_InstallationState_Applying_Repair;
                            case LaunchAction.Uninstall:
                                return Resources.Title_InstallationState_Applying_Uninstall;
                            default:
                                return Resources.Title_UnexpectedAction;
                        }
                    case InstallationState.Applied:
                        switch (PlannedAction)
                        {
                            case LaunchAction.Install:
                                return !IsUpdatingVersion ? Resources.Title_InstallationState_Applied_Install : Resources.Title_InstallationState_Applied_Update;
                            case LaunchAction.Modify:
                                return Resources.Title_InstallationState_Applied_Modify;
                            case LaunchAction.Repair:
                                return Resources.Title_InstallationState_Applied_Repair;
                            case LaunchAction.Uninstall:
                                return Resources.Title_InstallationState_Applied_Uninstall;
                            default:
                                return Resources.Title_UnexpectedAction;
                        }
                    // A cancellation takes priority over the planned action. Without a plan
                    // attempt in this detect cycle, the failure is reported as unexpected.
                    case InstallationState.Failed:
                        if (_root.IsCanceled)
                        {
                            return Resources.Title_Canceled;
                        }
                        if (_planAttempted)
                        {
                            switch (PlannedAction)
                            {
                                case LaunchAction.Install:
                                    return !IsUpdatingVersion ? Resources.Title_InstallationState_Failed_Install : Resources.Title_InstallationState_Failed_Update;
                                case LaunchAction.Modify:
                                    return Resources.Title_InstallationState_Failed_Modify;
                                case LaunchAction.Repair:
                                    return Resources.Title_InstallationState_Failed_Repair;
                                case LaunchAction.Uninstall:
                                    return Resources.Title_InstallationState_Failed_Uninstall;
                                default:
                                    return Resources.Title_UnexpectedAction;
                            }
                        }
                        return Resources.Title_UnexpectedFailure;
                    default:
                        return Resources.Title_UnknownState;
                }
            }
        }

        public LaunchAction PlannedAction
        {
            get => _plannedAction;
            set => _plannedAction = value;
        }

        /// <summary>
        /// True for any difference, upgrade or downgrade. For example, installed 1.2.0 with bundle
        /// 1.3.0 gives true, while no detected version (null) gives false.
        /// </summary>
        public virtual bool IsUpdatingVersion => InstalledVersion != null && UmsBootstrapperApplicationBase.Model.Version != InstalledVersion;

        public virtual Version InstalledVersion
        {
            get => _installedVersion;
            set
            {
                _installedVersion = value;
                OnPropertyChanged(() => InstalledVersion);
            }
        }

        public string HeaderInfoText
        {
            get => _headerInfoText;
            set
            {
                if (_headerInfoText != value)
                {
                    _headerInfoText = value;
                    OnPropertyChanged("HeaderInfoText");
                }
            }
        }

        /// <summary>
        /// Switches the same button between Install and Update wording using IsUpdatingVersion.
        /// </summary>
        public string ButtonText_InstallOrUpdate => !IsUpdatingVersion ? Resources.Ui_Label_Install : Resources.Ui_Label_Update;

        public bool IsDetectComplete
        {
            get { return _isDetectComplete; }
            private set
            {
                _isDetectComplete = value;
                OnPropertyChanged(() => IsDetectComplete);
            }
        }

        /// <summary>
        /// Replacing the collection also raises HasTargetSystemValidationMessages. Changing the
        /// existing collection in place raises neither notification.
        /// </summary>
        public ObservableCollection<string> TargetSystemValidationMessages
        {
            get { return _targetSystemValidationMessages; }
            set
            {
                _targetSystemValidationMessages = value;
                OnPropertyChanged("TargetSystemValidationMessages");
                OnPropertyChanged("HasTargetSystemValidationMessages");
            }
        }

        public bool IsValidTargetSystem
        {
            get { return _isValidTargetSystem; }
            set
            {
                _isValidTargetSystem = value;
                OnPropertyChanged(() => IsValidTargetSystem);
            }
        }

        /// <summary>
        /// The null-conditional plus "== true" makes a null collection count as having no messages.
        /// </summary>
        public bool HasTargetSystemValidationMessages => TargetSystemValidationMessages?.Any() == true;

        public string CompletionMessage
        {
            get { return _completionMessage; }
            private set
            {
                if (_completionMessage == value)
                    return;
                _completionMessage = value;
                OnPropertyChanged("CompletionMessage");
            }
        }

        #region For InstallationViewModel descendents

        protected virtual bool CanExecuteInstall(object parameter) => CanInstall;

        protected virtual void OnBeforeInstall(object parameter)
        {
        }

        /// <summary>
        /// Runs the derived-class hook before planning, so overrides can set engine variables that
        /// the Install plan will read.
        /// </summary>
        private void DoInstallCore(object parameter)
        {
            OnBeforeInstall(parameter);
            Plan(LaunchAction.Install);
        }

        protected virtual bool CanExecuteRepair(object parameter) => CanRepair;

        protected virtual void OnBeforeRepair(object parameter)
        {
        }

        protected virtual void DoRepair(object parameter)
        {
            OnBeforeRepair(parameter);
            Plan(LaunchAction.Repair);
        }

        protected bool CanExecuteUninstall(object parameter) => CanUninstall;

        protected virtual void DoUninstall(object parameter)
        {
            Plan(LaunchAction.Uninstall);
        }

        protected virtual bool CanExecuteTryAgain(object parameter) => CanTryAgain;

        protected virtual void OnBeforeTryAgain(object parameter)
        {
            Root.ProgressViewModel.Reset();
            _targetSystemValidationMessages.Clear();
        }

        /// <summary>
        /// Resets the bundle's per-package state before the hook clears progress and validation
        /// messages. It then replans whatever action was last planned, which works because
        /// PlannedAction persists across failures.
        /// </summary>
        protected virtual void DoTryAgain(object parameter)
        {
            Bundle.ResetBundleState();

            OnBeforeTryAgain(parameter);
            Plan(PlannedAction);
        }

        protected virtual bool CanExecuteEmailLog(object parameter) => CanEmailLog;

        /// <summary>
        /// Rechecks CanEmailLog because the command can be executed directly, not only through a
        /// bound button.
        /// </summary>
        protected virtual void DoEmailLog(object parameter)
        {
            if (CanEmailLog)
            {
                Utilities.EmailLogFiles(Bundle);
            }
        }

        private void DoModify(object parameter)
        {
            OnBeforModify(parameter);
            Plan(LaunchAction.Modify);
        }

        protected virtual bool CanExecuteModify(object parameter) => CanModify;

        /// <summary>
        /// Runs just before a Modify plan, the same way OnBeforeInstall does for Install.
        /// </summary>
        protected virtual void OnBeforModify(object parameter)
        {
        }

        /// <summary>
        /// Updates Bundle detection state and current Package installation states
        /// </summary>
        public virtual void Refresh()
        {
            // Clears the cancel flag before detecting again, so a rerun after cancellation is not
            // treated as canceled. Detect then fires DetectBegin, which resets the state to
            // Initializing.
            _root.IsCanceled = false;
            UmsBootstrapperApplicationBase.Model.Engine.Detect();
        }

        #endregion

        /// <summary>
        /// Derived classes return false to stop an Install during DetectComplete. They can add text
        /// to TargetSystemValidationMessages first to have it appended to Message.
        /// </summary>
        protected virtual bool ValidateTargetSystem() => true;

        /// <summary>
        /// Records the action so Title, TryAgain and ApplyComplete can refer to it. The engine
        /// reports the plan result asynchronously through PlanComplete.
        /// </summary>
        private void Plan(LaunchAction action)
        {
            _planAttempted = true;
            PlannedAction = action;
            // Without a view, IntPtr.Zero is passed to Apply, so the engine has no owner window.
            _hwnd = UmsBootstrapperApplicationBase.View == null ? IntPtr.Zero : new WindowInteropHelper(UmsBootstrapperApplicationBase.View).Handle;
            _root.IsCanceled = false;

            UmsBootstrapperApplicationBase.Model.Engine.Plan(PlannedAction);
        }

        /// <summary>
        /// Resetting _planAttempted here means any failure before the next plan is titled as an
        /// unexpected failure, not as a failed action.
        /// </summary>
        private void DetectBegin(object sender, DetectBeginEventArgs e)
        {
            _root.State = InstallationState.Initializing;
            _planAttempted = false;
        }

        /// <summary>
        /// Only a downgrade is noted. DetectComplete later turns it into the DetectedNewer state.
        /// </summary>
        private void DetectedRelatedBundle(object sender, DetectRelatedBundleEventArgs e)
        {
            if (RelatedOperation.Downgrade == e.Operation)
            {
                IsDowngrade = true;
            }
        }

        /// <summary>
        /// A derived class that returns true from OnDetectPackage fully takes over detection of
        /// that package. Otherwise only the two listed main package ids set the root state, and any
        /// state other than Present counts as absent.
        /// </summary>
        private void DetectedPackage(object sender, DetectPackageCompleteEventArgs e)
        {
            if (OnDetectPackage(e))
            {
                return;
            }

            if (e.PackageId.Equals("Ums", StringComparison.Ordinal) ||
                e.PackageId.Equals("Umsx64", StringComparison.Ordinal))
            {
                _root.State = e.State == PackageState.Present ? InstallationState.DetectedPresent : InstallationState.DetectedAbsent;
            }
        }

        /// <summary>
        /// Parses the command line first so variables are set before any automatic plan. An
        /// exception there, including the test hook, fails detection and still marks it complete so
        /// the UI can leave its waiting state.
        /// </summary>
        private void DetectComplete(object sender, DetectCompleteEventArgs e)
        {
            try
            {
                ParseCommandLine();
                PostCommandLineProcess();

                if ("Detect" == _root.GetStringVariable("TestThrow"))
                {
                    throw new Exception("TestThrow on DetectComplete");
                }
            }
            catch (Exception ex)
            {
                Log(LogLevel.Error, ex.Message);
                _root.State = InstallationState.Failed;
                IsDetectComplete = true;
                return;
            }

            // A requested uninstall is planned automatically whatever the detect status. Planning
            // goes through the dispatcher because these callbacks arrive off the UI thread.
            if (LaunchAction.Uninstall == UmsBootstrapperApplicationBase.Model.Command.Action)
            {
                IsDetectComplete = true;

                Log(LogLevel.Verbose, "Invoking automatic plan for uninstall");

                UmsBootstrapperApplicationBase.Dispatcher.Invoke((Action)(() => Plan(LaunchAction.Uninstall)));
            }
            else if (Utilities.Succeeded(e.Status))
            {
                Log(LogLevel.Verbose, "Detect phase succeeded");
                // The state is set to DetectedNewer, but execution continues, so the branches
                // below can still plan or change the state.
                if (IsDowngrade)
                {
                    Log(LogLevel.Verbose, "DetectComplete: IsDowngrade");
                    _root.State = InstallationState.DetectedNewer;
                }

                if (LaunchAction.Install == UmsBootstrapperApplicationBase.Model.Command.Action)
                {
                    // Validation applies only to Install. A failure joins the messages into
                    // Message, sets HasError, moves to the Invalid state and returns without
                    // planning.
                    if (!ValidateTargetSystem())
                    {
                        Message = Resources.Text_Validation_System;

                        if (HasTargetSystemValidationMessages)
                        {
                            Message = Message + Environment.NewLine + string.Join(Environment.NewLine, TargetSystemValidationMessages);
                        }

                        HasError = true;
                        Log(LogLevel.Error, "Invalid target system: " + Message);
                        _root.State = InstallationState.Invalid;
                        IsDetectComplete = true;
                        return;
                    }
                }

                if (LaunchAction.Layout == UmsBootstrapperApplicationBase.Model.Command.Action)
                {
                    Log(LogLevel.Verbose, "DetectComplete: Layout");
                    PlanLayout();
                }
                else if (UmsBootstrapperApplicationBase.Model.Command.Display != Display.Full)
                {
                    if (UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Install)
                    {
                        try
                        {
                            SetNonInteractiveInstallOptions();
                        }
                        catch(InstallException ex)
                        {
                            HasError = true;
                            // A specific install message is preferred, then the inner exception's
                            // message, with the exception's own install result as the exit code.
                            HandleNonInteractiveInstallOptionsException(ex.InstallExceptionMessage ?? ex.InnerException?.Message, ex.InstallResult);
                        }
                        catch(Exception ex)
                        {
                            HasError = true;
                            HandleNonInteractiveInstallOptionsException(ex.Message ?? ex.InnerException?.Message, -1);
                        }
                    }

                    IsDetectComplete = true;

                    // HasError can also have been set earlier without a Failed state, so it is
                    // forced here before leaving without a plan.
                    if (HasError)
                    {
                        if (_root.State != InstallationState.Failed)
                        {
                            Log(LogLevel.Verbose, "Installation state does not match expected value");
                            _root.State = InstallationState.Failed;
                        }

                        Log(LogLevel.Verbose, "Has error; exiting before Plan");

                        return;
                    }

                    Log(LogLevel.Verbose, "Invoking automatic plan for non-interactive mode.");
                    UmsBootstrapperApplicationBase.Dispatcher.Invoke((Action)(() => Plan(UmsBootstrapperApplicationBase.Model.Command.Action)));
                }
                else if (UmsBootstrapperApplicationBase.Model.Command.Display == Display.Full)
                {
                    if (UmsBootstrapperApplicationBase.Model.Command.Action == LaunchAction.Install)
                    {
                        try
                        {
                            DoInteractiveInstallPreWork();
                        }
                        catch(Exception ex)
                        {
                            Log(LogLevel.Verbose, $"Failure during pre-work: {ex.Message}");
                            _root.State = InstallationState.Failed;
                        }
                    }
                }
            }
            else
            {
                Log(LogLevel.Verbose, "Unexpected DetectComplete scenario");
                _root.State = InstallationState.Failed;
            }

            IsDetectComplete = true;
        }

        /// <summary>
        /// Chooses the layout directory in order: the command-line directory, else a folder picked
        /// in the full UI, else the current directory. Cancelling the folder dialog closes the view
        /// without planning.
        /// </summary>
        private void PlanLayout()
        {
            if (string.IsNullOrEmpty(UmsBootstrapperApplicationBase.Model.Command.LayoutDirectory))
            {
                UmsBootstrapperApplicationBase.Model.LayoutDirectory = System.IO.Directory.GetCurrentDirectory();

                if (UmsBootstrapperApplicationBase.Model.Command.Display == Display.Full)
                {
                    // The dialog and the plan run inside one dispatcher call, so Plan happens only
                    // after the user confirms a folder.
                    UmsBootstrapperApplicationBase.Dispatcher.Invoke(() =>
                    {
                        var browser = new System.Windows.Forms.FolderBrowserDialog()
                        {
                            RootFolder = Environment.SpecialFolder.MyComputer,
                            SelectedPath = UmsBootstrapperApplicationBase.Model.LayoutDirectory
                        };
                        var result = browser.ShowDialog();

                        if (System.Windows.Forms.DialogResult.OK == result)
                        {
                            UmsBootstrapperApplicationBase.Model.LayoutDirectory = browser.SelectedPath;

                            Plan(UmsBootstrapperApplicationBase.Model.Command.Action);
                        }
                        else
                        {
                            UmsBootstrapperApplicationBase.View.Close();
                        }
                    });
                }
                else
                {
                    UmsBootstrapperApplicationBase.Dispatcher.Invoke((Action)(() => Plan(UmsBootstrapperApplicationBase.Model.Command.Action)));
                }
            }
            else
            {
                UmsBootstrapperApplicationBase.Model.LayoutDirectory = UmsBootstrapperApplicationBase.Model.Command.LayoutDirectory;

                UmsBootstrapperApplicationBase.Dispatcher.Invoke((Action)(() => Plan(UmsBootstrapperApplicationBase.Model.Command.Action)));
            }
        }

        /// <summary>
        /// Unless a derived class handles the package, the package named by the engine variable
        /// MbaNetfxPackageId is excluded from the plan by requesting no state change. Nothing is
        /// excluded when the variable is missing.
        /// </summary>
        private void PlanPackageBegin(object sender, PlanPackageBeginEventArgs e)
        {
            if (OnPlanPackageBegin(e))
            {
                return;
            }

            if (UmsBootstrapperApplicationBase.Model.Engine.StringVariables.Contains("MbaNetfxPackageId") &&
                e.PackageId.Equals(UmsBootstrapperApplicationBase.Model.Engine.StringVariables["MbaNetfxPackageId"], StringComparison.Ordinal))
            {
                e.State = RequestState.None;
            }
        }

        /// <summary>
        /// The "Plan" test variable forces status -1 to exercise the failure path. On success, the
        /// current state is saved as PreApplyState before switching to Applying, and Apply uses the
        /// handle captured in Plan.
        /// </summary>
        private void PlanComplete(object sender, PlanCompleteEventArgs e)
        {
            var testThrowState = _root.GetStringVariable("TestThrow");
            var status = e.Status;
            if ("Plan" == testThrowState)
            {
                status = -1;
                Log(LogLevel.Error, "TestThrow on PlanComplete");
            }

            if (Utilities.Succeeded(status))
            {
                // ExecuteError and ApplyComplete compare against this saved state to detect an
                // apply the user cancelled.
                _root.PreApplyState = _root.State;
                _root.State = InstallationState.Applying;
                UmsBootstrapperApplicationBase.Model.Engine.Apply(_hwnd);
            }
            else
            {
                _root.State = InstallationState.Failed;
            }
        }

        private void ApplyBegin(object sender, ApplyBeginEventArgs e)
        {
            downloadRetries.Clear();
        }

        private void CacheAcquireBegin(object sender, CacheAcquireBeginEventArgs e)
        {
            _cachePackageStart = DateTime.Now;
            Log(LogLevel.Standard, "CacheAcquireBegin: " + e.PackageOrContainerId);
        }

        /// <summary>
        /// Records cache telemetry, then may fetch an overridden package itself. It runs only while
        /// the package's ResolveSource count is under the limit and its override exists with no
        /// prepared local file. A missing override makes the null-conditional comparison false.
        /// </summary>
        private void CacheAcquireComplete(object sender, CacheAcquireCompleteEventArgs e)
        {
            DateTime now = DateTime.Now;
            double timeTaken = now.Subtract(_cachePackageStart).TotalMilliseconds;

            Log(LogLevel.Standard, $"CacheAcquireComplete: {e.PackageOrContainerId}, status {e.Status}");
            AddPackageTelemetry("Cache", e.PackageOrContainerId ?? string.Empty, timeTaken, e.Status);

            downloadRetries.TryGetValue(e.PackageOrContainerId, out int retryCount);
            var package = Utilities.PackageDownloadOverrides?.FirstOrDefault(o => o.PackageId == e.PackageOrContainerId);

            if (retryCount < _retryLimit && package?.HasPreparedLocalPackage == false)
            {
                Log(LogLevel.Standard, $"Attempting manual download operation for package {package.PackageId}");

                // Wait() blocks this engine callback until the download finishes. The next
                // ResolveSource for the package then sees HasPreparedLocalPackage and switches to
                // the local file.
                Task.Run(async () =>
                {
                    package.HasPreparedLocalPackage = await Utilities.AcquireRedirectedPackage(package);
                }).Wait();
            }
        }

        private void Bootstrapper_CachePackageBegin(object sender, CachePackageBeginEventArgs e)
        {
            Log(LogLevel.Standard, $"CachePackageBegin: {e.PackageId}, size {e.PackageCacheSize}");
        }

        /// <summary>
        /// 0 is success. For other codes, GetExceptionForHR returns null when the code is not a
        /// failure HRESULT, so those codes are logged as hex instead; for example, status 1 logs
        /// "0x00000001".
        /// </summary>
        private void Bootstrapper_CachePackageComplete(object sender, CachePackageCompleteEventArgs e)
        {
            if (0 == e.Status)
            {
                Log(LogLevel.Standard, "CachePackageComplete: " + e.PackageId);
            }
            else if (Marshal.GetExceptionForHR(e.Status) is Exception ex)
            {
                Log(LogLevel.Standard, $"CachePackageComplete: non-success for {e.PackageId}: {ex.Message}");
            }
            else
            {
                Log(LogLevel.Standard, $"CachePackageComplete: non-success for {e.PackageId}: 0x{e.Status:X8}");
            }
        }

        /// <summary>
        /// Only packages that will really run are marked applied and timed. Skipped ones leave the
        /// MinValue marker, so ExecutePackageComplete adds no telemetry for them.
        /// </summary>
        private void ExecutePackageBegin(object sender, ExecutePackageBeginEventArgs e)
        {
            if (e.ShouldExecute)
            {
                Bundle.SetPackageApplied(e.PackageId);
            }

            _executePackageStart = e.ShouldExecute ? DateTime.Now : DateTime.MinValue;
        }

        private void ExecutePackageComplete(object sender, ExecutePackageCompleteEventArgs e)
        {
            if (DateTime.MinValue < _executePackageStart)
            {
                DateTime now = DateTime.Now;
                double timeTaken = now.Subtract(_executePackageStart).TotalMilliseconds;
                AddPackageTelemetry("Execute", e.PackageId ?? string.Empty, timeTaken, e.Status);

                // Resetting the marker stops a later completion without a matching begin from
                // reusing this start time.
                _executePackageStart = DateTime.MinValue;
            }

            // A package counts as errored on a failing status or when the result itself is Error.
            if (!Utilities.Succeeded(e.Status) || Result.Error == e.Result)
            {
                Bundle.SetPackageError(e.PackageId);
            }
        }

        /// <summary>
        /// Locked so concurrent engine error callbacks don't interleave state changes and dialogs.
        /// When already canceled, the error is answered with Cancel without any prompt.
        /// </summary>
        private void ExecuteError(object sender, Microsoft.Tools.WindowsInstallerXml.Bootstrapper.ErrorEventArgs e)
        {
            lock (this)
            {
                if (!_root.IsCanceled)
                {
                    // Error code 1223 during Apply restores the pre-apply state instead of
                    // recording a package error. ApplyComplete then sees the state equal to
                    // PreApplyState and leaves it unchanged.
                    if (InstallationState.Applying == _root.State && 1223 == e.ErrorCode)
                    {
                        _root.State = _root.PreApplyState;
                    }
                    else
                    {
                        Bundle.SetPackageError(e.PackageId);
                        Message = e.ErrorMessage;

                        if (Display.Full == UmsBootstrapperApplicationBase.Model.Command.Display)
                        {
                            // Server and proxy authentication errors are answered with TryAgain
                            // directly, without a dialog.
                            if (ErrorType.HttpServerAuthentication == e.ErrorType || ErrorType.HttpProxyAuthentication == e.ErrorType)
                            {
                                e.Result = Result.TryAgain;
                            }
                            else
                            {
                                MessageBoxResult result = MessageBoxResult.None;
                                MessageBoxButton msgbox = MessageBoxButton.OK;

                                // The low four bits of UIHint choose the buttons. Hints 0, 1, 3
                                // and 4 map to matching buttons, and any other hint falls back to
                                // OK.
                                switch (e.UIHint & 0x0F)
                                {
                                    case 0: msgbox = MessageBoxButton.OK; break;
                                    case 1: msgbox = MessageBoxButton.OKCancel; break;
                                    case 3: msgbox = MessageBoxButton.YesNoCancel; break;
                                    case 4: msgbox = MessageBoxButton.YesNo; break;
                                }

                                UmsBootstrapperApplicationBase.View.Dispatcher.Invoke((Action)(() =>
                                {
                                    if (UmsBootstrapperApplicationBase.View != null)
                                    {
                                        result = MessageBox.Show(UmsBootstrapperApplicationBase.View, e.ErrorMessage, Title, msgbox, MessageBoxImage.Error);
                                    }
                                    else
                                    {
                                        result = MessageBox.Show(e.ErrorMessage, Title, msgbox, MessageBoxImage.Error);
                                    }
                                }));

                                // The MessageBoxButton values equal the hint numbers they map
                                // from, so this is true only for the four mapped hints. For
                                // example, hint 2 shows OK (0), 2 differs from 0, and e.Result
                                // keeps its engine value.
                                if ((e.UIHint & 0x0F) == (int)msgbox) 
                                {
                                    // The dialog's answer is cast numerically to the engine's
                                    // Result type.
                                    e.Result = (Result)result;
                                }
                            }
                        }
                    }
                }
                else
                {
                    e.Result = Result.Cancel;
                }
            }
        }

        /// <summary>
        /// Counts this attempt, then decides how to handle the source. Packages without an override
        /// are downloaded. For overridden packages, the first call fills in the package model,
        /// calls before a local file exists download again, and once a file exists the engine is
        /// pointed at it with Retry.
        /// </summary>
        private void ResolveSource(object sender, ResolveSourceEventArgs e)
        {
            Log(LogLevel.Standard, $"Resolving source for package {e.PackageOrContainerId}");

            downloadRetries.TryGetValue(e.PackageOrContainerId, out int retryCount);
            // The stored count is incremented, but retryCount keeps the earlier value, and the
            // final decision uses that earlier value.
            downloadRetries[e.PackageOrContainerId] = retryCount + 1;

            Result result = Result.Download;
            var package = Utilities.PackageDownloadOverrides?.FirstOrDefault(o => o.PackageId == e.PackageOrContainerId);

            if (package != null)
            {
                Log(LogLevel.Standard, $"Overriding source package handling for package {e.PackageOrContainerId}");

                if (package.WixPackageViewModel == null)
                {
                    Log(LogLevel.Standard, $"Populating package model for package {e.PackageOrContainerId}");
                    package.WixPackageViewModel = Bundle.Packages.FirstOrDefault(p => p.Id == e.PackageOrContainerId);
                    result = Result.Download; // try again
                }
                else if (!package.HasPreparedLocalPackage)
                {
                    Log(LogLevel.Standard, $"Package {e.PackageOrContainerId} is not yet prepared as a local package; attempting to download again");
                    result = Result.Download; // try again
                }
                else
                {
                    Log(LogLevel.Standard, $"Changing package {e.PackageOrContainerId} to local source");
                    UmsBootstrapperApplicationBase.Model.Engine.SetLocalSource(e.PackageOrContainerId, e.PayloadId, package.NewFileSource);
                    result = Result.Retry;
                }
            }

            // Once three earlier attempts have happened, or when there is no download URL, the
            // handler answers Ok whatever was chosen above. For example, the fourth call sees
            // retryCount 3 and gets Ok.
            e.Result = retryCount < _retryLimit && !string.IsNullOrEmpty(e.DownloadSource) ? result : Result.Ok;
            Log(LogLevel.Standard, $"ResolveSource result: {e.Result}");
        }

        /// <summary>
        /// The "Apply" test variable forces a failing status. The final status goes into
        /// Model.Result before any window is closed or the dispatcher shut down.
        /// </summary>
        private void ApplyComplete(object sender, ApplyCompleteEventArgs e)
        {
            var status = e.Status;
            var testThrowState = _root.GetStringVariable("TestThrow");
            if ("Apply" == testThrowState)
            {
                status = -1;
                Log(LogLevel.Error, "TestThrow on ApplyComplete");
            }

            UmsBootstrapperApplicationBase.Model.Result = status;

            // Passive mode closes the window, while quiet and similar modes shut down the
            // dispatcher directly. Full UI stays open to show the result.
            if (Display.Full != UmsBootstrapperApplicationBase.Model.Command.Display)
            {
                if (Display.Passive == UmsBootstrapperApplicationBase.Model.Command.Display)
                {
                    Log(LogLevel.Verbose, "Automatically closing the window for non-interactive install");

                    // Delay close to avoid error: View.Dispatcher is shutdown during BA shutdown, so we need to BeginInvoke a command instead of Invoke
                    UmsBootstrapperApplicationBase.Dispatcher.BeginInvoke((Action)(() => UmsBootstrapperApplicationBase.View.Close()));
                }
                else
                {
                    UmsBootstrapperApplicationBase.Dispatcher.InvokeShutdown();
                }
            }

            if (_root.State != _root.PreApplyState) // ignore success/failure if canceled
            {
                // Only success gives Applied. Failure uses the derived-class message when one is
                // given, or the generic failed text otherwise.
                _root.State = Utilities.Succeeded(status) ? InstallationState.Applied : InstallationState.Failed;

                if (_root.State == InstallationState.Failed)
                {
                    Message = GetExtendedApplyFailMessage() ?? Resources.Text_InstallationFailed;
                }
                else
                {
                    CompletionMessage = GetCompletionMessage();
                }
            }
        }

        /// <summary>
        /// These three forwarders let derived classes handle the events without subscribing to the
        /// engine themselves.
        /// </summary>
        private void DetectMsiFeature(object sender, DetectMsiFeatureEventArgs e) => OnDetectMsiFeature(e);

        private void DetectRelatedMsiPackage(object sender, DetectRelatedMsiPackageEventArgs e) => OnDetectRelatedMsiPackage(e);

        private void PlanMsiFeature(object sender, PlanMsiFeatureEventArgs e) => OnPlanMsiFeature(e);

        #region Virtual callbacks for descendents to override

        protected virtual bool OnDetectMsiFeature(DetectMsiFeatureEventArgs e) => false;

        /// <summary>
        /// For a major upgrade, the related product is queried through Windows Installer. It
        /// returns false when the product is not installed. Otherwise each of its features is
        /// passed to OnDetectMsiFeature as a new detect event carrying that feature's current
        /// state.
        /// </summary>
        protected virtual bool OnDetectRelatedMsiPackage(DetectRelatedMsiPackageEventArgs e)
        {
            RelatedOperation operation = e.Operation;
            string productGuid = e.ProductCode;
            string packageId = e.PackageId;
            Result result = e.Result;

            // ProductInstallation queries Windows Installer by product code for every operation,
            // though only a major upgrade uses the result.
            ProductInstallation product = new ProductInstallation(productGuid);
            if (operation == RelatedOperation.MajorUpgrade)
            {
                OnRelatedProductDetected(product);

                if (!product.IsInstalled)
                {
                    return false;
                }

                foreach (var feature in product.Features)
                {
                    var featureArgs = new DetectMsiFeatureEventArgs(packageId, feature.FeatureName, feature.State.ToFeatureState())
                    {
                        Result = result
                    };

                    if (OnDetectMsiFeature(featureArgs) && featureArgs.Result != result)
                    { 
                        result = featureArgs.Result;
                    }
                }
            }

            return true;
        }

        protected virtual bool OnRelatedProductDetected(ProductInstallation package) => true;

        protected virtual bool OnPlanMsiFeature(PlanMsiFeatureEventArgs e) => true;

        protected virtual bool OnPlanPackageBegin(PlanPackageBeginEventArgs e) => false;

        /// <summary>
        /// OnCommandLine can claim any argument first. "InstallFolder=" is split at the first '='
        /// only, so a path containing '=' stays whole, and it is combined with the current
        /// directory. Path.Combine returns the given path unchanged when it is already rooted.
        /// </summary>
        private void ParseCommandLine()
        {
            var args = UmsBootstrapperApplicationBase.Model.Command.GetCommandLineArgs();

            for (var i = 0; i < args.Length; i++)
            {
                if (OnCommandLine(args[i]))
                    continue;

                if (args[i].StartsWith("InstallFolder=", StringComparison.InvariantCultureIgnoreCase))
                {
                    var parts = args[i].Split(new char[] { '=' }, 2);
                    _root.InstallDirectory = System.IO.Path.Combine(Environment.CurrentDirectory, parts[1]);
                }
                else
                {
                    // Every other argument becomes an engine string variable. "Key" alone sets
                    // null, and for "a=b=c" only "b" becomes the value.
                    var parts = args[i].Split(new char[] { '=' });
                    _root.SetStringVariable(parts[0], parts.Length > 1 ? parts[1] : null);
                }
            }
        }

        protected virtual bool OnCommandLine(string argument) => false;

        protected virtual void PostCommandLineProcess()
        {
        }

        /// <summary>Helper method to handle a command line argument that is on the expected list</summary>
        /// <param name="argument">The command line argument to try matching against the expected</param>
        /// <param name="handledArgs">A list of expected arguments against which to test the argument given</param>
        /// <param name="returnMissingValueAsEmpty">By default, an argument like "-test" that does not include an "=value" component will result in a null value</param>
        protected virtual CommandLineArg GetHandledCommandLineArg(string argument, List<string> handledArgs, bool returnMissingValueAsEmpty = false, StringComparer stringComparer = null)
        {
            // Keys match case-insensitively by default, so "TEST" matches "test".
            stringComparer = stringComparer ?? StringComparer.OrdinalIgnoreCase;

            // Return null if the incoming argument is not populated or handledArgs list is invalid
            if (string.IsNullOrEmpty(argument) || handledArgs?.Any() != true)
            {
                return null;
            }

            // For example, "-test=on" gives Key "-test" and Value "on". "-test" alone gives a null
            // value, or an empty string when returnMissingValueAsEmpty is set.
            var parts = argument.Split(new char[] { '=' });
            var key = parts[0];

            // Return null if argument isn't in the expected-list
            if (!handledArgs.Contains(key, stringComparer))
            {
                return null;
            }

            return new CommandLineArg
            {
                Key = key,
                Value = parts.Length > 1 ? parts[1] : returnMissingValueAsEmpty ? string.Empty : null
            };
        }

        protected virtual bool OnDetectPackage(DetectPackageCompleteEventArgs e) => false;

        /// <summary>Use this method to set install options when NOT running in full display level (passive, hidden, quiet)</summary>
        /// <remarks>This method only runs when the action is Install</remarks>
        protected virtual void SetNonInteractiveInstallOptions()
        {
            Log(LogLevel.Verbose, $"Setting non-interactive install options");
        }

        /// <summary>Use this method to perform pre-work that would be required before switching to the full install / UI experience (e.g. servicing an update)</summary>
        /// <remarks>This method only runs when the action is Install</remarks>
        protected virtual void DoInteractiveInstallPreWork()
        {
            Log(LogLevel.Verbose, $"Performing interactive install pre-work");
        }

        /// <summary>
        /// The failure is logged, the state set to Failed, and the given result becomes the
        /// bundle's result code. -1 is passed when the exception carries no install result.
        /// </summary>
        private void HandleNonInteractiveInstallOptionsException(string exceptionMessage, int result)
        {
            Log(LogLevel.Error, exceptionMessage);
            _root.State = InstallationState.Failed;
            UmsBootstrapperApplicationBase.Model.Result = result;
        }

        #endregion

        /// <summary>
        /// Adds two entries per package and phase. For example, prefix "Cache", id "P", 12.5 ms and
        /// status 0 give "CacheTime_P" = "12.5" and "CacheResult_P" = "0x0". A negative status is
        /// written as its 32-bit hex form, so -1 becomes "0xffffffff".
        /// </summary>
        private void AddPackageTelemetry(string prefix, string id, double time, int result)
        {
            lock (this)
            {
                string key = $"{prefix}Time_{id}";
                string value = time.ToString();
                UmsBootstrapperApplicationBase.Model.Telemetry.Add(new KeyValuePair<string, string>(key, value));

                key = $"{prefix}Result_{id}";
                value = $"0x{result:x}";
                UmsBootstrapperApplicationBase.Model.Telemetry.Add(new KeyValuePair<string, string>(key, value));
            }
        }

        protected void Log(LogLevel level, string message)
        {
            UmsBootstrapperApplicationBase.Model.Engine.Log(level, message);
        }

        [System.Diagnostics.DebuggerStepThrough]
        public IDisposable DeferErrors()
        {
            IsIgnoringErrors = true;
            var haltErrors = new HaltErrors();
            haltErrors.OnDisposed += () => IsIgnoringErrors = false;
            return haltErrors;
        }

        /// <summary>
        /// Dispose runs OnDisposed at most once, so disposing twice cannot decrement the ignore
        /// counter twice.
        /// </summary>
        protected internal class HaltErrors : IDisposable
        {
            public bool IsDisposed { get; private set; }

            public event Action OnDisposed;

            public void Dispose()
            {
                if (IsDisposed)
                    return;

                IsDisposed = true;
                OnDisposed?.Invoke();
            }
        }

        #region Virtual Method Stubs
        /// <summary>
        /// Returning null makes ApplyComplete fall back to the generic failed text.
        /// </summary>
        protected virtual string GetExtendedApplyFailMessage() => null;

        /// <summary>
        /// Applied after a successful apply; the empty default keeps CompletionMessage empty.
        /// </summary>
        protected virtual string GetCompletionMessage() => string.Empty;

        #endregion
    }
}
