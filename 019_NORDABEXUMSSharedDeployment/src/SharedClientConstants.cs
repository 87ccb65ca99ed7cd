/*
 * Names the client product, its executable and its registry values. The IPC value names follow the
 * shared pattern of a product letter plus IS for stage or IX for exception, here CIS and CIX.
 */
namespace NORDABEX.UMS.Shared.Deployment
{
    public readonly struct SharedClientConstants
    {
        public const string MagicStringIdentifier = "Client";
        public const string ProductName = "UMS Client";
        public const string ProductRegistryKeyName = "UMS Client";

        public const string RegistryValueName_Bitness = "ClientBitness";
        public const string RegistryValueName_InstallFolder = "InstallFolder";
        public const string RegistryValueName_InstallerStageIpc = "CIS";
        public const string RegistryValueName_InstallerExceptionIpc = "CIX";

        public const string ProgramExecutableName = "NORDABEX.UMS.Client.exe";
    }
}
