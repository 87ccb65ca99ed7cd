/*
 * Serializable lookup of a calculation type with a description; CalculationTypeID is the inherited
 * ModelID under another name.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class CalculationType : ModelBase
    {
        [DataMember] public int CalculationTypeID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>CaluclationType</remarks>*/
        [DataMember] public String Description { get; set; }
    }
}
