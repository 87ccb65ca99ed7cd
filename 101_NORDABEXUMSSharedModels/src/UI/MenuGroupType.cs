using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.UI
{
    /// <summary>
    /// None is -1, so the default of zero for an unset value is Custom, not None.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum MenuGroupType
    {
        [EnumMember] None = -1,
        [EnumMember] Custom = 0,
        [EnumMember] Standard = 1,
        /// <summary>
        /// The standard layout as deployed, read with MenuGroupStandardRead rather than MenuGroupRead.
        /// </summary>
        [EnumMember] StandardDeployed = 2,

        // The client's names: a group the user makes in the customizer is a custom one (Menu); the
        // fallback when no group is saved is the standard group (Normal, Default).
        Menu = Custom,
        Normal = Standard,
        Default = Standard
    }
}
