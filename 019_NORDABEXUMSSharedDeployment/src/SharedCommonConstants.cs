using System.Collections.Generic;

namespace NORDABEX.UMS.Shared.Deployment
{
    /// <summary>
    /// Definition of common constants used in the Server, Database and Updater Console installation wizards.
    /// </summary>
    public readonly struct SharedCommonConstants
    {
        #region Constants

        /// <summary>
        /// Used as the manufacturer registry key name and in the scheduled task name, so changing
        /// it moves both.
        /// </summary>
        public const string Nordabex = "NORDABEX";

        /// <summary>
        /// Name of the scheduled automatic server update task.
        /// </summary>
        public const string AutoUpdateTaskName = Nordabex + " Server Updater";

        /// <summary>
        /// Argument identifying an automatic update run.
        /// </summary>
        public const string AutoUpdateTaskArg = "AutoUpdate";

        /// <summary>
        /// Update folders are named with this format, and Utilities matches them by its
        /// 24-character length and a digit pattern. The fields are fixed-width and ordered from
        /// largest unit to smallest, so sorting names ordinally also sorts them by time.
        /// </summary>
        public const string CommonDateTimeStringFormat = "yyyy-MM-dd-HH-mm-ss-ffff";

        public const string RegistryKey_Software = "Software";
        public const string RegistryKey_Nordabex = Nordabex;

        /// <summary>
        /// Each key is exactly four characters, matching the default key length used by
        /// AutoUpdaterUtilities.ParseCommandLineArgument; a longer or shorter key would not be
        /// recognised by that parse.
        /// </summary>
        public const string UPA_ServerPath = "/sp:";
        public const string UPA_AlternateUpdatesPath = "/af:";
        public const string UPA_ServerBackupPath = "/sb:";
        public const string UPA_LcpKey = "/lk:";
        public const string UPA_ServerInstallerLogFilePath = "/sl:";
        public const string UPA_DatabaseInstallerLogFilePath = "/dl:";
        public const string UPA_AlternateConnectionString = "/ac:";
        public const string UPA_ScheduleID = "/id:";
        public const string UPA_ServerUpdateType = "/st:";
        public const string UPA_TestMode = "/tt:";
        public const string UPA_Version = "/gv:";
        public const string UPA_DatabaseRecoveryLevelId = "/rl:";

        #endregion

        #region Properties

        /// <summary>
        /// Resolves to "Software\NORDABEX" and is used as the root for every registry path built in
        /// Utilities under HKLM.
        /// </summary>
        public static readonly string ManufacturerRegistryPath = $@"{RegistryKey_Software}\{RegistryKey_Nordabex}";

        #endregion
    }

    /// <summary>
    /// Definition of common collections used in the Server, Database and Updater Console installation wizards.
    /// </summary>
    public readonly struct SharedCommonCollections
    {
        #region Properties

        /// <summary>
        /// Map: Lifecycle Product dependecncy "magic" string to corresponding registry value name for exception IPC.
        /// </summary>
        public static readonly Dictionary<string, string> ProductMagicStringToRegistryValueNameExceptionIpcMap = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "Database", "DIX" },
            { "Server", "SIX" },
            { "Client", "CIX" }
        };

        /// <summary>
        /// Map: Lifecycle Product dependecncy "magic" string to corresponding registry value name for stage IPC.
        /// </summary>
        public static readonly Dictionary<string, string> ProductMagicStringToRegistryValueNameStageIpcMap = new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase)
        {
            { "Database", "DIS" },
            { "Server", "SIS" },
            { "Client", "CIS" }
        };
        #endregion
    }
}
