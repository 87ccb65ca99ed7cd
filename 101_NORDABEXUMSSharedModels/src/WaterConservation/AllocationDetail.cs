/*
 * Serializable definition of one conservation allocation: its type, description, rounding
 * direction and increment, calculation type, minimum amount, and last-altered date and user.
 * AllocationAverage and AllocationDemographic each point back to it, so the object graph holds
 * references in both directions.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class AllocationDetail : ModelBase
    {
        /// <summary>
        /// Reads and writes the inherited ModelID, so the two values never differ.
        /// </summary>
        [DataMember] public int AllocationDetailID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public ConservationAllocationType AllocationType { get; set; }
        [DataMember] public String Description { get; set; }
        [DataMember] public RoundDirection RoundDirection { get; set; }
        [DataMember] public RoundIncrement RoundIncrement { get; set; }
        [DataMember] public CalculationType CalculationType { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
        [DataMember] public decimal MinimumAmt { get; set; }
/*<remarks>reverse navigation property</remarks>*/
        [DataMember] public AllocationAverage AllocationAverage { get; set; }
/*<remarks>reverse navigation property</remarks>*/
        [DataMember] public AllocationDemographic AllocationDemographic { get; set; }
    }
}
