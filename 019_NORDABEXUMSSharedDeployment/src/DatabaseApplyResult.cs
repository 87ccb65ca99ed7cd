/*
 * Reports the outcome of applying a database update. Ok is 0 and two positive codes report restore
 * and multi-user outcomes. Failures are negative and grouped in hundreds by step: the -2000s for
 * connection, the -2100s for backup and verify, -2200 for publish and the -2300s for restore. Each
 * Description holds a resource key.
 */
using System.ComponentModel;

namespace NORDABEX.UMS.Shared.Deployment
{
    public enum DatabaseApplyResult
    {
        /// <summary>
        /// SuccessfulRestore (2300) and BadBackupForRestore (-2300) share a magnitude, as do
        /// FailedMultiUser (2305) and MissingBakLocationForRestore (-2305), so only the sign tells
        /// them apart.
        /// </summary>
        [Description("Text_DatabaseApplyResult_SuccessfulRestore")]
        SuccessfulRestore = 2300,

        [Description("Text_DatabaseApplyResult_FailedMultiUser")]
        FailedMultiUser = 2305,

        [Description("Text_DatabaseApplyResult_Ok")]
        Ok = 0,

        [Description("Text_DatabaseApplyResult_UnknownError")]
        UnknownError = -2000,

        [Description("Text_DatabaseApplyResult_ConnectionStringFailSqlServer")]
        ConnectionStringFailSqlServer = -2005,

        [Description("Text_DatabaseApplyResult_ConnectionStringFailTargetDb")]
        ConnectionStringFailTargetDb = -2010,

        [Description("Text_DatabaseApplyResult_ConnectionStringFallbackFail")]
        ConnectionStringFallbackFail = -2015,

        [Description("Text_DatabaseApplyResult_PreBackupFailure")]
        PreBackupFailure = -2100,

        [Description("Text_DatabaseApplyResult_BackupFailed")]
        BackupFailed = -2105,

        [Description("Text_DatabaseApplyResult_MissingBakLocationForVerify")]
        MissingBakLocationForVerify = -2110,

        [Description("Text_DatabaseApplyResult_VerifyFailed")]
        VerifyFailed = -2115,

        /// <summary>
        /// The resource key reads FailedPublishDatabase while the member is PublishFailed, so a
        /// search by member name will not find the key.
        /// </summary>
        [Description("Text_DatabaseApplyResult_FailedPublishDatabase")]
        PublishFailed = -2200,

        [Description("Text_DatabaseApplyResult_BadBackupForRestore")]
        BadBackupForRestore = -2300,

        [Description("Text_DatabaseApplyResult_MissingBakLocationForRestore")]
        MissingBakLocationForRestore = -2305,

        [Description("Text_DatabaseApplyResult_MissingSqlServerForRestore")]
        MissingSqlServerForRestore = -2310,

        [Description("Text_DatabaseApplyResult_MissingTargetDbForRestore")]
        MissingTargetDbForRestore = -2315,

        [Description("Text_DatabaseApplyResult_RestoreFailed")]
        RestoreFailed = -2320
    }
}
