/*
 * Writes one key three times: keyed by 7 in the first id argument, by 3 in the second, and finally
 * globally with no ids. Reading with the same arguments returns each value, so the global write
 * replaced neither scoped one.
 */
using NORDABEX.UMS.Shared.Settings;
using Xunit;

namespace Program.Tests.Sdk
{
    public partial class SettingsManagerTests
    {
        [Fact]
        public void AGlobalWriteLeavesTheUserAndMachineValuesAlone()
        {
            using (var manager = NewManager())
            {
                manager.SetSettingValue(SettingsType.Application, "DefaultPrinter", 7, null, "Back Office");
                manager.SetSettingValue(SettingsType.Application, "DefaultPrinter", null, 3, "Kiosk");
                manager.SetSettingValue(SettingsType.Application, "DefaultPrinter", "Lobby");

                Assert.Equal("Back Office", manager.GetSettingValue(SettingsType.Application, "DefaultPrinter", 7, null));
                Assert.Equal("Kiosk", manager.GetSettingValue(SettingsType.Application, "DefaultPrinter", null, 3));
                Assert.Equal("Lobby", manager.GetSettingValue(SettingsType.Application, "DefaultPrinter"));
            }
        }
    }
}
