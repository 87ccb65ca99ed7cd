/*
 * Ties a User to a report permission, with IDs and alteration stamps.
 */
namespace NORDABEX.UMS.Shared.Models
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    [DataContract]
    public class ReportUserPermission : ModelBase
    {

        [DataMember()]
        public User User { get; set; }

        /// <summary>
        /// Only User carries DataMember, so these properties are left out when this contract is
        /// serialized.
        /// </summary>
        public int PermissionID { get; set; }
        public int ReportListID { get; set; }

        public User UserAltered { get; set; }

        public DateTime DateAltered { get; set; }

    }
}
