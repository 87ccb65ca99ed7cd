/*
 * Assigns one user to a role within a company and property, and records who last altered the
 * assignment.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class UserRole : ModelBase
    {
        /// <summary>
        /// UserRoleID is the inherited ModelID under another name; both refer to one stored value.
        /// </summary>
        [DataMember]
        public int UserRoleID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public User User { get; set; }

        /// <summary>
        /// RoleID, CompanyID and PropertyID are non-nullable ints, so unset values read as 0.
        /// </summary>
        [DataMember]
        public int RoleID { get; set; }

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public int PropertyID { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
