using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents the model containing the Role
    /// </summary>
    [Serializable]
    [DataContract]
    public class Role : ModelBase
    {

        /// <summary>
        /// Gets or sets the role ID.
        /// </summary>
        /// <value>
        /// The role ID.
        /// </value>
        [DataMember]
        public Int32 RoleID
        {
            // The role identifier is the shared ModelID from ModelBase.
            get { return base.ModelID; }
            set
            {
                base.ModelID = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the role.
        /// </summary>
        /// <value>
        /// The name of the role.
        /// </value>
        [DataMember]
        public String RoleName { get; set; }

        /// <summary>
        /// Gets or sets the description of the role.
        /// </summary>
        /// <value>
        /// The description of the role.
        /// </value>
        [DataMember]
        public String Description { get; set; }

        /// <summary>
        /// Gets or sets the security config.
        /// </summary>
        /// <value>
        /// The security config.
        /// </value>
        [DataMember]
        public SecurityConfig SecurityConfig { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is active; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public Boolean IsActive { get; set; }
        
        /// <summary>
        /// Gets or sets the user altered. This is the user
        /// who last altered this record. 
        /// </summary>
        /// <value>
        /// The user altered.
        /// </value>
        [DataMember]
        public User UserAltered { get; set; }

        /// <summary>
        /// Gets or sets when this record was created.
        /// </summary>
        /// <value>
        /// When this record was created.
        /// </value>
        [DataMember]
        public DateTime DateCreated { get; set; }


    }
}
