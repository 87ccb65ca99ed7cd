using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    /// <summary>
    /// One calculated allocation result per closing bill period, with the demographic value that
    /// fed it.
    /// </summary>
    [Serializable]
    [DataContract]
    public class CalculatedConservation : ModelBase
    {
        /// <summary>
        /// Backed by ModelBase.ModelID.
        /// </summary>
        [DataMember] public int CalculatedConservationID { get { return this.ModelID; }  set { this.ModelID = value; } }
/*<remarks>Year and Month For closing Period</remarks>*/
        [DataMember] public DateTime BillPeriod { get; set; }
/*<remarks>Closing Bill Period</remarks>*/
        [DataMember] public decimal Calculated { get; set; }
/*<remarks>Value in effect during closing period</remarks>*/
        [DataMember] public decimal EffectiveValue { get; set; }
        [DataMember] public DemographicItem DemographicItem { get; set; }
        /// <summary>
        /// The demographic value as used at calculation time, stored so the result can be explained
        /// later even if the item changes.
        /// </summary>
        [DataMember] public decimal DemographicValue { get; set; }
/*<remarks>Later of Account Open or Process Change</remarks>*/
        [DataMember] public DateTime HistoryFrom { get; set; }
/*<remarks>Reverse Navigation </remarks>*/
        [DataMember] public ConservationAssociation ConservationAssociation { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
    }
}
