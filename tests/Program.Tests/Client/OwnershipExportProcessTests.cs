using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using NORDABEX.UMS.Client.OwnershipUpdate.ViewModels;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.Shared.Settings;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Client
{
    /// <summary>
    /// Client wizards as their pages run them: the ownership update export wizard's last page.
    /// </summary>
    public class OwnershipExportProcessTests : IDisposable
    {
        private readonly string _applicationName = "ProgramTests-" + Guid.NewGuid().ToString("N");
        private readonly string _location = Path.Combine(Path.GetTempPath(), "ums-export-location");
        private readonly string _work = Path.Combine(Path.GetTempPath(), "ums-export-" + Guid.NewGuid().ToString("N"));
        private readonly SettingsManager _previous = SettingsManager.DefaultSettingsManager;
        private readonly SettingsManager _settings;

        private string SettingsFolder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _applicationName);

        public OwnershipExportProcessTests()
        {
            // The start page keeps the last export path in the client's application settings, laid
            // out as an installed client's first run leaves them (Mono cannot set their ACLs).
            Directory.CreateDirectory(SettingsFolder);
            Directory.CreateDirectory(_work);
            string hash;
            using (var sha = SHA256.Create())
                hash = string.Concat(sha.ComputeHash(Encoding.Unicode.GetBytes(_location.ToUpper())).Select(b => b.ToString("X2")));
            File.WriteAllText(Path.Combine(SettingsFolder, "Application Settings [" + hash + "].xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><configuration application=\"" + _applicationName + "\" location=\"" + _location + "\"><initializers /><settings /></configuration>");
            _settings = new SettingsManager { InitializeDirectoryNameOverride = _location };
            _settings.Initialize(_applicationName);
            SettingsManager.DefaultSettingsManager = _settings;
        }

        public void Dispose()
        {
            SettingsManager.DefaultSettingsManager = _previous;
            ((IDisposable)_settings).Dispose();
            Directory.Delete(SettingsFolder, true);
            Directory.Delete(_work, true);
        }

        /// <summary>
        /// The export wizard as the module's Export menu item builds it, moved on to its last page.
        /// The page's poll timer is given a long period, so the test runs its tick itself.
        /// </summary>
        private static OwnershipExportProcessViewModel Export(string exportFilePath)
        {
            var wizard = new OwnershipExportViewModel { CompanyID = 1 };
            wizard.PageModels.Add(new OwnershipExportStartViewModel { ExportFilePath = exportFilePath });
            var process = new OwnershipExportProcessViewModel();
            ((System.Timers.Timer)ModuleRule.Get(process, "ProgressTimer")).Interval = int.MaxValue;
            wizard.PageModels.Add(process);
            wizard.MoveNext();
            return process;
        }

        // The export ran on the server, but the chosen file cannot be written (its folder is a
        // file): the page says so and lets the user finish the wizard.
        [Fact]
        public void OwnershipExport_ThatCannotWriteItsFile_ReportsItAndCanFinish()
        {
            var notAFolder = Path.Combine(_work, "owners");
            File.WriteAllText(notAFolder, "");
            using (new ModuleRule.Server(("ExportAsync", Guid.NewGuid()), ("QueryStatusEx", new ProcessStatus(2, 2, false, "<Ownership />"))))
            {
                var process = Export(Path.Combine(notAFolder, "export.xml"));
                Assert.True(process.IsProcessing);

                ModuleRule.Run(process, "ProgressTimer_Elapsed", null, null);

                Assert.Contains("An error occurred writing", process.ProgressMessage);
                Assert.False(process.IsProcessing);
                Assert.True(process.CanFinish);
            }
        }

        // The server cannot start the export: the page stops and lets the user finish.
        [Fact]
        public void OwnershipExport_ThatTheServerCannotStart_CanFinish()
        {
            using (new ModuleRule.Server())
            {
                var process = Export(Path.Combine(_work, "owners.xml"));

                Assert.False(process.IsProcessing);
                Assert.True(process.CanFinish);
            }
        }
    }
}
