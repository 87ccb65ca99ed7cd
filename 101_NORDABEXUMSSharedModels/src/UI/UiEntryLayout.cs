using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// Placement and display settings for one menu entry inside a menu group.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{DisplayName}")]
    public class UIEntryLayout : ModelBase
    {
        /// <summary>
        /// Backed by ModelBase.ModelID.
        /// </summary>
        [DataMember] public int ItemLayoutID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public MenuItemEntry MenuItemEntry { get; set; }
        [DataMember] public MenuGroup MenuGroup { get; set; }
/*<remarks>Sort order for ui rendering</remarks>*/
        [DataMember] public int SortOrder { get; set; }
        [DataMember] public ShowImageType ShowImage { get; set; }
/*<remarks>If true, show the text string with the image on menus</remarks>*/
        [DataMember] public Boolean ShowText { get; set; }
        /// <summary>
        /// Plain ID rather than a reference; entries with a parent are nested under the layout that
        /// has that ID.
        /// </summary>
        [DataMember] public int ParentID { get; set; }
        [DataMember] public Boolean OpenAtLogin { get; set; }
/*<remarks>reference to MenuBarType</remarks>*/
        [DataMember] public MenuType MenuType { get; set; }
        /// <summary>
        /// When true, a separator is drawn before this entry.
        /// </summary>
        [DataMember] public Boolean InsertSeparator { get; set; }
        [DataMember] public String DisplayName { get; set; }
/*<remarks>image key lookup, resource or file name</remarks>*/
        [DataMember] public String ImageResourceName { get; set; }
        [DataMember] public String ImageResourceType { get; set; }
        [DataMember] public String ShortcutKeys { get; set; }
    }
}
