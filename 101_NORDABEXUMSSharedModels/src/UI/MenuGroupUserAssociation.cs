/*
 * Serializable link between one MenuGroup and one User; MenuGroupUserID is stored in the inherited
 * ModelID rather than in a field of its own.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Admin;

namespace NORDABEX.UMS.Shared.Models.UI
{
    [Serializable]
    [DataContract]
    public class MenuGroupUserAssociation : ModelBase
    {
        [DataMember] public int MenuGroupUserID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public MenuGroup MenuGroup { get; set; }
        [DataMember] public User User { get; set; }
    }
}
