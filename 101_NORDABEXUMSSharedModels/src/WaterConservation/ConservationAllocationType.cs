/*
 * Serializable allocation type owned by a Company, with a description and a record of when and by
 * which User it was last altered; AllocationTypeID maps onto the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class ConservationAllocationType : ModelBase
    {
        [DataMember] public int AllocationTypeID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public Company Company { get; set; }
/*<remarks>Description</remarks>*/
        [DataMember] public String Description { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
    }
}
