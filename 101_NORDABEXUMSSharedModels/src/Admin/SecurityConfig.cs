/*
 * Holds one role's sign-in and password rules: name and password lengths, character-class
 * requirements, lockout count, change interval, history count, an Active Directory option, and the
 * last user to alter them.
 */
using NORDABEX.UMS.Shared.Models.Common;
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    [Serializable]
    [DataContract]
    public class SecurityConfig : ModelBase
    {
        /// <summary>
        /// SecurityConfigID is the inherited ModelID under another name; both refer to the same
        /// stored value.
        /// </summary>
        [DataMember]
        public int SecurityConfigID
        {
            get { return ModelID; }
            set { ModelID = value; }
        }

        [DataMember]
        public int RoleID { get; set; }

        [DataMember]
        public int NameLength { get; set; }

        /// <summary>
        /// A plain int, so 0 or negative values are not rejected here.
        /// </summary>
        [DataMember]
        public int PwdLength { get; set; }

        [DataMember]
        public bool RequireMixedCase { get; set; }

        [DataMember]
        public bool RequireNumber { get; set; }

        [DataMember]
        public bool RequireSpecial { get; set; }

        /// <summary>
        /// A short holds values up to 32767.
        /// </summary>
        [DataMember]
        public short FailsToLockout { get; set; }

        [DataMember]
        public int DaysToPwdChange { get; set; }

        /// <summary>
        /// A short, like FailsToLockout.
        /// </summary>
        [DataMember]
        public short NoRepeatPwdCount { get; set; }

        [DataMember]
        public string ActiveDirectoryGroup { get; set; }

        /// <summary>
        /// A flag paired with the ActiveDirectoryGroup string. The class does not tie the two
        /// together, so the group can be set while the flag is false.
        /// </summary>
        [DataMember]
        public bool IsActiveDirectory { get; set; }

        [DataMember]
        public User UserAltered { get; set; }
    }
}
