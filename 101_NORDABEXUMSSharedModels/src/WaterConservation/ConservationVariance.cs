/*
 * Serializable adjustment to a ConservationAssociation: an amount with a reason, a reference, an
 * effective window and an alteration stamp; ConservationVarianceID maps onto the inherited
 * ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class ConservationVariance : ModelBase
    {
        [DataMember] public int ConservationVarianceID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>reason</remarks>*/
        [DataMember] public String Description { get; set; }
        [DataMember] public decimal Amount { get; set; }
/*<remarks>Ticket or Work Order</remarks>*/
        [DataMember] public String Reference { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
        /// <summary>
        /// Both window ends are non-nullable DateTime values, so an unset end is DateTime.MinValue
        /// rather than open.
        /// </summary>
        [DataMember] public DateTime EffectiveFrom { get; set; }
/*<remarks> To 2049</remarks>*/
        [DataMember] public DateTime EffectiveTo { get; set; }
        [DataMember] public ConservationAssociation ConservationAssociation { get; set; }

    }
}
