/*
 * Raises the send and receive timeouts to 1200 seconds when they are missing, unparsable or still
 * at the 300 and 600 values SecurityInitializer writes, and keeps any other stored value.
 */
using CYLAVEL.Server.Settings.Controllers;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace CYLAVEL.Server.Settings.Initialization.Security
{
    [SettingsInitializerExport("21B88CD5-ABB9-48C4-A2FB-E8EEBAD82917")]
    public class IncreasedTimeoutInitializer : ISettingsInitializer
    {
        #region ISettingsInitializer Members

        /// <summary>
        /// Only Application settings are migrated; any other SettingsType is ignored.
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
            int sendTimeout;
            // For example, a stored "300" becomes 1200, a stored "450" stays 450, and a missing
            // value becomes 1200.
            if (!int.TryParse(SettingsManager.GetSettingValue(SettingsType.Application, "SendTimeoutSeconds"), out sendTimeout) || sendTimeout == 300)
                sendTimeout = 1200;
            int receiveTimeout;
            if (!int.TryParse(SettingsManager.GetSettingValue(SettingsType.Application, "ReceiveTimeoutSeconds"), out receiveTimeout) || receiveTimeout == 600)
                receiveTimeout = 1200;
            // Both keys are always rewritten, even when unchanged, using current-culture
            // formatting.
            SettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", sendTimeout.ToString());
            SettingsManager.SetSettingValue(SettingsType.Application, "ReceiveTimeoutSeconds", receiveTimeout.ToString());
        }

        #endregion ISettingsInitializer Members
    }
}
