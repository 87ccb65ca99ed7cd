/*
 * Serializable link that ties an AllocationDetail to a Customer and a ServiceLocation;
 * ConservationAssociationID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class ConservationAssociation : ModelBase
    {
        [DataMember] public int ConservationAssociationID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public AllocationDetail AllocationDetail { get; set; }
        [DataMember] public Customer Customer { get; set; }
        [DataMember] public ServiceLocation ServiceLocation { get; set; }
    }
}
