using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// The MenuType type.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum MenuTypeType
    {
        /// <summary>
        /// Zero default, so a menu with no type set reads as None.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Represents a menu that is the MenuBar.
        /// </summary>
        [EnumMember]
        Menubar = 1,

        /// <summary>
        /// Toolbar positions follow Menubar in sequence; keep numbers fixed for stored and
        /// exchanged values.
        /// </summary>
        [EnumMember]
        ToolbarLeft = 2,

        [EnumMember]
        ToolbarTop = 3,

        [EnumMember]
        ToolbarRight = 4,

        [EnumMember]
        ToolbarBottom = 5,
        // The entries above under the names their callers use.
        ToolBarLeft = ToolbarLeft,
        ToolBarTop = ToolbarTop,
        ToolBarRight = ToolbarRight,
        ToolBarBottom = ToolbarBottom,
        // The main tool bar, which the menu group editor selects first.
        ToolBar = ToolbarTop
    }
}
