/*
 * Serializable link between one MenuGroup and one Role; MenuGroupRoleID is stored in the inherited
 * ModelID rather than in a field of its own.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models.UI
{
    [Serializable]
    [DataContract]
    public class MenuGroupRoleAssociation : ModelBase
    {
        [DataMember] public int MenuGroupRoleID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public MenuGroup MenuGroup { get; set; }
        [DataMember] public Role Role { get; set; }
    }
}
