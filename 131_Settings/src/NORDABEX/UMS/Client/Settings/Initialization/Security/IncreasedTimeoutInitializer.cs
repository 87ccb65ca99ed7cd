/*
 * Raises the client's send timeout during settings migration, acting only on Application settings.
 * If SendTimeoutSeconds is missing, not an integer, or exactly 300, it becomes 1200, and any other
 * integer is kept.
 */
using System.Diagnostics.CodeAnalysis;
using NORDABEX.UMS.Shared.Settings;
using NORDABEX.UMS.Shared.Settings.Interfaces;

namespace NORDABEX.UMS.Client.Settings.Initialization.Security
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	[SettingsInitializerExport("233439AD-D680-49BF-9E62-D61D95219608")]
	public class IncreasedTimeoutInitializer : ISettingsInitializer
	{
		public void MigrateSettings(SettingsManager SettingsManager, SettingsType SettingsType)
		{
			if (SettingsType == SettingsType.Application)
				MigrateApplicationSettings(SettingsManager);
		}

		public void MigrateApplicationSettings(SettingsManager SettingsManager)
		{
			int timeout;
			// TryParse returns false for a null or non-numeric value, so both cases fall into the
			// 1200 branch.
			var found = int.TryParse(SettingsManager.GetSettingValue(SettingsType.Application, "SendTimeoutSeconds"), out timeout);
			if (!found || timeout == 300)
			{
				timeout = 1200;
			}

			// The value is written back on every run, even when it is unchanged.
			SettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", timeout.ToString());
		}
	}
}
