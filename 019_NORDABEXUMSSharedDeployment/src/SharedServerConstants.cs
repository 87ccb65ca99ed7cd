/*
 * Names the server product, its listener executable, its registry values and the Updates and
 * Archive folder names.
 */
namespace NORDABEX.UMS.Shared.Deployment {
    public readonly struct SharedServerConstants
    {
        public const string MagicStringIdentifier = "Server";
        public const string ProductName = "UMS Server";
        public const string ProductRegistryKeyName = "UMS Server";
        public const string ProgramExecutableName = "NORDABEX.UMS.Server.Listener.exe";
        public const string RegistryValueName_Bitness = "ServerBitness";
        public const string RegistryValueName_InstallerStageIpc = "SIS";
        public const string RegistryValueName_InstallerExceptionIpc = "SIX";
        /// <summary>
        /// This matches the UpdatesDirName default in NordabexServerUpdateProcessorInfo, but that
        /// is a separate literal, so changing one does not change the other.
        /// </summary>
        public const string ProgFilesUpdatesFolderName = "Updates";
        public const string ProgFilesArchiveFolderName = "Archive";

        /// <summary>
        /// Must match the installer file name in NordabexServerUpdateProcessorInfo.
        /// </summary>
        public const string InstallerExecutableName = "UMSServer.exe";
    }
}
