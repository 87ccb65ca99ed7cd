/*
 * Serializable named factor of an AllocationDetail: a decimal value, the Operation to apply,
 * effective and expiry dates, and an alteration stamp; AllocationFactorID lives in the inherited
 * ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class AllocationFactor : ModelBase
    {
        [DataMember] public int AllocationFactorID { get { return this.ModelID; } set { this.ModelID = value; } }
        [DataMember] public AllocationDetail AllocationDetail { get; set; }
        [DataMember] public String FactorName { get; set; }
        [DataMember] public decimal FactorValue { get; set; }
        [DataMember] public Operation Operation { get; set; }
        /// <summary>
        /// Both dates are non-nullable, so an unset date is DateTime.MinValue.
        /// </summary>
        [DataMember] public DateTime EffectiveDate { get; set; }
        [DataMember] public DateTime ExpiryDate { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
    }
}
