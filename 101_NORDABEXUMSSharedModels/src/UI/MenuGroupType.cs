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
        [EnumMember] Standard = 1
    }
}
