/*
 * Selects the settings store; SettingsManager handles only Application.
 */
namespace NORDABEX.UMS.Shared.Settings
{
    public enum SettingsType
    {
        Application
    }
}
