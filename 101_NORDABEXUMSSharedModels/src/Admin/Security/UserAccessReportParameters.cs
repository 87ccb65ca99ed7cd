/*
 * Holds three ID arrays as report parameters: users, companies and communities. It has no role
 * array, unlike SecurityAccessReportParameters.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class UserAccessReportParameters : ModelBase
    {
        [DataMember]
        public int[] UserIDNos { get; set; }

        [DataMember]
        public int[] CompanyIDs { get; set; }

        [DataMember]
        public int[] CommunityIDs { get; set; }
    }
}
