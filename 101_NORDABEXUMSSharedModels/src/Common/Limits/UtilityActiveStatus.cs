/*
 * Selects active, inactive or both records; Both is 0, so an unset field means Both.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Common.Limits
{
    [Serializable]
    [DataContract]
    public enum UtilityActiveStatus
    {
        [EnumMember]
        Both = 0,
        [EnumMember]
        Inactive = 1,
        [EnumMember]
        Active = 2
    }
}
