using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    /// <summary>
    /// None, the zero default, means no calculation method chosen.
    /// </summary>
    [Serializable]
    [DataContract]
    public enum CalculationTypeEnum
    {
        [EnumMember]
        None = 0,

        /// <summary>
        /// Member names cross the wire; keep them stable.
        /// </summary>
        [EnumMember]
        AverageUsage = 1,

        [EnumMember]
        Formula = 2,

        // An allocation worked out from the account's demographics (its AllocationDemographic).
        [EnumMember]
        Demographic = 3,
        // The entries above under the names their callers use.
        Average = AverageUsage,
        // The allocation type form's names: an average of past consumption, a consumption per
        // person (the demographics), and a quantity set by formula.
        ConsumptionAverage = AverageUsage,
        PerCapitaConsumption = Demographic,
        StaticQuantity = Formula
    }
}
