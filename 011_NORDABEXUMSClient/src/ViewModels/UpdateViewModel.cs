using Nordabex.Ums.RentaTec;
using NORDABEX.UMS.Client.Settings.Controllers;
using NLog;
using System;
using System.Threading;
using System.Windows.Forms;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// View Model for update
    /// </summary>
    public class UpdateViewModel : ViewModelBase
    {

        /// <summary>
        /// NLog logger
        /// </summary>
        private static readonly NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Application ID from manifest
        /// </summary>
        private readonly string _manifestClientSetupApplicationId;

        /// <summary>
        /// Current client version
        /// </summary>
        private readonly Version _currentVersion;

        /// <summary>
        /// Update status
        /// </summary>
        private UpdateStatus _updateStatus;

        /// <summary>
        /// Operation status messages
        /// </summary>
        private string _statusMessage;

        /// <summary>
        /// Tells if busy
        /// </summary>
        private bool _isBusy;

        /// <summary>
        /// UpdateUri from settings
        /// </summary>
        private readonly Uri _updateUri;

        /// <summary>
        /// User selected skip update
        /// </summary>
        private bool _skipUpdate;

        /// <summary>
        /// Tells if waiting for skip
        /// </summary>
        private bool _isWaitingForSkip;

        /// <summary>
        /// SkipUpdateCommand
        /// </summary>
        private readonly DelegateCommand _SkipUpdateCommand;

        /// <summary>
        /// Pipe client proxy between updater and client
        /// </summary>
        private INordabexUpdater _pipeProxy;

        /// <summary>
        /// Default countdown timer in milliseconds
        /// </summary>
        private int _skipTime = Int32.MaxValue;

        /// <summary>
        /// Initialize
        /// </summary>
        public UpdateViewModel()
        {
            #region Read Manifest and Settings
            // Parsed as a Guid in CheckForUpdates, so it must hold a Guid string; a bad value
            // surfaces there as UpdateCheckError, not here.
            _manifestClientSetupApplicationId = Nordabex.Ums.RentaTec.Settings.ManifestApplicationId;
            _currentVersion = new Version(Application.ProductVersion);
            // Must be an absolute URI; a relative or empty UpdatesUrl throws here and the view
            // model is never built.
            _updateUri = new Uri(ClientSettingsManager.Instance.UpdatesUrl, UriKind.Absolute);
            #endregion Read Manifest and Settings

            _SkipUpdateCommand = new DelegateCommand(DoSkipUpdate);
        }

        /// <summary>
        /// Gets the SkipUpdateCommand
        /// </summary>
        /// <value>
        /// The SkipUpdateCommand
        /// </value>
        public DelegateCommand SkipUpdateCommand => _SkipUpdateCommand;

        /// <summary>
        /// Max timer for count down skip
        /// </summary>
        public int TimerMax
        {
            // Countdown length is 5000 ms; CountdownSeconds shows 5 at the start and uses integer
            // division, so 4750 also shows 4.
            get => 5000; /* in [ms] */
        }

        /// <summary>
        /// Tells if busy
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (_isBusy != value)
                {
                    _isBusy = value;
                    OnPropertyChanged(() => IsBusy);
                }
            }
        }

        /// <summary>
        /// Current status message
        /// </summary>
        public string StatusMessage
        {
            get => _statusMessage;
            private set
            {
                if (_statusMessage != value)
                {
                    _statusMessage = value;
                    OnPropertyChanged(() => StatusMessage);
                }
            }
        }

        /// <summary>
        /// Update status
        /// </summary>
        public UpdateStatus UpdateStatus
        {
            get => _updateStatus;
            private set
            {
                if (_updateStatus != value)
                {
                    _updateStatus = value;
                    OnPropertyChanged(() => UpdateStatus);
                    // CanSkipUpdate depends on UpdateStatus, so bindings must be told about it
                    // whenever the status changes.
                    OnPropertyChanged(() => CanSkipUpdate);

                    // The message depends on the new status and on CanSkipUpdate, so it is
                    // recomputed after every status change.
                    SetStatusMessage();
                }
            }
        }

        /// <summary>
        /// If user can skip update
        /// </summary>
        public bool CanSkipUpdate => UpdateStatus == UpdateStatus.UpdateAvailable && SkipTime > 0;

        /// <summary>
        /// User selected skip update
        /// </summary>
        public bool SkipUpdate
        {
            get => _skipUpdate;
            set
            {
                if (_skipUpdate != value)
                {
                    _skipUpdate = value;
                    OnPropertyChanged(() => SkipUpdate);
                }
            }
        }

        /// <summary>
        /// Gets / sets the countdown timer
        /// </summary>
        public int SkipTime
        {
            get => _skipTime;
            // No equality check, so each countdown tick raises the notifications even when the
            // value is unchanged.
            set
            {
                _skipTime = value;
                OnPropertyChanged(() => SkipTime);
                OnPropertyChanged(() => CountdownSeconds);
                // CanSkipUpdate turns false once SkipTime reaches zero, so it is raised on every
                // tick.
                OnPropertyChanged(() => CanSkipUpdate);
            }
        }

        /// <summary>
        /// Tells if waiting for skip
        /// </summary>
        public bool IsWaitingForSkip
        {
            get => _isWaitingForSkip;
            private set
            {
                _isWaitingForSkip = value;
                OnPropertyChanged(() => IsWaitingForSkip);
            }
        }

        /// <summary>
        /// Gets the countdown seconds
        /// null means the countdown has ended
        /// </summary>
        public string CountdownSeconds
        {
            get
            {
                // A value of zero or below yields null, which marks the countdown as finished for
                // the view.
                if (SkipTime <= 0)
                    return null;

                // Whole seconds, rounded down: 1750 ms shows "1", 250 ms shows "0".
                return (SkipTime / 1000).ToString();
            }
        }

        /// <summary>
        /// UpdateUri from settings
        /// </summary>
        public Uri UpdateUri => _updateUri;

        /// <summary>
        /// Tells if there is an update in progress.
        /// </summary>
        public bool IsUpdateAlreadyInProgress()
        {
            try
            {
                // The status changes before the pipe is used, so the view shows the checking
                // message while connecting.
                UpdateStatus = UpdateStatus.CheckingForUpdates;
                if (_pipeProxy == null)
                    _pipeProxy = Nordabex.Ums.RentaTec.Utils.ConnectPipe();
                return _pipeProxy.IsUpdateInProgress();
            }
            catch (Exception ex)
            {
                UpdateStatus = UpdateStatus.UpdateCheckError;
                logger.Error(ex);
                // On any failure this reports that no update is in progress and leaves the status
                // at UpdateCheckError.
                return false;
            }
        }

        /// <summary>
        /// Check Updates
        /// </summary>
        public void CheckForUpdates()
        {
            try
            {
                UpdateStatus = UpdateStatus.CheckingForUpdates;
                if (_pipeProxy == null)
                    _pipeProxy = Nordabex.Ums.RentaTec.Utils.ConnectPipe();
                // Throws FormatException when the manifest id is not a Guid; the catch below
                // reports that as a check error.
                Guid manifestId = new Guid(_manifestClientSetupApplicationId);
                // The updater's answer replaces CheckingForUpdates, which also refreshes
                // CanSkipUpdate and the status message.
                UpdateStatus = _pipeProxy.CheckUpdateAvailability(manifestId, _currentVersion, UpdateUri);
                if (UpdateStatus == UpdateStatus.UpdateAvailable)
                    logger.Info("UMS Client update detected.");
                else
                    logger.Info("No updates detected.");
            }
            catch (Exception ex)
            {
                UpdateStatus = UpdateStatus.UpdateCheckError;
                logger.Error(ex);
            }
        }

        /// <summary>
        /// Runs skip timer
        /// </summary>
        public void RunSkipTimer()
        {
            // SkipTime starts at Int32.MaxValue, so CanSkipUpdate is true from the first check up
            // to this reset.
            SkipTime = TimerMax;
            IsWaitingForSkip = true;

            //Reduce the time until below 0. If user skips while this is running,
            //skip timer will end.
            int ms = 250; /* ms */
            // Blocks the calling thread about 5 s (20 steps of 250 ms) unless SkipUpdate is set
            // from another thread.
            while (SkipTime > 0)
            {
                // A skip ends the wait early and leaves SkipTime above zero, so CanSkipUpdate can
                // stay true afterwards.
                if (SkipUpdate)
                    break;

                Thread.Sleep(ms);
                // 5000 is a multiple of 250, so the loop ends with SkipTime exactly zero when
                // nobody skips.
                SkipTime -= ms;
            }

            IsWaitingForSkip = false;

            // Runs after the loop because UpdateStatus does not change when the countdown ends,
            // yet CanSkipUpdate does.
            SetStatusMessage();
        }

        private void SetStatusMessage()
        {
            // No Unknown or default branch; for any other status the previous message stays.
            switch (UpdateStatus)
            {
                case UpdateStatus.CheckingForUpdates:
                    StatusMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SPLASH_CHECKFORUPDATES");
                    break;
                case UpdateStatus.UpdateAvailable:
                    // This branch picks the skip prompt during the countdown and the loading
                    // message after it.
                    if (CanSkipUpdate)
                        StatusMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SPLASH_ASKSKIPUPDATE");
                    else
                        StatusMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SPLASH_LOADINGPROCESSOR");
                    break;
                case UpdateStatus.UpdateCheckError:
                    StatusMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SPLASH_UPDATECHECKERROR");
                    break;
                case UpdateStatus.NoUpdateAvailable:
                    StatusMessage = NORDABEX.UMS.Client.Utils.Globalization.GetMessage("MSG_SPLASH_NOUPDATE");
                    break;
            }
        }

        /// <summary>
        /// Run this when users wants to skip update
        /// </summary>
        private void DoSkipUpdate()
        {
            // Polled by RunSkipTimer between sleeps, so the skip takes effect within about 250 ms.
            SkipUpdate = true;
        }

    }

}
