using Nordabex.Ums.Licensing.LicenseManager;
using NORDABEX.UMS.WcfExtensions.Licensing;
using Xunit;

namespace Program.Tests.Server
{
    public class LicenceCheckTests
    {
        [Fact]
        public void ServerLicenceIsRefusedAndSoIsEveryFeature()
        {
            LicenseResult ums = ServerLicense.UmsLicense;

            Assert.False(ums.IsLicensed);
            Assert.False(ums.IsVerified);
            Assert.False(string.IsNullOrEmpty(ums.Status));
            Assert.False(ServerLicense.IsLicensed(ums));
            Assert.False(ServerLicense.AMSInterface.IsLicensed);
            Assert.False(ServerLicense.WorkOrderInterface.IsLicensed);
            Assert.Equal(0, ums.Locations);
        }

        [Fact]
        public void RefreshingTheLicenceStillRefuses()
        {
            ServerLicense.RefreshServerLicense();

            Assert.False(ServerLicense.UmsLicense.IsLicensed);
            Assert.False(LicenseManagerService.VerifyLicense("UMSLICENSE").IsVerified);
        }

        [Fact]
        public void LicenceUpdateIsRefusedWithTheLibrarysReason()
        {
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

            Assert.ThrowsAny<System.Exception>(() => inspector.AfterReceiveRequest(ref request, null, null));
        }
    }
}
