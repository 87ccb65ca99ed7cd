/*
 * Newtonsoft.Json shapes for the hub exchange: request bodies serialized on the way out and
 * response envelopes read on the way in, most wrapping their payload in a data object.
 * JsonProperty attributes fix the wire names independently of the C# names, and AccessType travels
 * as text.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;


namespace NORDABEX.UMS.SoftwareUpdate.Shared.Models
{
    /// <summary>
    /// StringEnumConverter reads and writes each member as its EnumMember text, so "Maintenance
    /// expired" maps to MaintenanceExpired; text matching no member fails deserialization.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AccessType
    {
        [EnumMember(Value = "No access")]
        None,

        [EnumMember(Value = "Disallowed")]
        GenericDisallow,

        [EnumMember(Value = "Maintenance inactive")]
        OffMaintenance,

        [EnumMember(Value = "Maintenance expired")]
        MaintenanceExpired,

        [EnumMember(Value = "No updates")]
        NoUpdatesAvailable,

        [EnumMember(Value = "Allowed")]
        Allow
    }

    public class HubAccessResponse
    {
        [JsonProperty("data")]
        public HubAccessResult Data { get; set; }

        public class HubAccessResult
        {
            [JsonProperty("username")]
            public string UserName { get; set; }

            [JsonProperty("orgname")]
            public string OrgName { get; set; }

            [JsonProperty("allowed")]
            public bool Allowed { get; set; }

            [JsonProperty("access_status")]
            public AccessType AccessType { get; set; }

            [JsonProperty("reason")]
            public string Reason { get; set; }

            [JsonProperty("versions")]
            public List<Version> Versions { get; set; } = new List<Version>();

            [JsonProperty("org_version")]
            public Version OrgVersion { get; set; }

            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }

    public class HubDownloadRequestBody
    {
        /// <summary>
        /// Body of the download-URL request; it reuses kid and umsv, the names that also serve as
        /// query arguments.
        /// </summary>
        [JsonProperty("kid")]
        public string UserToken { get; set; }

        [JsonProperty("umsv")]
        public string Version { get; set; }
    }

    public class HubErrorResponse
    {
        //  Response error message
        [JsonProperty("error")]
        internal HubErrorResult ErrorResult { get; set; }

        internal class HubErrorResult
        {
            [JsonProperty("code")]
            internal int Code { get; set; }

            [JsonProperty("message")]
            internal string Message { get; set; }
        }
    }

    public class HubIdentityRequestBody
    {
        [JsonProperty("kid")]
        public string UserToken { get; set; }
    }

    public class HubTokenResponse
    {
        [JsonProperty("data")]
        public string Data { get; set; }
    }

    public class HubUrlResponse
    {
        [JsonProperty("data")]
        public HubUrlResult Data { get; set; }

        public class HubUrlResult
        {
            [JsonProperty("url")]
            public string Url { get; set; }
        }
    }

    public class HubVersionsResponse
    {
        [JsonProperty("data")]
        public HubVersionsResult Data { get; set; }

        public class HubVersionsResult
        {
            [JsonProperty("versions")]
            public List<Version> Versions { get; set; }
        }
    }
}
