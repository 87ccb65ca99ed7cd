/*
 * Writes a fixed set of application defaults for logging and the WCF host, overwriting any value
 * already stored under those keys each time MigrateApplicationSettings runs.
 */
using CYLAVEL.Server.Settings.Controllers;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace CYLAVEL.Server.Settings.Initialization.Security
{
    [SettingsInitializerExport("14F9F9CD-7120-47c4-9C41-148B1609F7D7")]
    public class SecurityInitializer : ISettingsInitializer
    {
        #region ISettingsInitializer Members

        /// <summary>
        /// Acts only for Application settings; other types pass through untouched.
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
            // These six keys have no typed property in WcfSettingsManager and are read by name
            // through CYLAVELServerSettingsManager.
            SettingsManager.SetSettingValue(SettingsType.Application, "FileName", "CYLAVEL Server Log.log");
            SettingsManager.SetSettingValue(SettingsType.Application, "ArchiveFolder", "Archive");
            SettingsManager.SetSettingValue(SettingsType.Application, "FileSize", "6000");
            SettingsManager.SetSettingValue(SettingsType.Application, "Mode", "On");
            SettingsManager.SetSettingValue(SettingsType.Application, "ArchiveMode", "Size");
            SettingsManager.SetSettingValue(SettingsType.Application, "connectionString", "");

            SettingsManager.SetSettingValue(SettingsType.Application, "BaseAddress", "http://localhost:9000/");
            SettingsManager.SetSettingValue(SettingsType.Application, "ServiceBindingType", "3");
            // Enums are stored as integers that WcfSettingsManager's casts read back: 0 is
            // WSMessageEncoding.Text, 2 StoreLocation.LocalMachine, 5 StoreName.My and 0
            // X509FindType.FindByThumbprint, the same values those getters fall back to.
            SettingsManager.SetSettingValue(SettingsType.Application, "MessageEncoding", "0");
            SettingsManager.SetSettingValue(SettingsType.Application, "CertificateStoreLocation", "2");
            SettingsManager.SetSettingValue(SettingsType.Application, "CertificateStoreName", "5");
            SettingsManager.SetSettingValue(SettingsType.Application, "CertificateX509FindType", "0");
            SettingsManager.SetSettingValue(SettingsType.Application, "CertificateFindValue", "");
            // 300 here and 600 below are exactly the values IncreasedTimeoutInitializer treats as
            // old and replaces with 1200.
            SettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", "300");
            SettingsManager.SetSettingValue(SettingsType.Application, "OpenTimeoutSeconds", "60");
            SettingsManager.SetSettingValue(SettingsType.Application, "CloseTimeoutSeconds", "60");
            SettingsManager.SetSettingValue(SettingsType.Application, "ReceiveTimeoutSeconds", "600");
        }

        #endregion ISettingsInitializer Members
    }
}
