/*
 * Holds four independent ID arrays as report parameters: users, roles, companies and communities.
 * Each is null until assigned, and duplicates are kept as given.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class SecurityAccessReportParameters : ModelBase
    {
        [DataMember]
        public int[] UserIDNos { get; set; }

        [DataMember]
        public int[] RoleIDs { get; set; }

        [DataMember]
        public int[] CompanyIDs { get; set; }

        [DataMember]
        public int[] CommunityIDs { get; set; }
    }
}
