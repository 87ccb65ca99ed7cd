/*
 * Contract for a migration step that SettingsManager runs once per settings document.
 */
namespace NORDABEX.UMS.Shared.Settings.Interfaces
{
    public interface ISettingsInitializer
    {
        void MigrateSettings(SettingsManager SettingsManager, SettingsType SettingsType);
    }
}
