/*
 * Runs NordabexUpdater against a Manifest.xml written into a new temp folder for each test, passed
 * as a file URI for that folder. CheckUpdateAvailability weighs the installed version against the
 * manifest's version, its minimumUpgradableVersion and its application ID. DoUpdate downloads the
 * listed files and runs the activation tasks. RecordingProcessor serves as the task, so tests can
 * count executions and force a pause or a failure. Resume continues an aborted activation.
 * RecordingProcessor's static state is reset in the constructor, and Dispose cancels any leftover
 * update before deleting the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.ApplicationBlocks.Updater;
using Microsoft.ApplicationBlocks.Updater.Activator;
using Microsoft.ApplicationBlocks.Updater.Configuration;
using Nordabex.Ums.LanneRa;
using Nordabex.Ums.RentaTec;
using Xunit;

namespace Program.Tests.Deployment
{
    /// <summary>
    /// The updater service (LanneRa's NordabexUpdater) against update manifests in a temp folder,
    /// reached as file: addresses.
    /// </summary>
    public class UpdaterServiceTests : IDisposable
    {
        /// <summary>
        /// Manifests written with this ID belong to the application being updated; any other ID is
        /// treated as no update.
        /// </summary>
        private static readonly Guid AppId = new Guid(Settings.ManifestApplicationId);
        /// <summary>
        /// A new GUID in the name gives each test instance its own folder, so manifests never mix.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "lanne-ra-" + Guid.NewGuid().ToString("N"));

        public UpdaterServiceTests()
        {
            // The update folder holds Manifest.xml beside the files it lists.
            Directory.CreateDirectory(_dir);
            // This is the single file that every manifest lists, and the file the download must
            // fetch.
            File.WriteAllText(Path.Combine(_dir, "Setup.txt"), "update payload");
            RecordingProcessor.Reset();
        }

        public void Dispose()
        {
            // Cancel clears an update that a test left in progress. Any exception is swallowed so
            // the folder is still deleted.
            try { new NordabexUpdater().Cancel(); } catch { }
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Each call overwrites Manifest.xml with a fresh manifest ID in braced form, and uses
        /// AppId unless another ID is given. It returns the folder's URI with a trailing slash, not
        /// the manifest file's URI.
        /// </summary>
        private Uri WriteManifest(string version, string minimum, Guid? appId = null, string task = "")
        {
            File.WriteAllText(Path.Combine(_dir, "Manifest.xml"),
                $@"<manifest manifestId=""{Guid.NewGuid():B}"">
  <application applicationId=""{appId ?? AppId:B}"" version=""{version}"" minimumUpgradableVersion=""{minimum}"" />
  <files base=""unused""><file source=""Setup.txt"" /></files>
  <activation><tasks>{task}</tasks></activation>
</manifest>");
            return new Uri(_dir + "/");
        }

        /// <summary>
        /// The bool is written as "True" or "False", which bool.Parse in RecordingProcessor.Init
        /// reads back.
        /// </summary>
        private static string Task(bool pause) =>
            $@"<task type=""{typeof(RecordingProcessor).AssemblyQualifiedName}"" pause=""{pause}"" />";

        [Fact]
        public void ANewerVersionWithinTheUpgradeRangeIsDetected()
        {
            var updater = new NordabexUpdater();
            // Installed 6.10.5 sits above the minimum 6.0 and below the manifest's 6.11.2, so an
            // update is detected.
            var status = updater.CheckUpdateAvailability(AppId, new Version(6, 10, 5), WriteManifest("6.11.2", "6.0"));

            Assert.Equal(UpdateStatus.Detected, status);
            Assert.Equal(new Version(6, 11, 2), updater.AvailableVersion());
            // Checking alone does not start an update.
            Assert.False(updater.IsUpdateInProgress());
        }

        [Theory]
        [InlineData("6.11", "6.0", "6.11.0")]   // a manifest version without build counts as build 0: not newer
        [InlineData("6.11.2", "6.11", "6.10.9")] // installed below the minimum upgradable version
        public void NoUpdateOutsideTheRange(string manifest, string minimum, string installed)
        {
            var status = new NordabexUpdater().CheckUpdateAvailability(AppId, Version.Parse(installed), WriteManifest(manifest, minimum));

            Assert.Equal(UpdateStatus.NotAvailable, status);
        }

        [Fact]
        public void AManifestForAnotherApplicationIsNoUpdate()
        {
            var status = new NordabexUpdater().CheckUpdateAvailability(AppId, new Version(6, 10, 0), WriteManifest("6.11.2", "6.0", Guid.NewGuid()));

            Assert.Equal(UpdateStatus.NotAvailable, status);
        }

        [Fact]
        public void AMissingManifestIsAnError()
        {
            // No manifest is written before this point, so the delete only makes sure none is
            // present.
            File.Delete(Path.Combine(_dir, "Manifest.xml"));
            var status = new NordabexUpdater().CheckUpdateAvailability(AppId, new Version(6, 10, 0), new Uri(_dir + "/"));

            Assert.Equal(UpdateStatus.Error, status);
        }

        [Fact]
        public void DoUpdateDownloadsTheFilesAndActivatesThem()
        {
            var updater = new NordabexUpdater();
            // The returned URI is not used; DoUpdate gets the same folder URI built directly.
            WriteManifest("6.11.2", "6.0", task: Task(pause: false));

            var status = updater.DoUpdate(AppId, new Version(6, 10, 0), new Uri(_dir + "/"));

            Assert.Equal(UpdateStatus.Completed, status);
            Assert.Equal(1, RecordingProcessor.Executed);
            // DownloadFolder comes from the task's DownloadFilesBase in Init, so finding Setup.txt
            // there shows the download happened before activation.
            Assert.True(File.Exists(Path.Combine(RecordingProcessor.DownloadFolder, "Setup.txt")));
        }

        [Theory]
        [InlineData(true)]  // the activation task fails
        [InlineData(false)] // the manifest names a file that isn't there: the download fails
        public void AFailedUpdateIsAnErrorAndLeavesTheServiceFree(bool failActivation)
        {
            // With Setup.txt gone, the manifest lists a file that cannot be downloaded.
            if (!failActivation) File.Delete(Path.Combine(_dir, "Setup.txt"));
            WriteManifest("6.11.2", "6.0", task: failActivation ? $@"<task type=""{typeof(RecordingProcessor).AssemblyQualifiedName}"" fail=""True"" />" : Task(pause: false));
            var updater = new NordabexUpdater();

            var status = updater.DoUpdate(AppId, new Version(6, 10, 0), new Uri(_dir + "/"));

            Assert.Equal(UpdateStatus.Error, status);
            Assert.False(updater.IsUpdateInProgress()); // the client's start would otherwise read it as busy
        }

        [Fact]
        public void ARunningClientHoldsTheUpdateUntilItExits()
        {
            // A process under the client exe's name (a copy of sleep: Mono names a process after its executable).
            var client = Path.Combine(_dir, typeof(NORDABEX.UMS.Client.Forms.UMSMain).Assembly.GetName().Name);
            // The copy runs only where /bin/sleep exists. Its process takes the client assembly's
            // name, which is what the updater waits on.
            File.Copy("/bin/sleep", client);
            var updater = new NordabexUpdater();
            WriteManifest("6.11.2", "6.0", task: Task(pause: false));

            UpdateStatus status;
            // The argument keeps the copied sleep alive for 60 seconds, far longer than DoUpdate
            // needs. The finally block kills it even if DoUpdate throws.
            using (var process = Process.Start(client, "60"))
            {
                try
                {
                    status = updater.DoUpdate(AppId, new Version(6, 10, 0), new Uri(_dir + "/"));
                }
                finally
                {
                    process.Kill();
                    process.WaitForExit();
                }
            }

            // While the client ran, the update was aborted before any task executed. With the
            // process gone, Resume finishes it and the task runs once.
            Assert.Equal(UpdateStatus.Aborted, status);
            Assert.Equal(0, RecordingProcessor.Executed);
            Assert.Equal(UpdateStatus.Completed, updater.Resume());
            Assert.Equal(1, RecordingProcessor.Executed);
        }

        [Fact]
        public void APausedActivationIsAbortedUntilResumed()
        {
            var updater = new NordabexUpdater();
            WriteManifest("6.11.2", "6.0", task: Task(pause: true));

            var status = updater.DoUpdate(AppId, new Version(6, 10, 0), new Uri(_dir + "/"));

            Assert.Equal(UpdateStatus.Aborted, status);
            Assert.True(updater.IsUpdateInProgress());
            Assert.Equal(0, RecordingProcessor.Executed);

            // Init sets PauseOnce only while it is null, so clearing it here lets the resumed
            // PrepareExecution go through.
            RecordingProcessor.PauseOnce = false;
            status = updater.Resume();

            Assert.Equal(UpdateStatus.Completed, status);
            Assert.Equal(1, RecordingProcessor.Executed);
        }

        /// <summary>
        /// An activation task that records what it was asked to do; pause="True" makes its first
        /// preparation hand the activation off, as WaitForApplicationExitProcessor does, and
        /// fail="True" makes its execution fail.
        /// </summary>
        public class RecordingProcessor : IActivationProcessor
        {
            /// <summary>
            /// These fields are static because the updater creates the processor from its type
            /// name, and the test never holds that instance.
            /// </summary>
            public static int Executed;
            /// <summary>
            /// Null means no Init has run yet. The first Init fixes the value, so later Inits
            /// during a resume do not reset it.
            /// </summary>
            public static bool? PauseOnce;
            public static string DownloadFolder;
            private bool _fail;

            public static void Reset()
            {
                Executed = 0;
                PauseOnce = null;
                DownloadFolder = null;
            }

            public void Init(ActivationProcessorProviderData config, UpdaterTask task)
            {
                DownloadFolder = task.DownloadFilesBase;
                // Only the attribute's name is checked, so fail="False" would also make the task
                // fail.
                _fail = config.AnyAttributes.Any(a => a.Name == "fail");
                var pause = config.AnyAttributes.FirstOrDefault(a => a.Name == "pause");
                if (PauseOnce == null) PauseOnce = pause != null && bool.Parse(pause.Value);
            }

            public void PrepareExecution()
            {
                // Throwing ActivationPausedException before execution hands the activation off,
                // and DoUpdate reports it as Aborted.
                if (PauseOnce == true) throw new ActivationPausedException();
            }

            /// <summary>
            /// When _fail is set, the throw happens before the count changes. Otherwise Executed
            /// goes up by one.
            /// </summary>
            public void Execute() => Executed += _fail ? throw new InvalidOperationException("activation failed") : 1;

            public void OnError() { }
        }
    }
}
