using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models
{
    /// <summary>
    /// Level of accounting used; Advanced is 1.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum AccountingType
    {
        [EnumMember]
        Basic = 0,
        [EnumMember]
        Advanced,
        [EnumMember]
        DualPosting = 2,
        // The entries above under the names their callers use.
        AdvancedAccounting = Advanced
    }
}
