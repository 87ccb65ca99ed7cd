/*
 * Records one role's permission level for one activity, along with the user and time of the last
 * change.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class RoleSecurity : ModelBase
    {
        /// <summary>
        /// RoleSecurityID is the inherited ModelID under another name; reading or writing either
        /// touches the same stored value.
        /// </summary>
        [DataMember]
        public int RoleSecurityID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int RoleID { get; set; }

        [DataMember]
        public ActivityType Activity { get; set; }

        [DataMember]
        public PermissionLevel PermissionID { get; set; }

        [DataMember]
        public User UserAltered { get; set; }

        [DataMember]
        public DateTime DateAltered { get; set; }
    }
}
