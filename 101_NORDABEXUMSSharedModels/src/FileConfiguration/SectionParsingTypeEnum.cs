/*
 * Section parse order: depth-first or breadth-first. No member is 0, so the default value has no
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.FileConfiguration
{
    [Serializable]
    [DataContract]
    public enum SectionParsingTypeEnum
    {
        [EnumMember]
        DepthFirstParsing = 1,

        [EnumMember]
        BreadthFirstParsing = 2
    }
}
