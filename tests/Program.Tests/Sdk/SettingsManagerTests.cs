using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.Shared.Settings;
using Xunit;

namespace Program.Tests.Sdk
{
    public partial class SettingsManagerTests : IDisposable
    {
        private readonly string _applicationName = "ProgramTests-" + Guid.NewGuid().ToString("N");
        private readonly string _location = Path.Combine(Path.GetTempPath(), "ums-settings-location");

        private string Directory_ => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _applicationName);

        public SettingsManagerTests()
        {
            // The settings folder and file of an installed program. Mono cannot set the file ACLs
            // that a first run adds when it creates them, so they are laid here as a first run
            // leaves them: the file is named after the SHA-256 of the upper-cased program folder.
            Directory.CreateDirectory(Directory_);
            string hash;
            using (var sha = SHA256.Create())
            {
                hash = string.Concat(sha.ComputeHash(Encoding.Unicode.GetBytes(_location.ToUpper())).Select(b => b.ToString("X2")));
            }
            File.WriteAllText(Path.Combine(Directory_, "Application Settings [" + hash + "].xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><configuration application=\"" + _applicationName + "\" location=\"" + _location + "\"><initializers /><settings /></configuration>");
        }

        private SettingsManager NewManager()
        {
            var manager = new SettingsManager { InitializeDirectoryNameOverride = _location };
            manager.Initialize(_applicationName);
            return manager;
        }

        public void Dispose()
        {
            if (Directory.Exists(Directory_)) Directory.Delete(Directory_, true);
        }

        [Fact]
        public void ValuesWrittenAreReadBackByANewManager()
        {
            using (var writer = NewManager())
            {
                writer.SetSettingValue(SettingsType.Application, "DefaultPrinter", "Front Desk");
                writer.SetSettingValue(SettingsType.Application, "DefaultPrinter", 7, null, "Back Office");
                writer.SetSettingValue(SettingsType.Application, "DefaultPrinter", "Lobby");
            }

            using (var reader = NewManager())
            {
                // A global read skips the user's row, a user read finds it, and a second global
                // write replaced the first one instead of adding another.
                Assert.Equal("Lobby", reader.GetSettingValue(SettingsType.Application, "defaultprinter"));
                Assert.Equal("Back Office", reader.GetSettingValue(SettingsType.Application, "DefaultPrinter", 7, null));
                Assert.Null(reader.GetSettingValue(SettingsType.Application, "DefaultPrinter", 8, null));
                Assert.Null(reader.GetSettingValue(SettingsType.Application, "Missing"));
            }
        }

        [Fact]
        public void ConnectionStringFromTheEnvironmentIsHandedOutEncrypted()
        {
            const string connectionString = "Server=localhost;Database=UMS;Integrated Security=true";
            Environment.SetEnvironmentVariable("UMSSERVER_CONNECTIONSTRING", connectionString);
            Environment.SetEnvironmentVariable("UMSSERVER_SKIN", "Blue");
            try
            {
                using (var manager = NewManager())
                {
                    manager.SetSettingValue(SettingsType.Application, "Skin", "Green");

                    string value = manager.GetSettingValue(SettingsType.Application, "ConnectionString");
                    Assert.NotEqual(connectionString, value);
                    Assert.Equal(connectionString, Encryption.Decrypt(value));

                    // The environment wins over the file for global reads only.
                    Assert.Equal("Blue", manager.GetSettingValue(SettingsType.Application, "Skin"));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("UMSSERVER_CONNECTIONSTRING", null);
                Environment.SetEnvironmentVariable("UMSSERVER_SKIN", null);
            }
        }
    }
}
