using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// Enum used to designate the IDs of standard menu groups
    /// </summary>
    [Serializable]
    [DataContract]
    public enum StandardMenuGroupIDEnum
    {
        /// <summary>
        /// Zero is the default when no standard group applies.
        /// </summary>
        [EnumMember]
        None = 0,

        /// <summary>
        /// Member name and value identify the group; renaming breaks exchange.
        /// </summary>
        [EnumMember]
        Classic = 1
    }
}
