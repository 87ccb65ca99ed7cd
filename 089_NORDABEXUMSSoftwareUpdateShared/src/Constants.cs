/*
 * Collects the literal strings of the hub exchange: query-string argument names, keys in the hub's
 * JSON messages, and a second group of field names for user, organization and token records. Only
 * the values travel, so several constants share one value. The helper's Add*UrlParam methods and
 * the models' JsonProperty attributes repeat these strings as literals, so a changed value must be
 * changed there too.
 */
using System.Net.Http;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Settings;
using Newtonsoft.Json;

namespace NORDABEX.UMS.SoftwareUpdate.Shared
{
    /// <summary>
    /// Every member is a public const, so its value is compiled into each referencing assembly,
    /// which must be rebuilt to see a change.
    /// </summary>
    public class Constants
    {
        //  URL parameters
        public const string ARG_CODE = "code";      //  Function code
        /// <summary>
        /// The same text names the version field in the JSON body of a download request.
        /// </summary>
        public const string ARG_UMS_VERSION = "umsv";
        public const string ARG_AUTO_REDIRECT = "autord";
        public const string ARG_STATE = "state";
        /// <summary>
        /// Paired with ARG_AUTH_VAL to form the query argument auth=new.
        /// </summary>
        public const string ARG_AUTH = "auth";
        public const string ARG_AUTH_VAL = "new";
        /// <summary>
        /// Same text as JSON_H_USER_TOKEN: kid names the user token both in the query string and in
        /// JSON bodies.
        /// </summary>
        public const string ARG_KID = "kid";

        //  Json name/value pairs
        public const string JSON_H_USERID = "uid";
        public const string JSON_H_ORGID = "oid";
        public const string JSON_H_USER_TOKEN = "kid";

        public const string JSON_H_ALLOWED = "allowed";
        public const string JSON_H_ACCESS_TYPE = "access_status";
        public const string JSON_H_REASON = "reason";
        public const string JSON_H_VERSION = "version";
        public const string JSON_H_VERSIONS = "versions";
        public const string JSON_H_ORG_VERSION = "org_version";
        public const string JSON_H_LATEST_VERSION = "latest_version";
        public const string JSON_H_LATEST_VERSIONS = "latest_versions";
        public const string JSON_H_STATUS = "status";
        /// <summary>
        /// Same text as ARG_CODE, but inside the hub's error object it is an integer error code,
        /// not a function code.
        /// </summary>
        public const string JSON_H_CODE = "code";
        public const string JSON_H_DATA = "data";
        public const string JSON_H_ERROR = "error";
        public const string JSON_H_ERRORS = "errors";
        public const string JSON_H_MESSAGE = "message";
        public const string JSON_H_URL = "url";
        public const string JSON_H_ACCESS_RESULT = "access_result";
        public const string JSON_H_COUNT = "count";
        public const string JSON_H_USERNAME = "username";
        public const string JSON_H_ORGNAME = "orgname";

        //  Zendesk response fields
        public const string JSON_Z_ID = "id";
        public const string JSON_Z_USER_ID = "user_id";
        public const string JSON_Z_CLIENT_ID = "client_id";
        public const string JSON_Z_TOKENS = "tokens";
        public const string JSON_Z_EMAIL = "email";
        public const string JSON_Z_ORGANIZATION_ID = "organization_id";
        public const string JSON_Z_ROLE = "role";
        public const string JSON_Z_VERIFIED = "verified";
        public const string JSON_Z_NAME = "name";
        public const string JSON_Z_ORGANIZATION_FIELDS = "organization_fields";
        public const string JSON_Z_APPLICATION = "application";
        public const string JSON_Z_APPLICATION_VERSION = "application_version";
        public const string JSON_Z_NORDABEX_ACCOUNT_NUMBER = "nordabex_account_number";
        public const string JSON_Z_NORDABEX_ACCOUNT_MANAGER = "account_manager";
        public const string JSON_Z_MAINTENANCE_STATUS = "maintenance_status";
        public const string JSON_Z_MAINTENANCE_EXPIRATION = "maintenance_expiration_date";
        public const string JSON_Z_ACCESS_TOKEN = "access_token";
        public const string JSON_Z_USER = "user";
        public const string JSON_Z_ORGANIZATION = "organization";

        public const string JSON_Z_HUB_UPGRADES_ENABLED = "hub_upgrades_enabled";
    }
}
