using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Common;

namespace NORDABEX.UMS.Shared.Models.Admin
{
    /// <summary>
    /// Represents the data required to populate a permissions screen.
    /// </summary>
    [Serializable]
    [DataContract]
    [System.Diagnostics.DebuggerDisplay("{PermissionID} - {Permission}")]
    public class ActivityPermission : ModelBase
    {
        /// <summary>
        /// Gets or sets the permission identifier.
        /// </summary>
        /// <value>
        /// The permission identifier.
        /// </value>
        [DataMember]
        public int PermissionID
        {
            // Unlike the other admin models, this identifier is a plain field and is not linked to
            // ModelID.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the permission.
        /// </summary>
        /// <value>
        /// The permission.
        /// </value>
        [DataMember]
        public string Permission
        {
            get;
            set;
        }
    }
}
