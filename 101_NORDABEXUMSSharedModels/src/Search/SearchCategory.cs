/*
 * Names the kinds of record a search can target, serialized by data contract with None as zero.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Search
{
    [Serializable]
    [DataContract]
    public enum SearchCategory
    {
        [EnumMember] None = 0,
        [EnumMember] CustomerLocation = 1,
        [EnumMember] Device = 2
    }
}
