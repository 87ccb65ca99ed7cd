/*
 * Serializable data-contract model for a menu group whose MenuGroupID reads and writes the
 * inherited ModelID, so both names always hold the same key.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// DebuggerDisplay shows an instance as its ID and Name joined by a dash.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{MenuGroupID} - {Name}")]
    public class MenuGroup : ModelBase
    {
        [DataMember] public int MenuGroupID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>MenuGroup Name</remarks>*/
        [DataMember] public String Name { get; set; }
/*<remarks>Menu Group Description</remarks>*/
        [DataMember] public String Description { get; set; }
        [DataMember] public MenuGroupType MenuGroupType { get; set; }
    }
}
