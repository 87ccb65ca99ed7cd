using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// The MenuItemType type.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum MenuItemType
    {
        /// <summary>
        /// None is zero, so an unset field or one whose value is missing from the message comes
        /// back as None.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Represents a clickable Button used to trigger a executable routine.
        /// </summary>
        [EnumMember]
        Button = 1,

        /// <summary>
        /// Represents a clickable popup used to group other Button(s) given additional organizational and UI options.
        /// </summary>
        [EnumMember]
        Popup = 2,

        /// <summary>
        /// Represents a clickable checkbox.
        /// </summary>
        [EnumMember]
        CheckBox = 3,

        /// <summary>
        /// Only the member name is carried in the data contract, so renaming this breaks exchange
        /// with existing clients.
        /// </summary>
        [EnumMember]
        ReservedPopup = 4,

        /// <summary>
        /// A popup shown in the side bar instead of the menu bar.
        /// </summary>
        [EnumMember]
        Sidebar = 5,

        /// <summary>
        /// An element of a page that an event can be tied to.
        /// </summary>
        [EnumMember]
        PageElement = 6,

        /// <summary>
        /// The application menu and a plain menu, which the menu group editor places beside buttons
        /// (popups go through its popup list).
        /// </summary>
        [EnumMember]
        ApplicationMenu = 7,

        [EnumMember]
        Menu = 8,

        // The popup under the name the layout view models use.
        PopupMenu = Popup,

        // The client's menu names for the same kinds: an entry that opens a form, a checkable
        // entry, and a popup the client fills itself (reports, windows).
        Form = Button,
        ToggleButton = CheckBox,
        ReportPopup = ReservedPopup,
        // The quick launch's name for an entry that runs a command.
        MenuItem = Button,
    }
}
