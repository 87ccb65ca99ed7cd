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

        [EnumMember]
        StaticQuantity = 3,
        // The entries above under the names their callers use.
        Average = AverageUsage,
        ConsumptionAverage = AverageUsage,
        Demographic = Formula,
        PerCapitaConsumption = Formula
    }
}
