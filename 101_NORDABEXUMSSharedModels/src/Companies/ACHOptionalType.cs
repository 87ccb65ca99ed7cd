using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Companies
{
    /// <summary>
    /// Zero is the default, so an unset field reads as None.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum ACHOptionalType
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Prefix = 1,
        [EnumMember]
        Suffix = 2,
        // The ACH profile editor's names: its prefixes list holds the organisation id, its
        // suffixes list the company description.
        OrgID = Prefix,
        CompanyDesc = Suffix
    }
}
