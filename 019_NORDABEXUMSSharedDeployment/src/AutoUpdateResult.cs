/*
 * Lists the ways an automatic update can fail, each as a negative code whose Description holds a
 * resource key rather than display text. AutoUpdaterException turns a member into its ErrorCode
 * with Convert.ToInt32 and into its UpdaterMessage by looking up that key, so changing a number
 * changes the code callers see.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Deployment
{
    public enum AutoUpdateResult
    {

        /// <summary>
        /// FailedInit is -99, one above the block that runs from -100 down to -113, so a test such
        /// as value &lt;= -100 leaves it out.
        /// </summary>
        [Description("Text_AutoUpdateResult_FailedInit")]        
        FailedInit = -99,
                
        [Description("Text_AutoUpdateResult_NoUpdatesAvailable")]
        NoUpdatesAvailable = -100,
        
        [Description("Text_AutoUpdateResult_NoDatabaseInstaller")]
        NoDatabaseInstaller = -101,
        
        [Description("Text_AutoUpdateResult_NoServerInstaller")]
        NoServerInstaller = -102,
        
        [Description("Text_AutoUpdateResult_MissingDatabaseInfo")]
        MissingDatabaseInfo = -103,
        
        [Description("Text_AutoUpdateResult_FailedServerBackup")]
        FailedServerBackup = -104,
        
        [Description("Text_AutoUpdateResult_MismatchedInstallers")]
        MismatchedInstallers = -105,
        
        [Description("Text_AutoUpdateResult_InvalidInstallerVersion")]
        InvalidInstallerVersion = -106,
        
        [Description("Text_AutoUpdateResult_FailedDatabaseInfoFetch")]
        FailedDatabaseInfoFetch = -107,
        
        [Description("Text_AutoUpdateResult_MissingProfile")]
        MissingProfile = -108,
        
        [Description("Text_AutoUpdateResult_FailedUpdateConfig")]
        FailedUpdateConfig = -109,

        [Description("Text_AutoUpdateResult_FailedHubRequest")]
        FailedHubRequest = -110,

        [Description("Text_AutoUpdateResult_FailedDownload")]
        FailedDownload = -111,

        [Description("Text_AutoUpdateResult_FailedServerInstaller")]
        FailedServerInstaller = -112,

        [Description("Text_AutoUpdateResult_FailedServerRestore")]
        FailedServerRestore = -113
    }
}
