/*
 * Carries an array of role IDs as report parameters. The array stays null until assigned.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin.Security
{
    [Serializable]
    [DataContract]
    public class RoleAccessReportParameters : ModelBase
    {
        [DataMember]
        public int[] RoleIDs { get; set; }
    }
}
