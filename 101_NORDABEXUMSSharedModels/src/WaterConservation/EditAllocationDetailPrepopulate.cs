/*
 * Serializable bundle of lookup lists for editing an allocation detail: rounding directions and
 * increments, calculation types, demographic items and types, and allocation factors, each held as
 * a ModelCollection.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class EditAllocationDetailPrepopulate : ModelBase
    {
        [DataMember] public ModelCollection<RoundDirection> RoundDirections { get; set; }
        [DataMember] public ModelCollection<RoundIncrement> RoundIncrements { get; set; }
        [DataMember] public ModelCollection<CalculationType> CalculationTypes { get; set; }
        [DataMember] public ModelCollection<DemographicItem> DemographicItems { get; set; }
        [DataMember] public ModelCollection<DemographicType> DemographicTypes { get; set; }
        [DataMember] public ModelCollection<AllocationFactor> AllocationFactors { get; set; }
    }
}
