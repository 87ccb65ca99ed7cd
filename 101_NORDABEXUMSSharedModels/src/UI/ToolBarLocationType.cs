using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// Used to set the standard "row" the pertinent toolbar should be toolbar
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ToolBarLocationType
    {
        /// <summary>
        /// Zero is the unset default for toolbar placement.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Numbering differs from MenuTypeType toolbar values, so convert by name, not number.
        /// </summary>
        [EnumMember]
        Top = 1,

        [EnumMember]
        Left = 2,

        [EnumMember]
        Right = 3,

        [EnumMember]
        Bottom = 4
    }
}
