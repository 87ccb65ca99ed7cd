using System;
using System.IO;
using System.Configuration;
using System.ServiceModel.Configuration;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Server.Services.Common;
using Xunit;
using ClientExceptionName = NORDABEX.UMS.FWK.UI.ControlEnumerations.ClientExceptionName;

namespace Program.Tests.UmsClient
{
    public class StartPathTests
    {
        // The splash's first step formats its footer from the label table, and a licensed server
        // near its location limit formats a warning from the message table; a missing text throws
        // there and ends the start with an initialize error. The licence refusals read theirs, two
        // by the enum's name.
        [Fact]
        public void SplashFooterAndLicenceTextsAreHeld()
        {
            var footer = string.Format(ResourceHolder.GetString("lblFooter"), "4.2.0.1", 2026);
            Assert.Contains("4.2.0.1", footer);
            Assert.Contains("2026", footer);

            var critical = string.Format(ResourceHolder.GetMessage(ClientExceptionName.UMSServerLocationCountIsCritical), "500", 490, 10);
            Assert.Contains("490", critical);

            Assert.False(string.IsNullOrEmpty(ResourceHolder.GetMessage(ClientExceptionName.UMSServerIsNotLicensed)));
            Assert.False(string.IsNullOrEmpty(NORDABEX.UMS.Client.Utils.Globalization.GetMessage(ClientExceptionName.UserLimitExceeded.ToString())));
        }

        // The start's first step builds the WCF binding its settings choose by name from the
        // config shipped beside the exe; a name missing there throws before the splash opens.
        [Fact]
        public void BindingsTheSettingsChooseAreInTheShippedConfig()
        {
            var map = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NORDABEX.UMS.Client.Presentation.exe.config") };
            var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            var bindings = ServiceModelSectionGroup.GetSectionGroup(config).Bindings;
            foreach (var type in new[] { ServiceBindingType.Http, ServiceBindingType.Https, ServiceBindingType.Tcp, ServiceBindingType.BasicHttp, ServiceBindingType.BasicHttps })
            {
                var collection = bindings[UmsWcfConstants.GetBindingName(type)];
                Assert.True(collection.ContainsKey(UmsWcfConstants.GetBindingConfigurationName(type)), type.ToString());
            }
        }
    }
}
