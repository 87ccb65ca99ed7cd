/*
 * Checks the client machine name fallback off a terminal server. Also checks that setting lookups
 * on XML turn a missing element into false or null.
 */
using System;
using System.Xml.Linq;
using NORDABEX.UMS.Client.Common;
using NORDABEX.UMS.Client.Common.Utils;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class ClientSettingsTests
    {
        [Fact]
        public void ClientMachineNameFallsBackToThisMachineOffTerminalServer()
        {
            // No Wtsapi32 here: the lookup fails and the local machine name is used.
            Assert.Equal(Environment.MachineName, UMSClientSettings.GetClientMachineName());
        }

        [Fact]
        public void SettingsAreReadFromTheXmlAndMissingOnesAreFalseOrNull()
        {
            var settings = XElement.Parse("<Settings><UseProxy>True</UseProxy><Port>8080</Port></Settings>");
            Assert.True(settings.GetBooleanFromSetting("UseProxy"));
            // AutoLogin is not in the XML, so the lookup gives false rather than throwing.
            Assert.False(settings.GetBooleanFromSetting("AutoLogin"));
            Assert.Equal("8080", settings.GetSettingValue("Port"));
            // The lookup is an extension method, so it can be called on a null element and gives
            // null.
            Assert.Null(((XElement)null).GetSettingValue("Port"));
        }
    }
}
