/*
 * Exposes WCF update operations that drive ApplicationUpdaterManager for one application at a
 * time. All state lives in static fields, so every service instance shares a single update
 * session, and UpdaterLock serialises the check, update and resume paths. CheckUpdateAvailability
 * fetches Manifest.xml, filters it by application ID and version, then clears the session.
 * DoUpdate keeps the session, downloads, and activates only when no client process is running;
 * Resume retries that activation later and Cancel discards it. While events are wired, the
 * handlers set a status and a message, and a background thread pushes the message to a one-way
 * named pipe for a listening client.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Nordabex.Ums.RentaTec;
using Microsoft.ApplicationBlocks.Updater;
using NLog;

namespace Nordabex.Ums.LanneRa
{
    public class NordabexUpdater : INordabexUpdater
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly object UpdaterLock = new object();
        private static ApplicationUpdaterManager _ApplicationUpdaterManager;
        /// <summary>
        /// Set by the manager event handlers during Download and Activate and read afterwards to
        /// pick the returned status; ResetGlobals returns it to the enum default.
        /// </summary>
        private static UpdateStatus _UpdateStatus;
        private static Manifest[] _Manifests;
        /// <summary>
        /// Holds a deferred LINQ query over _Manifests, so every enumeration re-runs the filter
        /// against the current _installedVersion and _applicationId.
        /// </summary>
        private static IEnumerable<Manifest> _UpdateableManifests;
        private static Guid _applicationId;
        private static Version _installedVersion;
        private static Uri _updateUri;
        /// <summary>
        /// ResetGlobals leaves this alone, so AvailableVersion keeps reporting the last check that
        /// found an update.
        /// </summary>
        private static Version _latestAvailableVersion;
        /// <summary>
        /// Set by the communicator thread only after a client connects; while it is null, status
        /// changes are not sent.
        /// </summary>
        private static StreamWriter _Communicator;
        /// <summary>
        /// OpenComm creates a new source each time, and the communicator thread polls the copied
        /// token to know when to stop.
        /// </summary>
        private static CancellationTokenSource _stopTokenSource;
        private static CancellationToken _stopToken;
        private static string _updaterStatusMessage;

        public bool Alive()
        {
            return true;
        }

        public bool IsUpdateInProgress()
        {
            lock (UpdaterLock)
            {
                // Depends on the declared order of UpdateStatus: every value from Detected to
                // Aborted inclusive counts as in progress.
                return _UpdateStatus >= UpdateStatus.Detected && _UpdateStatus <= UpdateStatus.Aborted;
            }
        }

        public Version AvailableVersion()
        {
            // Returns version 0.0 until some check has found an update.
            return _latestAvailableVersion ?? new Version();
        }

        /// <summary>
        /// The arguments are stored only for the check: CheckUpdates with its default ext of true
        /// wires no events and resets the session afterwards, leaving only _latestAvailableVersion
        /// set.
        /// </summary>
        public UpdateStatus CheckUpdateAvailability(Guid applicationId, Version installedVersion, Uri updateUri)
        {
            logger.Info("Checking for available updates.");

            lock (UpdaterLock)
            {
                _applicationId = applicationId;
                _installedVersion = installedVersion;
                _updateUri = updateUri;

                return CheckUpdates();
            }
        }

        /// <summary>
        /// Runs check, download and activation in a single locked call. Passing false to
        /// CheckUpdates wires the manager events, starts the communicator and keeps the session
        /// fields, which the finally blocks below still need.
        /// </summary>
        public UpdateStatus DoUpdate(Guid applicationId, Version installedVersion, Uri updateUri)
        {
            logger.Info("Initializing update process");
            var status = UpdateStatus.Initializing;

            lock (UpdaterLock)
            {
                try
                {
                    // Initialize and get the update status
                    _applicationId = applicationId;
                    _installedVersion = installedVersion;
                    _updateUri = updateUri;

                    status = CheckUpdates(false);

                    if (status == UpdateStatus.Detected)
                    {
                        // Before downloading, each updateable manifest gets the caller's URI as
                        // its file base and is marked to be applied.
                        foreach (var m in _UpdateableManifests)
                        {
                            m.Files.Base = updateUri.ToString();
                            m.Apply = true;
                        }

                        logger.Info("Downloading updates");
                        // Download blocks with no time limit, and its progress arrives through the
                        // wired handlers, which update _UpdateStatus.
                        _ApplicationUpdaterManager.Download(_UpdateableManifests.ToArray(), TimeSpan.MaxValue);

                        logger.Info("Preparing to update");
                        // Reaching this line means the download finished, so the activation
                        // decision in the finally block runs only for this status.
                        status = UpdateStatus.Applying;
                    }
                }
                catch (Exception e)
                {
                    if (e.InnerException != null)
                        logger.Error(e.InnerException);
                    else
                        logger.Error(e);

                    // Both the shared status and the returned status become Error, so the finally
                    // block skips activation.
                    _UpdateStatus = status = UpdateStatus.Error;
                }
                finally
                {
                    try
                    {
                        if (status == UpdateStatus.Applying)
                        {
                            // Activation is skipped while any client process with the configured
                            // name is running. The result is then Aborted, and the session stays
                            // in the static fields so Resume can activate it later.
                            if (CountRunningProcesses() > 0)
                            {
                                status = UpdateStatus.Aborted;
                            }
                            else
                            {
                                logger.Info("Pre-activation");

                                // Activate reports through the handlers, so the returned status is
                                // whatever the last event set, such as Completed, Error or
                                // Aborted.
                                _ApplicationUpdaterManager.Activate(_UpdateableManifests.ToArray());

                                logger.Info("Post-activation");

                                if (_UpdateStatus == UpdateStatus.Aborted)
                                {
                                    logger.Info(
                                        "Update activation paused.  Some Client process sneaked in that needs to be killed.  You also probably now have an uncontrolled zombie process 'PostActivationExitProcessor' that you need to manually kill.");
                                }

                                status = _UpdateStatus;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        logger.Error(e);

                        status = UpdateStatus.Error;
                    }
                    finally
                    {
                        // Runs on every path to detach the handlers and stop the communicator; the
                        // session fields are not reset, so Resume and Cancel can still use them.
                        UnwireEvents();
                    }
                }
            }

            return status;
        }

        /// <summary>
        /// Retries activation for the session an earlier DoUpdate left behind. It needs the stored
        /// URI and version, and returns Error when they were cleared by Cancel or by an
        /// availability check.
        /// </summary>
        public UpdateStatus Resume()
        {
            logger.Info("Resuming pending updates");

            lock (UpdaterLock)
            {
                try
                {
                    CheckRequiredArgs(_applicationId, _installedVersion, _updateUri);
                }
                catch
                {
                    return UpdateStatus.Error;
                }

                try
                {
                    var status = UpdateStatus.Applying;

                    if (CountRunningProcesses() > 0)
                    {
                        status = UpdateStatus.Aborted;
                    }
                    else
                    {
                        logger.Info("Pre-activation");

                        // The events are wired again here because DoUpdate unwired them when it
                        // finished.
                        WireEvents();
                        _ApplicationUpdaterManager.Activate(_UpdateableManifests.ToArray());

                        logger.Info("Post-activation");

                        if (_UpdateStatus == UpdateStatus.Aborted)
                        {
                            logger.Info(
                                "Update activation paused.  Some Client process sneaked in that needs to be killed.  You also probably now have an uncontrolled zombie process 'PostActivationExitProcessor' that you need to manually kill.");
                        }

                        status = _UpdateStatus;
                    }

                    return status;
                }
                catch (Exception e)
                {
                    logger.Error(e);

                    return UpdateStatus.Error;
                }
                finally
                {
                    UnwireEvents();
                }
            }
        }

        /// <summary>
        /// A failed argument check is only logged and does not stop the cancel; the manager is
        /// still asked to cancel, and any exception there, including a null manager, makes the
        /// result Error.
        /// </summary>
        public UpdateStatus Cancel()
        {
            logger.Info("Cancelling pending updates");

            var status = UpdateStatus.Error;

            try
            {
                CheckRequiredArgs(_applicationId, _installedVersion, _updateUri);
            }
            catch (Exception e)
            {
                logger.Error(e);

                status = UpdateStatus.Error;
            }

            try
            {
                logger.Info("Cancelling updates");

                WireEvents();
                _ApplicationUpdaterManager.CancelPendingUpdates();
                ResetGlobals();
                // ResetGlobals has already cleared the status, so a successful cancel returns the
                // default UpdateStatus value.
                status = _UpdateStatus;
            }
            catch (Exception e)
            {
                logger.Error(e);

                status = UpdateStatus.Error;
            }
            finally
            {
                // After the reset the manager is null, so this call only stops the communicator.
                UnwireEvents();
            }

            return status;
        }

        /// <summary>
        /// A changed value is pushed to the pipe client at once; setting the same message again
        /// sends nothing.
        /// </summary>
        public static string UpdaterStatusMessage
        {
            get => _updaterStatusMessage;
            private set
            {
                if (_updaterStatusMessage != value)
                {
                    _updaterStatusMessage = value;
                    CommunicateStatusChange();
                }
            }
        }

        /// <summary>
        /// Clears the session so that a later Resume or Cancel fails its argument check;
        /// _latestAvailableVersion and the communicator are left untouched.
        /// </summary>
        private void ResetGlobals()
        {
            lock (UpdaterLock)
            {
                _ApplicationUpdaterManager = null;
                _UpdateStatus = default(UpdateStatus);
                _Manifests = null;
                _UpdateableManifests = null;
                _applicationId = new Guid();
                _installedVersion = null;
                _updateUri = null;
            }
        }

        /// <summary>
        /// Only the URI and the installed version are checked; the application ID is accepted as
        /// given.
        /// </summary>
        private void CheckRequiredArgs(Guid applicationId, Version installedVersion, Uri updateUri)
        {
            if (updateUri == null)
                throw new ArgumentNullException("Update URI must be supplied.");

            if (installedVersion == null)
                throw new ArgumentNullException("Installed Version must be supplied.");
        }

        /// <summary>
        /// Creates a manager, fetches Manifest.xml relative to the update URI and builds the
        /// filtered query. With ext false the events are wired before CheckForUpdates, so the pipe
        /// client receives messages for the whole session.
        /// </summary>
        private void Initialize(bool ext)
        {
            CheckRequiredArgs(_applicationId, _installedVersion, _updateUri);

            _Manifests = null;
            _UpdateableManifests = null;
            _ApplicationUpdaterManager = ApplicationUpdaterManager.GetUpdater();

            if (!ext)
                WireEvents();

            // By standard Uri resolution, a base path ending in a slash keeps its last segment;
            // without the slash, that segment is replaced by Manifest.xml.
            _Manifests = _ApplicationUpdaterManager.CheckForUpdates(new Uri(_updateUri, "Manifest.xml"));

            if (_Manifests != null)
            {
                // These two Any checks only log why nothing matched. IsVersionUpdateable can throw
                // here on a manifest with no version, which ends the check through the caller's
                // catch.
                if (!_Manifests.Any(p => { return IsVersionUpdateable(p); }))
                    logger.Info($"No updates found for provided version.  Searched version {_installedVersion}");

                if (!_Manifests.Any(p => new Guid(p.Application.ApplicationId) == _applicationId))
                    logger.Info($"No updates found for provided application ID.  Searched app ID {_applicationId}");

                _UpdateableManifests = _Manifests?.Where(p =>
                    IsVersionUpdateable(p) && new Guid(p.Application.ApplicationId) == _applicationId
                );

                try
                {
                    if (_UpdateableManifests?.Any() == true)
                    {
                        // First takes the earliest match in manifest order, not necessarily the
                        // highest version.
                        _latestAvailableVersion = _UpdateableManifests.First().Application.ApplicationVersion;
                        logger.Info($"Lastest available version: {_latestAvailableVersion}");
                    }
                }
                catch (Exception e)
                {
                    logger.Error(e);
                }
            }
        }

        private UpdateStatus CheckUpdates(bool ext = true)
        {
            logger.Info("Internal update check.");

            try
            {
                Initialize(ext);

                // Count enumerates the deferred query again. When CheckForUpdates returned null,
                // the query is null, this line throws, and the catch returns Error.
                if (_UpdateableManifests.Count() > 0)
                {
                    logger.Info("Available updates detected.");
                    return UpdateStatus.Detected;
                }

                logger.Info("No updates detected.");
                return UpdateStatus.NotAvailable;
            }
            catch (Exception e)
            {
                logger.Error(e);

                return UpdateStatus.Error;
            }
            finally
            {
                // Only availability checks reset the session; DoUpdate passes false and keeps it
                // for download and activation.
                if (ext)
                    ResetGlobals();
            }
        }

        private int CountRunningProcesses()
        {
            logger.Info("Checking for running processes");

            var pArray = Process.GetProcessesByName(Settings.UmsClientProcessName);

            // Counts processes with that name on the local machine; when none is found the result
            // is 0.
            return pArray?.Count() ?? 0;
        }

        /// <summary>
        /// This also starts a new communicator thread, so each call must be paired with
        /// UnwireEvents to stop it.
        /// </summary>
        private void WireEvents()
        {
            logger.Info("Wiring events");

            _ApplicationUpdaterManager.DownloadStarted += DownloadStarted;
            _ApplicationUpdaterManager.DownloadProgress += DownloadProgress;
            _ApplicationUpdaterManager.DownloadCompleted += DownloadCompleted;
            _ApplicationUpdaterManager.DownloadError += DownloadError;
            _ApplicationUpdaterManager.ActivationInitializing += ActivationInitializing;
            _ApplicationUpdaterManager.ActivationStarted += ActivationStarted;
            _ApplicationUpdaterManager.ActivationInitializationAborted += ActivationInitializationAborted;
            _ApplicationUpdaterManager.ActivationError += ActivationError;
            _ApplicationUpdaterManager.ActivationCompleted += ActivationCompleted;

            OpenComm();
        }

        private void UnwireEvents()
        {
            logger.Info("Unwiring events");

            if (_ApplicationUpdaterManager != null)
            {
                _ApplicationUpdaterManager.DownloadStarted -= DownloadStarted;
                _ApplicationUpdaterManager.DownloadProgress -= DownloadProgress;
                _ApplicationUpdaterManager.DownloadCompleted -= DownloadCompleted;
                _ApplicationUpdaterManager.DownloadError -= DownloadError;
                _ApplicationUpdaterManager.ActivationInitializing -= ActivationInitializing;
                _ApplicationUpdaterManager.ActivationStarted -= ActivationStarted;
                _ApplicationUpdaterManager.ActivationInitializationAborted -= ActivationInitializationAborted;
                _ApplicationUpdaterManager.ActivationError -= ActivationError;
                _ApplicationUpdaterManager.ActivationCompleted -= ActivationCompleted;
            }

            CloseComm();
        }

        private void OpenComm()
        {
            _stopTokenSource?.Dispose();

            _stopTokenSource = new CancellationTokenSource();
            _stopToken = _stopTokenSource.Token;

            logger.Info("Starting communicator thread");

            // Runs as a background thread so it cannot keep the service process alive on shutdown.
            var t = new Thread(CommunicatorThread)
            {
                Name = "NordabexUpdater.CommunicatorThread",
                IsBackground = true
            };

            t.Start();
        }

        private void CloseComm()
        {
            logger.Info("Closing communicator thread");

            // CanBeCanceled is false only for the default token before the first OpenComm, so
            // closing before any open does nothing.
            if (_stopToken.CanBeCanceled)
                _stopTokenSource.Cancel();
        }

        /// <summary>
        /// Creates a one-way, single-instance message pipe, waits for a client, and then exposes a
        /// StreamWriter through _Communicator. It sleeps in a loop until the stop token is
        /// cancelled, then disposes the writer and the pipe. WaitForConnection does not watch the
        /// token, so with no client the thread stays in that wait.
        /// </summary>
        private static async void CommunicatorThread()
        {
            logger.Info("Communicator thread running");

            try
            {
                logger.Debug("Creating NamedPipeServerStream");

                using (var pipeStream =
                    new NamedPipeServerStream(Settings.CommunicatorPipeName, PipeDirection.Out, 1,
                        PipeTransmissionMode.Message, PipeOptions.None))
                {
                    pipeStream.WaitForConnection();

                    try
                    {
                        using (_Communicator = new StreamWriter(pipeStream))
                        {
                            // AutoFlush sends each status line immediately instead of holding it
                            // in the writer's buffer.
                            _Communicator.AutoFlush = true;

                            while (!_stopToken.IsCancellationRequested)
                            {
                                Thread.Sleep(Settings.CommunicatorSleepTimer);
                            }
                        }
                    }
                    catch (IOException e)
                    {
                        logger.Error(e.Message);
                    }
                }

                await Task.Delay(1000, _stopToken);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                logger.Info("Communicator thread exiting");
            }
        }

        private static void CommunicateStatusChange()
        {
            try
            {
                // Nothing is sent while no client is connected, and write failures are logged and
                // swallowed so status updates never fail a handler.
                _Communicator?.WriteLine(UpdaterStatusMessage);
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
        }

        private bool IsVersionUpdateable(Manifest m)
        {
            var minRequired = new Version
            (
                m.Application.MinimumUpgradableVersion.Major,
                m.Application.MinimumUpgradableVersion.Minor,
                m.Application.MinimumUpgradableVersion.Build == -1 ? 0 : m.Application.MinimumUpgradableVersion.Build,
                0
            );

            if (m.Application.ApplicationVersion == null)
                throw new Exception("Manifest application version is missing.");

            var manifest = new Version
            (
                m.Application.ApplicationVersion.Major,
                m.Application.ApplicationVersion.Minor,
                m.Application.ApplicationVersion.Build == -1 ? 0 : m.Application.ApplicationVersion.Build,
                0
            );

            var current = new Version
            (
                _installedVersion.Major, _installedVersion.Minor, _installedVersion.Build, 0
            );

            return minRequired <= current && manifest > current;
        }

        private void DownloadStarted(object sender, DownloadStartedEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: DownloadStarted");

            // A cancel request from the manager is kept only while the status is UserCancelling;
            // otherwise the flag is cleared and the download continues.
            e.Cancel = e.Cancel && _UpdateStatus == UpdateStatus.UserCancelling;

            if (!e.Cancel)
            {
                _UpdateStatus = UpdateStatus.DownloadStarted;
                UpdaterStatusMessage = Properties.Resources.Event_DownloadStarted;
            }
        }

        private void DownloadProgress(object sender, DownloadProgressEventArgs e)
        {
            e.Cancel = e.Cancel && _UpdateStatus == UpdateStatus.UserCancelling;

            if (!e.Cancel)
            {
                _UpdateStatus = UpdateStatus.DownloadProgress;
                // The file number is shown one-based and the bytes as a whole percentage; for
                // example, 1 of 4 files done and 250 of 1000 bytes gives 2, 4 and 25.
                UpdaterStatusMessage = string.Format(Properties.Resources.Event_DownloadProgress,
                    e.FilesTransferred + 1, e.FilesTotal, e.BytesTransferred * 100 / e.BytesTotal);
            }
        }

        private void DownloadCompleted(object sender, ManifestEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: DownloadCompleted");

            // A user cancel in progress keeps its status instead of being overwritten by
            // completion.
            if (_UpdateStatus != UpdateStatus.UserCancelling)
            {
                _UpdateStatus = UpdateStatus.DownloadCompleted;
                UpdaterStatusMessage = Properties.Resources.Event_DownloadCompleted;
            }
        }

        private void DownloadError(object sender, ManifestErrorEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: DownloadError");

            _UpdateStatus = UpdateStatus.DownloadError;
            UpdaterStatusMessage = Properties.Resources.Event_DownloadError;

            logger.Error(e.Exception);
        }

        private void ActivationInitializing(object sender, ManifestEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: ActivationInitializing");

            _UpdateStatus = UpdateStatus.Initializing;
            UpdaterStatusMessage = Properties.Resources.Event_ActivationInitializing;
        }

        private void ActivationStarted(object sender, ManifestEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: ActivationStarted");

            _UpdateStatus = UpdateStatus.Applying;
            UpdaterStatusMessage = Properties.Resources.Event_ActivationStarted;
        }

        private void ActivationInitializationAborted(object sender, ManifestEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: ActivationInitializationAborted");

            // DoUpdate and Resume check for this Aborted value after Activate returns and log that
            // activation was paused.
            _UpdateStatus = UpdateStatus.Aborted;
            UpdaterStatusMessage = Properties.Resources.Event_ActivationInitializationAborted;
        }

        private void ActivationError(object sender, ManifestErrorEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: ActivationError");

            _UpdateStatus = UpdateStatus.Error;
            UpdaterStatusMessage = Properties.Resources.Event_ActivationError;

            logger.Error(e.Exception);
        }

        private void ActivationCompleted(object sender, ActivationCompleteEventArgs e)
        {
            logger.Info("ApplicationUpdaterManager event: ActivationCompleted");

            _UpdateStatus = UpdateStatus.Completed;
            UpdaterStatusMessage = Properties.Resources.Event_ActivationCompleted;
        }
    }
}
