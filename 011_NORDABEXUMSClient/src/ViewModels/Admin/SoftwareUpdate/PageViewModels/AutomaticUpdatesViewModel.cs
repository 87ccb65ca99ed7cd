/*
 * Backs an admin page that schedules, resets or deletes a single automatic software update for one
 * server. The constructor builds the commands and the recovery levels and rejects more than one
 * active schedule. It then applies defaults through InitializeSettings and overwrites them from
 * the active schedule if there is one. Create and delete set IsBlocking, queue a worker through
 * ThreadingHelper, and clear it through SyncInvoke in finally; each worker raises RequiresRefresh
 * once its service call returns. Status and CanDoCreateSchedule both read the same HasLcp,
 * HasActiveSchedule, HasMultipleSchedules and AvailableVersions state.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Attributes.DataAnnotations;
using NORDABEX.UMS.Client.ViewModels.Models;
using NORDABEX.UMS.FWK.UI;
using static NORDABEX.UMS.FWK.UI.ControlEnumerations;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using NORDABEX.UMS.Shared.Models;
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
    class AutomaticUpdatesViewModel : SoftwareUpdatePageViewModelBase
    {
        #region Constants
        /// <summary>
        /// Each limit has a string twin that is passed to the validation attributes on
        /// ScheduledDateTime, so keep each int and string pair equal when changing one.
        /// </summary>
        const int _scheduledFutureDayLimit = 10;
        const string _scheduledFutureDayLimitString = "10";
        const int _scheduledMinimumMinutesFromNow = 5;
        const string _scheduledMinimumMinutesFromNowString = "5";
        #endregion

        #region Fields
        readonly ICommand _CreateScheduleCommand;
        readonly ICommand _DeleteScheduleCommand;
        readonly ICommand _OverrideMissingLcpCommand;
        readonly ICommand _ResetScheduleCommand;
        readonly ICommand _DeleteStaleFilesCommand;
        /// <summary>
        /// Set only in the constructor, and only when the active schedule has a positive
        /// UserScheduled; otherwise it stays null and is passed that way to FormatUmsUserName.
        /// </summary>
        readonly User _UserWhoCreatedSchedule;
        bool _hasMultipleSchedules;
        bool _hasActiveSchedule;
        bool _hasLcp;
        bool _blockFullServer;
        bool _hasDeletableStaleFiles;
        DateTime _scheduledDateTime;
        ObservableCollection<SoftwareUpdateVersionViewModel> _AvailableVersions;
        SoftwareUpdateSchedule _ActiveSchedule;
        SoftwareUpdateVersionViewModel _SelectedVersion;
        ModelCollection<RecoveryLevelViewModel> _RecoveryLevelCollection;
        RecoveryLevelViewModel _selectedRecoveryLevel;
        NordabexServerUpdateType _NordabexServerUpdateType;
        #endregion

        #region ResourceConstants
        class ResourceConstants
        {
            public const string PageDisplayName = "SoftwareUpdates.AutomaticUpdates.Label.PageDisplayName";
            public const string ContentHeader = "SoftwareUpdates.AutomaticUpdates.Label.ContentHeader";
            public const string FailedSave = "SoftwareUpdates.AutomaticUpdates.Text.FailedSave";
            public const string FailedDelete = "SoftwareUpdates.AutomaticUpdates.Text.FailedDelete";
            public const string DeleteStaleFilesPrompt = "SoftwareUpdates.AutomaticUpdates.Text.DeleteStaleFilesPrompt";
            public const string DeleteSchedulePrompt = "SoftwareUpdates.AutomaticUpdates.Text.DeleteSchedulePrompt";
        }
        #endregion

        #region Properties
        public override string PageDisplayNameResourceName
        {
            get { return ResourceConstants.PageDisplayName; }
        }

        public override string PageHeaderLabelResourceName
        {
            get { return ResourceConstants.ContentHeader; }
        }
        #endregion

        #region Construction
        public AutomaticUpdatesViewModel(string myServerName, ModelCollection<SoftwareUpdateSchedule> myServerActiveSchedules, ModelCollection<DatabaseRecoveryLevel> databaseRecoveryLevels, bool hasLcp, bool hasDeletableStaleFiles)
        {
            // The setters below raise property notifications; they all run inside the DeferUpdate
            // scope, which ends when construction finishes.
            using (DeferUpdate())
            {
                this._CreateScheduleCommand = new DelegateCommand(DoCreateSchedule, CanDoCreateSchedule);
                this._DeleteScheduleCommand = new DelegateCommand(DoDeleteSchedule, CanDoDeleteSchedule);
                // Overriding a missing LCP is always enabled; its effect is in
                // DoOverrideMissingLcp.
                this._OverrideMissingLcpCommand = new DelegateCommand(DoOverrideMissingLcp, () => true);
                this._ResetScheduleCommand = new DelegateCommand(DoResetSchedule, () => this.HasChanges);
                this._DeleteStaleFilesCommand = new DelegateCommand(DoDeleteStaleFiles, () => HasDeletableStaleFiles);

                // Must be assigned before InitializeSettings, which searches this collection with
                // First.
                this.RecoveryLevelCollection = new ModelCollection<RecoveryLevelViewModel>(
                    databaseRecoveryLevels
                        .Select(h => new RecoveryLevelViewModel(h))
                        .OrderBy(l => l.Model.DeploymentID));

                this.MyServerName = myServerName;
                // True only for two or more schedules; in that case the flag and its notifications
                // are raised and construction then fails with the exception.
                this.HasMultipleSchedules = myServerActiveSchedules != null && myServerActiveSchedules.Any() && myServerActiveSchedules.Count() > 1;
                if (this.HasMultipleSchedules)
                    throw new Exception("Invalid data: multiple active schedules.");
                // A null schedule collection counts as no active schedule.
                this.HasActiveSchedule = myServerActiveSchedules != null ? myServerActiveSchedules.Any() : false;

                // Stays null when the shared FilteredAvailableVersions is null; Status and
                // CanDoCreateSchedule both treat null like an empty list.
                this.AvailableVersions = SoftwareUpdateSharedSettingsViewModel.Instance.FilteredAvailableVersions?.OrderBy(v => v.Version).ToObservableCollection();
                // Applies defaults first, which the active schedule below may overwrite; it throws
                // if no recovery level has the FullBackup_WithRestore descriptor.
                this.InitializeSettings();
                // The argument value holds only when there is no active schedule; otherwise the
                // schedule's own HasLcp replaces it.
                this.HasLcp = hasLcp;
                this.HasDeletableStaleFiles = hasDeletableStaleFiles;

                if (this.HasActiveSchedule)
                {
                    this.ActiveSchedule = myServerActiveSchedules.First();
                    // First throws if the schedule's recovery level id is not among the supplied
                    // levels.
                    this.SelectedRecoveryLevel = this.RecoveryLevelCollection.First(d => d.Model.Id == this.ActiveSchedule.DatabaseRecoveryLevelId);
                    this.ServerType = this.ActiveSchedule.FullServer ? NordabexServerUpdateType.Full : NordabexServerUpdateType.ServerOnly;
                    // DateScheduled is a DateTimeOffset; its local time is used, and the setter
                    // trims it to whole minutes.
                    this.ScheduledDateTime = this.ActiveSchedule.DateScheduled.LocalDateTime;
                    if (this.ActiveSchedule.UserScheduled > 0)
                    {
                        // A synchronous service call made during construction, so the page waits
                        // on it.
                        this._UserWhoCreatedSchedule = WcfFactoryController.Invoke<IAdministration, User>(a =>
                            a.FetchUserInfo(this.ActiveSchedule.UserScheduled));
                    }
                    this.HasLcp = this.ActiveSchedule.HasLcp;
                }
            }
        }
        #endregion

        #region IStateManagerBase
        public override ICommand PageSaveCommand
        {
            get { return this.CreateScheduleCommand; }
        }
        public override ICommand PageResetChangesCommand
        {
            get { return this.ResetScheduleCommand; }
        }
        /// <summary>
        /// Saving always reports as possible here; whether a save can run is decided by
        /// CanDoCreateSchedule through CreateScheduleCommand.
        /// </summary>
        public override bool CanSave
        {
            get { return true; }
        }
        public override bool CanResetChanges
        {
            get { return true; }
        }
        public override bool PageRequestsMenuHighlight
        {
            get
            {
                return this.HasActiveSchedule;
            }
        }
        #endregion

        #region Event Handler

        public override event EventHandler RequiresRefresh;

        #endregion

        #region Commands
        public ICommand CreateScheduleCommand { get { return this._CreateScheduleCommand; } }
        public ICommand DeleteScheduleCommand { get { return this._DeleteScheduleCommand; } }
        public ICommand OverrideMissingLcpCommand { get { return this._OverrideMissingLcpCommand; } }
        public ICommand ResetScheduleCommand { get { return this._ResetScheduleCommand; } }
        public ICommand DeleteStaleFilesCommand { get { return this._DeleteStaleFilesCommand; } }
        #endregion

        #region Properties
        public bool HasLcp
        {
            get { return this._hasLcp; }
            private set
            {
                this._hasLcp = value;
                this.OnPropertyChanged(nameof(HasLcp), true);
            }
        }

        public bool HasDeletableStaleFiles
        {
            get { return this._hasDeletableStaleFiles; }
            set
            {
                this._hasDeletableStaleFiles = value;
                this.OnPropertyChanged(nameof(HasDeletableStaleFiles), true);
            }
        }

        /// <summary>
        /// Acts only on a change of value. Turning it on also forces ServerType to ServerOnly, and
        /// the only assignment in this class sets it to true.
        /// </summary>
        public bool BlockFullServer
        {
            get { return this._blockFullServer; }
            private set
            {
                if (this._blockFullServer != value)
                {
                    this._blockFullServer = value;
                    this.OnPropertyChanged(nameof(BlockFullServer), true);
                    if (this._blockFullServer)
                    {
                        this.ServerType = NordabexServerUpdateType.ServerOnly;
                    }
                }
            }
        }

        /// <summary>
        /// Validation requires a time at least the minimum minutes from now and no more than the
        /// day limit ahead.
        /// </summary>
        [NordabexIsTrueProperty(nameof(ScheduledDateIsFuture), ClientExceptionName.DateIsNotFuture, _scheduledMinimumMinutesFromNowString)]
        [NordabexIsTrueProperty(nameof(ScheduledDateIsWithinDayRange), ClientExceptionName.DateIsNotWithinDayRange, _scheduledFutureDayLimitString)]
        public DateTime ScheduledDateTime
        {
            get
            {
                // DateTime.MinValue marks the value as unset, so the first read after a reset
                // stores the current time. That default is earlier than now plus 5 minutes, so
                // ScheduledDateIsFuture fails until the user picks a later time.
                if (_scheduledDateTime == DateTime.MinValue)
                {
                    _scheduledDateTime = DateTime.Now;
                }
                return SharedHelpers.TrimToMinutes(this._scheduledDateTime);
            }
            set
            {
                // The incoming value is compared before trimming, so a value that differs only in
                // seconds still raises a notification, even though the stored minute does not
                // change.
                if (this._scheduledDateTime != value)
                {
                    this._scheduledDateTime = SharedHelpers.TrimToMinutes(value);
                    this.OnPropertyChanged(nameof(ScheduledDateTime));
                }
            }
        }

        public bool HasMultipleSchedules
        {
            get { return _hasMultipleSchedules; }
            set
            {
                _hasMultipleSchedules = value;
                OnPropertyChanged(nameof(HasMultipleSchedules), true);
                OnPropertyChanged(nameof(Status), true);
            }
        }

        public bool HasActiveSchedule
        {
            get { return _hasActiveSchedule; }
            set
            {
                _hasActiveSchedule = value;
                OnPropertyChanged(nameof(HasActiveSchedule), true);
                OnPropertyChanged(nameof(Status), true);
                OnPropertyChanged(nameof(PageRequestsMenuHighlight), true);
            }
        }

        public string MyServerName { get; private set; }

        public SoftwareUpdateSchedule ActiveSchedule
        {
            get
            {
                return this._ActiveSchedule;

            }
            set
            {
                this._ActiveSchedule = value;
                this.OnPropertyChanged(nameof(ActiveSchedule));
                this.OnPropertyChanged(nameof(Status), true);
                this.OnPropertyChanged(nameof(HasLcp), true);
            }
        }

        public NordabexServerUpdateType ServerType
        {
            get { return _NordabexServerUpdateType; }
            set
            {
                _NordabexServerUpdateType = value;
                OnPropertyChanged(nameof(ServerType), BlockFullServer);
            }
        }

        [NordabexRequiredProperty(nameof(SelectedVersion), "update version", AllowEmptyStrings = false)]
        public SoftwareUpdateVersionViewModel SelectedVersion
        {
            get
            {
                return this._SelectedVersion;

            }
            set
            {
                this._SelectedVersion = value;
                this.OnPropertyChanged(nameof(SelectedVersion));
            }
        }

        public ObservableCollection<SoftwareUpdateVersionViewModel> AvailableVersions
        {
            get
            {
                return this._AvailableVersions;

            }
            private set
            {
                this._AvailableVersions = value;
                this.OnPropertyChanged(nameof(AvailableVersions));
            }
        }

        /// <summary>
        /// The checks run in order and the first match wins. For example, with no schedule, HasLcp
        /// true and no versions, the result is UpdatesNotFound. An active schedule whose
        /// DateScheduled has already passed reports UpdatesAreAvailable rather than
        /// UpdatesAreScheduled.
        /// </summary>
        public SoftwareUpdateStatus Status
        {
            get
            {
                if (this.HasMultipleSchedules)
                    return SoftwareUpdateStatus.Unknown;
                // A schedule for a full server update with no LCP is reported as Unknown.
                if (!this.HasLcp && this.ServerType == NordabexServerUpdateType.Full && this.HasActiveSchedule)
                    return SoftwareUpdateStatus.Unknown;
                if (!this.HasLcp && !this.HasActiveSchedule)
                    return SoftwareUpdateStatus.Unknown;
                if (!this.HasActiveSchedule && (this.AvailableVersions == null || !this.AvailableVersions.Any()))
                    return SoftwareUpdateStatus.UpdatesNotFound;
                if (!this.HasActiveSchedule)
                    return SoftwareUpdateStatus.UpdatesAreAvailable;
                if (this.HasActiveSchedule && this.ActiveSchedule.DateScheduled < DateTimeOffset.Now.LocalDateTime)
                    return SoftwareUpdateStatus.UpdatesAreAvailable;
                if (this.HasActiveSchedule)
                    return SoftwareUpdateStatus.UpdatesAreScheduled;
                return SoftwareUpdateStatus.UpdatesNotFound;
            }
        }

        public string UserWhoCreatedScheduleUserName
        {
            get
            {
                return SharedHelpers.FormatUmsUserName(this._UserWhoCreatedSchedule);
            }
        }

        public ModelCollection<RecoveryLevelViewModel> RecoveryLevelCollection
        {
            get { return this._RecoveryLevelCollection; }
            private set
            {
                this._RecoveryLevelCollection = value;
                OnPropertyChanged(nameof(RecoveryLevelCollection));
            }
        }

        public RecoveryLevelViewModel SelectedRecoveryLevel
        {
            get { return this._selectedRecoveryLevel; }
            set
            {
                this._selectedRecoveryLevel = value;
                OnPropertyChanged(nameof(SelectedRecoveryLevel));
            }
        }
        /// <summary>
        /// Example: at 10:00 the schedule must fall between 10:05 today and 10:00 ten days later,
        /// both ends included.
        /// </summary>
        public bool ScheduledDateIsFuture => this.ScheduledDateTime >= DateTime.Now.AddMinutes(_scheduledMinimumMinutesFromNow);
        public bool ScheduledDateIsWithinDayRange => this.ScheduledDateTime <= DateTime.Now.AddDays(_scheduledFutureDayLimit);
        #endregion

        #region Helpers
        /// <summary>
        /// Restores the defaults of a new schedule: full server, an unset time, no version and the
        /// FullBackup_WithRestore recovery level. Only DoResetSchedule passes true, which also
        /// clears the change tracking.
        /// </summary>
        private void InitializeSettings(bool resetHasChanges = false)
        {
            this.ServerType = NordabexServerUpdateType.Full;
            this.ScheduledDateTime = DateTime.MinValue;
            this.SelectedVersion = null;
            this.SelectedRecoveryLevel = this.RecoveryLevelCollection.First(d => string.Equals(d.Model.DeploymentDescriptor, "FullBackup_WithRestore", StringComparison.OrdinalIgnoreCase));
            if (resetHasChanges)
            {
                this.ResetHasChanges();
            }
        }

        private bool CanDoDeleteSchedule()
        {
            // When ActiveSchedule is null, the lifted comparison yields false, so deletion stays
            // disabled.
            return this.HasActiveSchedule && this.ActiveSchedule?.Id > 0;
        }

        private void DoDeleteSchedule()
        {
            // The page blocks before the prompt. If the user agrees, DeleteWorker clears the block
            // in its finally; otherwise it is cleared right here.
            IsBlocking = true;
            if (SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(Globalization.GetMessage(ResourceConstants.DeleteSchedulePrompt)))
            {
                ThreadingHelper.QueueWork(DeleteWorker);
            }
            else
            {
                IsBlocking = false;
            }
        }

        private void DoOverrideMissingLcp()
        {
            // Counts the LCP as present for the rest of this page's life and permits only
            // server-only updates, through BlockFullServer.
            HasLcp = true;
            BlockFullServer = true;
        }

        private void DoResetSchedule()
        {
            InitializeSettings(true);
        }

        /// <summary>
        /// Unlike deletion, the block is lifted right after queueing, so the page is not held while
        /// the worker runs.
        /// </summary>
        private void DoDeleteStaleFiles()
        {
            IsBlocking = true;
            if (SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.AskYesNoQuestion(Globalization.GetMessage(ResourceConstants.DeleteStaleFilesPrompt)))
            {
                // Cleared before the call so the command disables at once; a failed call is only
                // logged and does not set the flag back.
                HasDeletableStaleFiles = false;
                ThreadingHelper.QueueWork(DeleteStaleFilesWorker);
            }
            IsBlocking = false;
        }

        private void DeleteStaleFilesWorker()
        { 
            try
            {
                // The returned Guid is not used.
                WcfFactoryController.Invoke<IProcess, Guid>(p => p.DeleteStaleSoftwareUpdateFiles());
            }
            catch (Exception ex)
            {
                SharedHelpers.SilentlyLogException(SoftwareUpdateSharedSettingsViewModel.Instance.ErrorService, ex);
            }
        }

        private void DeleteWorker()
        {
            try
            {
                // A false result shows the FailedDelete message, and the refresh is still raised
                // below.
                if (!WcfFactoryController.Invoke<IAdministration, bool>(a =>
                    a.DeleteServerAutoUpdateTask(AccessManager.UserIDNo, this.ActiveSchedule, false)))
                {
                    SharedHelpers.SyncShowInformation(
                                    SoftwareUpdateSharedSettingsViewModel.Instance.MessageService,
                                    Globalization.GetMessage(ResourceConstants.FailedDelete));
                }
                Events.RaiseEvent(this, this.RequiresRefresh);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown with the FailedDelete text instead of being
                // rethrown, so the worker thread ends normally.
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, ex, Globalization.GetMessage(ResourceConstants.FailedDelete), true);
            }
            finally
            {
                // Runs in every outcome; without it the page would stay blocked after a delete.
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }

        /// <summary>
        /// Creation needs valid input, an LCP and no existing schedule. There must be at least one
        /// available version, and the shared settings must not report a discontinued version.
        /// </summary>
        private bool CanDoCreateSchedule()
        {
            return
                this.IsValid &&
                this.HasLcp &&
                !this.HasMultipleSchedules &&
                !this.HasActiveSchedule &&
                this.AvailableVersions?.Any() == true &&
                !SoftwareUpdateSharedSettingsViewModel.Instance.HasDiscontinuedVersion;
        }

        private void DoCreateSchedule()
        {
            IsBlocking = true;
            ThreadingHelper.QueueWork(CreateWorker);
        }

        private void CreateWorker()
        {
            try
            {
                // SelectedVersion and SelectedRecoveryLevel are dereferenced here; a null for
                // either ends in the catch with the FailedSave message. FullServer is true for any
                // server type other than ServerOnly.
                SoftwareUpdateSchedule schedule = new SoftwareUpdateSchedule
                {
                    UserAltered = AccessManager.UserIDNo,
                    UserScheduled = AccessManager.UserIDNo,
                    SoftwareUpdateConfigurationId = SoftwareUpdateSharedSettingsViewModel.Instance.Config.Id,
                    DateScheduled = this.ScheduledDateTime,
                    CurrentVersion = SoftwareUpdateSharedSettingsViewModel.Instance.InstalledVersion,
                    TargetVersion = this.SelectedVersion.Version,
                    ServerName = "X_NORDABEX_X",
                    FullServer = this.ServerType != NordabexServerUpdateType.ServerOnly,
                    DatabaseRecoveryLevelId = this.SelectedRecoveryLevel.Model.Id,
                    IsTestMode = SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode
                };
                // The returned int is not used; success is taken as the absence of an exception.
                WcfFactoryController.Invoke<IAdministration, int>(a =>
                    a.CreateServerAutoUpdateTask(schedule));
                Events.RaiseEvent(this, this.RequiresRefresh);
            }
            catch (Exception ex)
            {
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, ex, Globalization.GetMessage(ResourceConstants.FailedSave), true);
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }
        #endregion
    }
}
