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
        // The names the ACH profile editor gives them: the organisation ID prefix and the company description suffix.
        OrgID = Prefix,
        CompanyDesc = Suffix
    }
}
