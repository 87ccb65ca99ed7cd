/*
 * Sets fixed WCF throttling and socket limits that WcfSettingsManager's integer properties read
 * back, replacing any earlier values under those keys.
 */
using CYLAVEL.Server.Settings.Controllers;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace CYLAVEL.Server.Settings.Initialization.Security
{
    [SettingsInitializerExport("1E3B3CD5-8D58-487C-B8BC-9EEE97E63363")]
    public class ThrottlingInitializer : ISettingsInitializer
    {
        #region ISettingsInitializer Members

        /// <summary>
        /// Only the Application settings type triggers the write; other types are ignored.
        /// </summary>
        public void MigrateSettings(SettingsManager SettingsManager, SettingsType SettingsType)
        {
            switch (SettingsType)
            {
                case SettingsType.Application:
                    MigrateApplicationSettings(SettingsManager);
                    break;
            }
        }

        public void MigrateApplicationSettings(SettingsManager SettingsManager)
        {
            // Values are plain digit strings that the integer getters parse; if these keys were
            // never written, those getters would return 0.
            SettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentCalls", "16");
            SettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentSessions", "10");
            SettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentInstances", "26");
            SettingsManager.SetSettingValue(SettingsType.Application, "SocketListenBacklog", "10");
            SettingsManager.SetSettingValue(SettingsType.Application, "SocketMaxConnections", "10");
        }

        #endregion ISettingsInitializer Members
    }
}
