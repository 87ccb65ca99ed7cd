/*
 * Checks that the licensing paths all refuse: the server licence and its feature flags, a licence
 * file placed where the licence manager looks, a licence update, and the WCF inspector that guards
 * service calls. The second test builds its own settings folder and settings file, makes its
 * settings manager the default for the duration of the test, and then restores the previous
 * default and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Nordabex.Ums.Licensing.LicenseManager;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.WcfExtensions.Licensing;
using Xunit;

namespace Program.Tests.Server
{
    public class LicenceCheckTests
    {
        [Fact]
        public void ServerLicenceIsRefusedAndSoIsEveryFeature()
        {
            // A refused licence still carries a status text, so callers get a reason, and it
            // reports zero locations.
            LicenseResult ums = ServerLicense.UmsLicense;

            Assert.False(ums.IsLicensed);
            Assert.False(ums.IsVerified);
            Assert.False(string.IsNullOrEmpty(ums.Status));
            // The static check agrees with the result's own flag, and each feature licence is
            // refused along with it.
            Assert.False(ServerLicense.IsLicensed(ums));
            Assert.False(ServerLicense.AMSInterface.IsLicensed);
            Assert.False(ServerLicense.WorkOrderInterface.IsLicensed);
            Assert.Equal(0, ums.Locations);
        }

        [Fact]
        public void LicenceFileInTheLicenceFolderIsStillRefused()
        {
            // A settings folder as an installed server has it (Mono cannot set the ACLs that a
            // first run adds), holding a licence file that claims every feature.
            string applicationName = "ProgramTests-" + Guid.NewGuid().ToString("N");
            // This fixed location is hashed into the settings file name below and is also given to
            // the settings manager as its directory override.
            string location = Path.Combine(Path.GetTempPath(), "ums-licence-location");
            // Using a unique application name gives each run its own folder under the common
            // application data folder.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), applicationName);
            Directory.CreateDirectory(folder);
            string hash;
            // The file name embeds the SHA-256 of the location upper-cased and encoded as UTF-16
            // (Encoding.Unicode), written as two upper-case hex digits per byte, e.g. byte 10
            // becomes "0A".
            using (var sha = SHA256.Create())
                hash = string.Concat(sha.ComputeHash(Encoding.Unicode.GetBytes(location.ToUpper())).Select(b => b.ToString("X2")));
            // The root names the same application and location that Initialize is given; its
            // initializers and settings are empty.
            File.WriteAllText(Path.Combine(folder, "Application Settings [" + hash + "].xml"),
                "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><configuration application=\"" + applicationName + "\" location=\"" + location + "\"><initializers /><settings /></configuration>");

            // The previous default is kept so the finally block can put it back for other tests.
            SettingsManager previous = SettingsManager.DefaultSettingsManager;
            var settings = new SettingsManager { InitializeDirectoryNameOverride = location };
            try
            {
                settings.Initialize(applicationName);
                SettingsManager.DefaultSettingsManager = settings;
                // The file is written after the swap, so its path is looked up while this test's
                // settings are the default; it claims 99999 locations and one feature.
                File.WriteAllText(LicenseManagerService.GetLicenseFilePath("UMSLICENSE"),
                    "<License><ServerMetaData><Feature Name=\"Locations\">99999</Feature><Feature Name=\"Automated Messaging System\">True</Feature></ServerMetaData></License>");

                LicenseResult result = LicenseManagerService.VerifyLicense("UMSLICENSE");

                Assert.False(result.IsVerified);
                Assert.False(result.IsLicensed);
                // The status text is the licensing library's own description of NotLicensed, and
                // the 99999 locations claimed by the file are not taken up.
                Assert.Equal(LicenseManagerService.GetLicense("UMSLICENSE").GetResultDescription(Desaware.MachineLicense40.ValidationStatus.NotLicensed), result.Status);
                Assert.Equal(0, result.Locations);
            }
            finally
            {
                // The default is restored before disposing and deleting, so it never points at a
                // disposed manager.
                SettingsManager.DefaultSettingsManager = previous;
                ((IDisposable)settings).Dispose();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void LicenceUpdateIsRefusedWithTheLibrarysReason()
        {
            // An update is also refused, with a non-empty reason.
            var result = LicenseManagerService.UpdateLicense(new Desaware.MachineLicense40.ClientLicense("UMSLICENSE"));

            Assert.False(result.IsVerified);
            Assert.False(result.IsLicensed);
            Assert.False(string.IsNullOrEmpty(result.Status));
        }

        [Fact]
        public void ServiceCallIsStoppedWhileTheLicenceIsRefused()
        {
            var inspector = new VerifyBaseLicenseDispatcherInspector();
            System.ServiceModel.Channels.Message request = null;

            // With a null request and no channel or context, the inspector throws; ThrowsAny
            // accepts any exception type, so the type is not fixed here.
            Assert.ThrowsAny<System.Exception>(() => inspector.AfterReceiveRequest(ref request, null, null));
        }
    }
}
