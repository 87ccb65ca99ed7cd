/*
 * Checks what a SQL Server login may do in the current database. GetQueryString fills a T-SQL
 * template with a login name, and the query returns one row of five flag columns whose aliases
 * match the boolean properties here. Two computed properties combine those flags into access
 * levels; CanConnect and ErrorMessage are not among the query's columns.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;

namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    public class DatabaseLoginAccess
    {
        #region Resource Constants
        /// <summary>
        /// Resource keys attached to each flag through ResourceIdentifier.
        /// </summary>
        private class ResourceConstants
        {
            internal const string CanConnect = "SoftwareUpdates.SqlLoginAccess.Label.CanConnect";
            internal const string SaAccess = "SoftwareUpdates.SqlLoginAccess.Label.SaAccess";
            internal const string OwnerAccess = "SoftwareUpdates.SqlLoginAccess.Label.OwnerAccess";
            internal const string Is_Sa = "SoftwareUpdates.SqlLoginAccess.Label.Is_Sa";
            internal const string Member_Sa = "SoftwareUpdates.SqlLoginAccess.Label.Member_Sa";
            internal const string Database_Owner = "SoftwareUpdates.SqlLoginAccess.Label.Database_Owner";
            internal const string Member_DbCreator = "SoftwareUpdates.SqlLoginAccess.Label.Member_DbCreator";
            internal const string Server_AlterAnyLogin = "SoftwareUpdates.SqlLoginAccess.Label.Server_AlterAnyLogin";
        }
        #endregion // Resource Constants

        /// <summary>
        /// Format template with a single placeholder, {0}, for the login name; the query reads the
        /// current database's owner name and compares it with 'sa' and with that login.
        /// </summary>
        private readonly string _query = @"
DECLARE @d NVARCHAR(256), @i NVARCHAR(256) = '{0}'
SELECT @d = suser_sname(owner_sid) FROM sys.databases WHERE [name] = db_name()
SELECT
    CASE WHEN @d = 'sa' THEN 1 ELSE 0 END AS Is_Sa,
    IS_SRVROLEMEMBER('sysadmin') AS Member_Sa,
    CASE WHEN @d = @i THEN 1 ELSE 0 END AS Database_Owner,
    IS_SRVROLEMEMBER('dbcreator') AS Member_DbCreator,
    -- Intentionally commented.  This is almost certainly not required and will go away in a later update.
    --IS_MEMBER('db_backupoperator') AS Member_DbBackupOperator,
    HAS_PERMS_BY_NAME(NULL, 'SERVER', 'ALTER ANY LOGIN') AS Server_AlterAnyLogin
";

        public string GetQueryString(string name)
        {
            // Single quotes are doubled so the name stays inside the T-SQL literal, e.g. O'Neil
            // becomes O''Neil; a null name formats as an empty string.
            return string.Format(_query, name?.Replace("'", "''"));
        }

        [ResourceIdentifier(ResourceConstants.CanConnect)]
        public bool CanConnect { get; set; }

        [ResourceIdentifier(ResourceConstants.SaAccess)]
        public bool HasAccessAs_Sa { get { return Is_Sa || Member_Sa; } }
        [ResourceIdentifier(ResourceConstants.OwnerAccess)]
        public bool HasAccessAs_Owner { get { return Member_DbCreator && Database_Owner && Server_AlterAnyLogin; } }

        [ResourceIdentifier(ResourceConstants.Is_Sa)]
        public bool Is_Sa { get; set; }

        [ResourceIdentifier(ResourceConstants.Member_Sa)]
        public bool Member_Sa { get; set; }

        [ResourceIdentifier(ResourceConstants.Database_Owner)]
        public bool Database_Owner { get; set; }

        [ResourceIdentifier(ResourceConstants.Member_DbCreator)]
        public bool Member_DbCreator { get; set; }

        [ResourceIdentifier(ResourceConstants.Server_AlterAnyLogin)]
        public bool Server_AlterAnyLogin { get; set; }

        public string ErrorMessage { get; set; }
    }
}
