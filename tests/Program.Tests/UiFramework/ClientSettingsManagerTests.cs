/*
 * Checks that clearing two per-key client settings, the background image file and the last report
 * export path, stores an empty string rather than keeping the old value. The constructor gives
 * each test a fresh settings store: a folder under the common application data path holding a
 * configuration file for a unique application name. It then initializes a SettingsManager at that
 * location and puts it into the settings module's private static manager field by reflection.
 * Dispose restores the manager that was there before, disposes the test's own one and deletes the
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using NORDABEX.UMS.Client.Settings;
using NORDABEX.UMS.Client.Settings.Controllers;
using NORDABEX.UMS.Shared.Settings;
using Xunit;

namespace Program.Tests.UiFramework
{
    /// <summary>
    /// The user's client settings, written through the shared settings manager into a settings
    /// store laid out as a first run leaves it.
    /// </summary>
    public class ClientSettingsManagerTests : IDisposable
    {
        /// <summary>
        /// Static private field of the module, read once to save the prior manager and written in
        /// both the constructor and Dispose.
        /// </summary>
        private static readonly FieldInfo ManagerField = typeof(UMSClientSettingsModule).GetField("_UMSSettingsManager", BindingFlags.Static | BindingFlags.NonPublic);

        /// <summary>
        /// A unique name per test instance keeps tests from sharing a folder or configuration file.
        /// </summary>
        private readonly string _applicationName = "ProgramTests-" + Guid.NewGuid().ToString("N");
        private readonly string _location = Path.Combine(Path.GetTempPath(), "ums-client-settings");
        /// <summary>
        /// Captured by the field initializer, before the constructor body replaces it, so Dispose
        /// can put it back.
        /// </summary>
        private readonly object _previousManager = ManagerField.GetValue(null);
        private readonly SettingsManager _settings;

        private string Folder => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _applicationName);

        public ClientSettingsManagerTests()
        {
            Directory.CreateDirectory(Folder);
            string hash;
            using (var sha = SHA256.Create())
            {
                // Hex of the SHA-256 of the upper-cased location's UTF-16 bytes, two upper-case
                // digits per byte, so 64 characters.
                hash = string.Concat(sha.ComputeHash(Encoding.Unicode.GetBytes(_location.ToUpper())).Select(b => b.ToString("X2")));
            }
            File.WriteAllText(Path.Combine(Folder, "Application Settings [" + hash + "].xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><configuration application=\"" + _applicationName + "\" location=\"" + _location + "\"><initializers /><settings /></configuration>");
            // The directory override is set before Initialize so initialization uses the temporary
            // location.
            _settings = new SettingsManager { InitializeDirectoryNameOverride = _location };
            _settings.Initialize(_applicationName);
            ManagerField.SetValue(null, _settings);
        }

        public void Dispose()
        {
            ManagerField.SetValue(null, _previousManager);
            ((IDisposable)_settings).Dispose();
            // A recursive delete also removes anything the manager wrote there during the test.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
        }

        [Fact]
        public void ClearingTheBackgroundImage_SavesItEmpty()
        {
            var manager = ClientSettingsManager.Instance;
            // A value is stored first, so clearing it has an existing entry to overwrite.
            manager.SetBackgroundImageFile(7, "C:\\Images\\Logo.png");

            manager.SetBackgroundImageFile(7, null);

            Assert.Equal(string.Empty, manager.GetBackgroundImageFile(7));
        }

        [Fact]
        public void ClearingTheLastReportExportPath_SavesItEmpty()
        {
            var manager = ClientSettingsManager.Instance;
            manager.SetLastReportExportPath(7, "C:\\Exports\\Bills.pdf");

            manager.SetLastReportExportPath(7, null);

            Assert.Equal(string.Empty, manager.GetLastReportExportPath(7));
        }
    }
}
