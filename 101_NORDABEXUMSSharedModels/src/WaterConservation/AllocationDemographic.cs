/*
 * Serializable link from an AllocationDetail to one DemographicItem, with an active flag;
 * AllocationDemographicID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class AllocationDemographic : ModelBase
    {
        [DataMember] public int AllocationDemographicID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>reverse navigation property</remarks>*/
        [DataMember] public AllocationDetail AllocationDetail { get; set; }
        [DataMember] public DemographicItem DemographicItem { get; set; }
/*<remarks> value entered by the company is active</remarks>*/
        [DataMember] public bool IsActive { get; set; }
    }
}
