/*
 * Drives the update status page. It shows how recently updates were checked, runs a check for new
 * versions, downloads a chosen installer version and hands scheduling over to another page.
 * Available versions live in the shared settings singleton, so a check refreshes that list and the
 * download and schedule commands test a version against it. Long work is queued, with IsBlocking
 * set before it and cleared through SyncInvoke after. The download itself runs in a separate task
 * whose callbacks update the version's progress and download flags, and checks and successful
 * downloads raise TriggerHistoryCreation with the matching operation.
 */
using NORDABEX.UMS.Client.Utils;
using NORDABEX.UMS.Client.ViewModels.Collections;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.SoftwareUpdate.Shared;
using NORDABEX.UMS.SoftwareUpdate.Shared.Models;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Input;

namespace NORDABEX.UMS.Client.ViewModels.Admin.SoftwareUpdate.PageViewModels
{
	using Process = System.Diagnostics.Process;
	internal class UpdateStatusViewModel : SoftwareUpdatePageViewModelBase
	{
        #region Public API

        /// <summary>
        /// This override is the declaration this class raises, for a check and for a finished
        /// download.
        /// </summary>
        public override event EventHandler<SDK.Common.EventArgs<SoftwareUpdateOperation>> TriggerHistoryCreation;

        public override string PageDisplayNameResourceName => ResourceConstants.PageDisplayName.ToString();

        public override string PageHeaderLabelResourceName => ResourceConstants.ContentHeader.ToString();

        public UpdateStatusViewModel(SoftwareUpdateHistory lastUpdateCheck)
		{
            using (DeferUpdate())
            {
                // A null last check becomes DateTime.MinValue, which LastCheckedStatus reports as
                // Error.
                LastChecked = lastUpdateCheck?.OpDate ?? DateTime.MinValue;

                CheckForUpdatesCommand = new DelegateCommand(DoCheck, CanDoCheck);
                DownloadInstallerVersionCommand = new DelegateCommand<SoftwareUpdateVersionViewModel>
                    (DoDownload, CanDoDownload);
                ScheduleUpdateCommand = new DelegateCommand<SoftwareUpdateVersionViewModel>
                    (DoScheduleUpdate, CanDoScheduleUpdate);
            }
        }

        #endregion

        #region Events

        public event EventHandler RequiresHistoryRefresh;
        public event EventHandler RequestChangePageToAutomaticUpdates;

        #endregion

        #region View-Level API

        public ICommand DownloadInstallerVersionCommand { get; set; }
        public ICommand ScheduleUpdateCommand { get; set; }

        /// <summary>
        /// Ages in days used by LastCheckedStatus: within 7 days is good, up to 90 days is a
        /// warning and beyond 90 days is an error.
        /// </summary>
        private const int _relativeDays_GoodLastUpdateCheck = 7;
        private const int _relativeDays_WarnLastUpdateCheck = 90;

        /// <summary>
        /// Computed against the current clock on each read, but announced only when LastChecked
        /// changes. Example: a check 30 days ago is older than 7 days and newer than 90 days, so it
        /// gives Warning; 3 days gives Good and 120 days gives Error. NULL is returned only when
        /// none of the three tests match.
        /// </summary>
        public FWK.UI.ControlEnumerations.SoftwareUpdateStatus LastCheckedStatus
        {
            get
            {
                if (LastChecked < DateTime.Now.AddDays(-1 * _relativeDays_WarnLastUpdateCheck))
                    return FWK.UI.ControlEnumerations.SoftwareUpdateStatus.Error;
                
                if (LastChecked.Between(DateTime.Now.AddDays(-1 * _relativeDays_WarnLastUpdateCheck), DateTime.Now.AddDays(-1 * _relativeDays_GoodLastUpdateCheck)))
                    return FWK.UI.ControlEnumerations.SoftwareUpdateStatus.Warning;
                
                if (LastChecked >= DateTime.Now.AddDays(-1 * _relativeDays_GoodLastUpdateCheck))
                    return FWK.UI.ControlEnumerations.SoftwareUpdateStatus.Good;
                
                return FWK.UI.ControlEnumerations.SoftwareUpdateStatus.NULL;
            }
        }

        private ICommand _CheckForUpdatesCommand;

        public ICommand CheckForUpdatesCommand
        {
            get { return _CheckForUpdatesCommand; }
            set
            {
                if (_CheckForUpdatesCommand != value)
                {
                    _CheckForUpdatesCommand = value;
                    OnPropertyChanged(nameof(CheckForUpdatesCommand));
                }
            }
        }

        public Version ReportedVersion { get; set; }

        public DateTime LastChecked
        {
            get => lastChecked;
            set
            {
                if (lastChecked == value)
                    return;

                lastChecked = value;
                OnPropertyChanged(nameof(LastChecked));
                // The status is derived from this date, so both are announced together.
                OnPropertyChanged(nameof(LastCheckedStatus));
            }
        }

        /// <summary>
        /// True while any available version is downloading; false when the version list is null.
        /// </summary>
        public bool IsDownloading => SoftwareUpdateSharedSettingsViewModel.Instance.AvailableVersions?.Any(v => v.IsDownloading) == true;

        /// <summary>
        /// A check needs the shared settings to be linked and no download to be running.
        /// </summary>
        private bool CanDoCheck()
        {
            return SoftwareUpdateSharedSettingsViewModel.Instance.IsLinked && !IsDownloading;
        }

        private void DoCheck()
        {
            IsBlocking = true;

            // The flag and version list are cleared before the worker is queued, so bindings drop
            // the old results while the check runs.
            SoftwareUpdateSharedSettingsViewModel.Instance.HasCheckedForUpdates = false;
            SoftwareUpdateSharedSettingsViewModel.Instance.AvailableVersions = null;

            ThreadingHelper.QueueWork(CheckForUpdatesWorker);
        }

        /// <summary>
        /// Declared async void, so failures are caught here rather than passed to the caller. The
        /// history event fires before the check, so it is raised even if the check then fails. The
        /// version list is refreshed inside DeferUpdate, RequiresHistoryRefresh follows it, and
        /// IsBlocking is cleared whatever the outcome.
        /// </summary>
        private async void CheckForUpdatesWorker()
        {
            try
            {
                this.RaiseEvent(TriggerHistoryCreation, SoftwareUpdateOperation.CheckForUpdates);

                using (DeferUpdate())
                {
                    await SoftwareUpdateSharedSettingsViewModel.Instance.UpdateAvailableVersionsAsync();
                    this.RaiseEvent(RequiresHistoryRefresh);
                }
            }
            catch (Exception ex)
            {
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, ex, ex.Message);
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }

        private void DoDownload(SoftwareUpdateVersionViewModel softwareUpdateVersion)
        {
            IsBlocking = true;
            ThreadingHelper.QueueWork(DoDownloadWorker, softwareUpdateVersion);
        }

        /// <summary>
        /// Only asks for the automatic updates page; the chosen version is not passed on.
        /// </summary>
        private void DoScheduleUpdate(SoftwareUpdateVersionViewModel softwareUpdateVersion)
        {
            this.RaiseEvent(RequestChangePageToAutomaticUpdates);
        }

        /// <summary>
        /// The save dialog runs through SyncInvoke, and its path decides the rest. An empty path,
        /// as returned when the dialog is not confirmed, ends the work with nothing downloaded,
        /// while IsBlocking is still cleared.
        /// </summary>
        private async void DoDownloadWorker(SoftwareUpdateVersionViewModel softwareUpdateVersion)
        {
            string versionString = softwareUpdateVersion.ToString();
            string selectedDownloadPath = ThreadingHelper.SyncInvoke(() => SelectDownloadPath(versionString));

            try
            {
                if (!string.IsNullOrEmpty(selectedDownloadPath))
                {
                    // Progress restarts at zero each time a download begins.
                    softwareUpdateVersion.PercentProgress = 0;
                    HubUrlResponse retData = null;
                    try
                    {
                        retData = await Utilities.GetDownloadAccessUrl(softwareUpdateVersion.Version, SoftwareUpdateSharedSettingsViewModel.Instance.Config, SoftwareUpdateSharedSettingsViewModel.Instance.IsTestMode);
                        // A missing response, missing data or empty URL is turned into an
                        // exception so it takes the same path as a failed lookup.
                        if (retData == null || retData.Data?.Url == null || string.IsNullOrEmpty(retData.Data.Url))
                            throw new Exception("Empty download URL");
                    }
                    catch (Exception ex)
                    {
                        // The rethrown exception carries the localized DownloadUrlFail message
                        // formatted with the original message. Its inner exception is the
                        // original's inner exception, not the original itself.
                        throw new Exception(string.Format(Globalization.GetMessage(ResourceConstants.DownloadUrlFail.ToString()), ex.Message), ex.InnerException);
                    }

                    softwareUpdateVersion.Url = retData.Data.Url;
                    // The download task is not awaited, so the finally block below clears
                    // IsBlocking as soon as the task has started. Exceptions thrown inside the
                    // task do not reach the catch below.
                    Task.Run(async () => await DownloadFileFromUri(softwareUpdateVersion, selectedDownloadPath));
                }
            }
            catch (Exception ex)
            {
                // The logged exception is the inner one when present; the shown text is the outer
                // message.
                SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, ex.InnerException ?? ex, ex.Message);
            }
            finally
            {
                ThreadingHelper.SyncInvoke(() => IsBlocking = false);
            }
        }

        /// <summary>
        /// Hands the helper the target path and the URL, plus a start callback that marks the
        /// version as downloading and a progress callback that copies the percentage. The
        /// completion callback sorts the result into cancelled, failed or done.
        /// </summary>
        private async Task DownloadFileFromUri(SoftwareUpdateVersionViewModel softwareUpdateVersion, string selectedDownloadPath)
        {
            await Utilities.AsyncTaskDownloadFileFromUri(selectedDownloadPath
                                                       , softwareUpdateVersion.Url
                                                       , () => softwareUpdateVersion.IsDownloading = true
                                                       , (sender, e) =>
                                                         {
                                                             // Cleared first so IsDownloading, and with it the
                                                             // check and download commands, is released whatever
                                                             // the outcome.
                                                             softwareUpdateVersion.IsDownloading = false;

                                                             if (e.Cancelled)
                                                             {
                                                                 SoftwareUpdateSharedSettingsViewModel.Instance.MessageService.ShowInformation("Download cancelled");
                                                                 return;
                                                             }
                                                             if (e.Error != null)
                                                             {
                                                                 SharedHelpers.LogExceptionAndShowError(SoftwareUpdateSharedSettingsViewModel.Instance.MessageService, e.Error, Globalization.GetMessage(ResourceConstants.UnexpectedResponse.ToString()));
                                                                 return;
                                                             }

                                                             // Only a successful download raises the history
                                                             // event; cancelled and failed downloads return
                                                             // before it.
                                                             this.RaiseEvent(TriggerHistoryCreation, SoftwareUpdateOperation.DownloadVersion);
                                                             softwareUpdateVersion.HasDownloaded = true;
                                                             //let's open the folder in the explorer
                                                             Process.Start((new FileInfo(selectedDownloadPath)).Directory.FullName);
                                                             // After the containing folder is opened,
                                                             // HasDownloaded is reset on queued work after a
                                                             // three-second pause, so the done state shows only
                                                             // briefly.
                                                             ThreadingHelper.QueueWork(() =>
                                                                                       {
                                                                                           Thread.Sleep(3 * 1000);
                                                                                           softwareUpdateVersion.HasDownloaded = false;
                                                                                       });
                                                         }
                                                       , (sender, e) => softwareUpdateVersion.PercentProgress = e.ProgressPercentage
                                                        );
        }

        /// <summary>
        /// A version can be downloaded only while it is still in the shared available list, matched
        /// by Version, and while no version is downloading, so one download runs at a time.
        /// </summary>
        private bool CanDoDownload(SoftwareUpdateVersionViewModel softwareUpdateVersion)
        {
            var available = SoftwareUpdateSharedSettingsViewModel.Instance.AvailableVersions?.Any(v => v.Version == softwareUpdateVersion.Version) == true;
            var val = available && !IsDownloading;
            return val;
        }

        /// <summary>
        /// Scheduling also needs the page to have no unsaved changes.
        /// </summary>
        private bool CanDoScheduleUpdate(SoftwareUpdateVersionViewModel softwareUpdateVersion) => !HasChanges && CanDoDownload(softwareUpdateVersion);
        
        /// <summary>
        /// Called through SyncInvoke from the download worker. Offers a .zip file named after the
        /// version text in the desktop folder, with an overwrite prompt. Any result other than OK
        /// returns an empty string, which the worker treats as cancelled.
        /// </summary>
        private string SelectDownloadPath(string downloadVersion)
        {
            var savePath = new SaveFileDialog
                               {
                                   FileName = downloadVersion,
                                   DefaultExt = ".zip",
                                   Filter = "Compressed files (*.zip)|*.zip|All files|*.*",
                                   InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory),
                                   OverwritePrompt = true,
                                   Title = Globalization.GetMessage(ResourceConstants.ChooseDestination.ToString()),
                                   AddExtension = true
                               };

            if (savePath.ShowDialog() != DialogResult.OK)
                return string.Empty;

            return savePath.FileName;
        }

        #endregion

        #region UI Bindings

        #endregion

        #region Backing Fields

        /// <summary>
        /// Backing field for LastChecked; the constructor always assigns it.
        /// </summary>
        private DateTime lastChecked;

        #endregion

        /// <summary>
        /// Keys for localized text: the message keys are resolved through Globalization.GetMessage,
        /// and the label keys are handed out as resource names.
        /// </summary>
        private class ResourceConstants
        {
            public const string PageDisplayName = "SoftwareUpdates.UpdateStatus.Label.PageDisplayName";
            public const string ContentHeader = "SoftwareUpdates.UpdateStatus.Label.ContentHeader";
            public const string DownloadUrlFail = "SoftwareUpdates.UpdateStatus.Text.DownloadUrlFail";
            public const string UnexpectedResponse = "SoftwareUpdates.UpdateStatus.Text.UnexpectedResponse";
            public const string ChooseDestination = "SoftwareUpdates.UpdateStatus.Text.ChooseDestination";
        }
    }
}
