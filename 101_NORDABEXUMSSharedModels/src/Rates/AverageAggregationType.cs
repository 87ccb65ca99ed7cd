using System.Runtime.Serialization;
using System;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    /// <summary>
    /// The lowest-N and highest-N members rely on a count kept elsewhere. No member is zero, so an
    /// unset value matches none of these.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum AverageAggregationType
    {
        [EnumMember]
        Default = 1,

        [EnumMember]
        Minimum = 2,

        [EnumMember]
        Maximum = 3,

        [EnumMember]
        Sum = 4,

        [EnumMember]
        AverageLowestN = 5,

        [EnumMember]
        AverageHighestN = 6,

        [EnumMember]
        SumLowestN = 7,

        [EnumMember]
        SumHighestN = 8,

        [EnumMember]
        Custom = 9,
        // The multiple fixed item and consumption rate form's names: the custom routine and the
        // four types that take a number N.
        UseCustomStoredProcedure = Custom,
        LowestN = AverageLowestN,
        HighestN = AverageHighestN,
        TopNBottomNExcludeMissing = SumLowestN,
        TopNBottomNIncludeMissing = SumHighestN
    }
}
