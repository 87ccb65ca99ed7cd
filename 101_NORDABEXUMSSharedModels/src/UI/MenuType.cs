using System;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// Kind of menu bar; the derived flags compare the ID with MenuTypeType values.
    /// </summary>
    [Serializable]
    [DataContract]
    [DebuggerDisplay("{MenuTypeID} - {Description}")]
    public class MenuType : ModelBase
    {
        /// <summary>
        /// Backed by ModelBase.ModelID, and also read as a MenuTypeType value.
        /// </summary>
        [DataMember] public int MenuTypeID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>MenuType Description</remarks>*/
        [DataMember] public String Description { get; set; }

        #region Derived properties
/// <summary>
/// Returns true if the type is MenuBar
/// </summary>
        public bool IsMenuBar { get { return MenuTypeID == (int)MenuTypeType.Menubar; } }

/// <summary>
/// Returns true if the type is one of the Toolbar types
/// </summary>
        public bool IsToolBar
        {
            // The four CommandBar sides count as toolbars; not a DataMember, so it is recomputed
            // from the ID after deserialization.
            get
            {
                return MenuTypeID == (int)MenuTypeType.ToolbarTop
                    || MenuTypeID == (int)MenuTypeType.ToolbarLeft
                    || MenuTypeID == (int)MenuTypeType.ToolbarRight
                    || MenuTypeID == (int)MenuTypeType.ToolbarBottom;
            }
        }

        #endregion
    }
}
