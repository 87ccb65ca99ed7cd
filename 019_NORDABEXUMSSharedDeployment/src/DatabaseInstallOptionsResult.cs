/*
 * Reports the result of checking database install options. Ok is 0 and each failure is a negative
 * code from -999 to -1010, covering the server connection, its version, service pack and full-text
 * support, and the target database. Each Description holds a resource key.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Deployment
{
    public enum DatabaseInstallOptionsResult
    {
        [Description("Text_DatabaseInstallOptionsResult_Ok")]
        Ok = 0,

        [Description("Text_DatabaseInstallOptionsResult_FailedUnkownDbError")]
        FailedUnkownDbError = -999,

        [Description("Text_DatabaseInstallOptionsResult_FailedDbConnection")]
        FailedDbConnection = -1000,

        /// <summary>
        /// From here down, several resource keys differ from the member names, for example
        /// ServerNotFound for FailedDbServer, so search by the key text when tracing a message.
        /// </summary>
        [Description("Text_DatabaseInstallOptionsResult_ServerNotFound")]
        FailedDbServer = -1001,

        [Description("Text_DatabaseInstallOptionsResult_UnsupportedServerVersion")]
        FailedDbServerVersion = -1002,

        [Description("Text_DatabaseInstallOptionsResult_UnsupportedServicePack")]
        FailedDbServerSP = -1003,
        
        [Description("Text_DatabaseInstallOptionsResult_FulltextNotPresent")]
        FailedDbServerFulltext = -1004,

        [Description("Text_DatabaseInstallOptionsResult_FailedZeroDatabases")]
        FailedZeroDatabases = -1005,

        [Description("Text_DatabaseInstallOptionsResult_FailedTargetDbNotFound")]
        FailedTargetDbNotFound = -1006,
        
        [Description("Text_DatabaseInstallOptionsResult_FailedInvalidDbStatus")]
        FailedInvalidDbStatus = -1007,

        [Description("Text_DatabaseInstallOptionsResult_FailedMissingDbDacVersion")]
        FailedMissingDbDacVersion = -1008,

        [Description("Text_DatabaseInstallOptionsResult_FailedMissingLcp")]
        FailedMissingLcp = -1009,

        [Description("Text_DatabaseInstallOptionsResult_FailedNewDbAlreadyExists")]
        FailedNewDbAlreadyExists = -1010
    }
}
