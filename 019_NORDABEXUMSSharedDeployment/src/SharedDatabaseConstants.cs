/*
 * Names the database product, its registry values and installer file, plus a fallback folder for
 * backup files.
 */
namespace NORDABEX.UMS.Shared.Deployment
{
    public readonly struct SharedDatabaseConstants
    {
        public const string MagicStringIdentifier = "Database";
        public const string ProductName = "UMS Database";
        public const string ProductRegistryKeyName = "UMS Database";
        public const string LcpKeyValName = "UMS";
        /// <summary>
        /// The fallback path ends in a backslash, so appending a file name by plain concatenation
        /// still gives a valid path.
        /// </summary>
        public const string BakPathFallback = @"C:\ProgramData\";

        public const string RegistryValueName_InstallerStageIpc = "DIS";
        public const string RegistryValueName_InstallerExceptionIpc = "DIX";
        public const string RegistryValueName_InstallerCompletionMessage = "DICM";

        /// <summary>
        /// Must match the installer file name in NordabexServerUpdateProcessorInfo.
        /// </summary>
        public const string InstallerExecutableName = "UMSDatabase.exe";
    }
}
