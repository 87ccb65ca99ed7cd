using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    /// <summary>
    /// Posted allocation record per bill period, keeping both the calculated amount and the
    /// original estimate.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ConservationHistory : ModelBase
    {
        /// <summary>
        /// Backed by ModelBase.ModelID.
        /// </summary>
        [DataMember] public int ConservationHistoryID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>Account</remarks>*/
        [DataMember] public ConservationAssociation ConservationAssociation { get; set; }
/*<remarks>Billing Period for the charges</remarks>*/
        [DataMember] public DateTime BillPeriod { get; set; }
/*<remarks>Was CALCULATED</remarks>*/
        [DataMember] public decimal AllocationAmount { get; set; }
/*<remarks>Estimate of consumption</remarks>*/
        [DataMember] public decimal OriginalEstimate { get; set; }
/*<remarks>Demographic Used for calc</remarks>*/
        [DataMember] public DemographicItem DemographicItem { get; set; }
        /// <summary>
        /// Value of DemographicItem captured when the charge was calculated.
        /// </summary>
        [DataMember] public decimal DemographicValue { get; set; }
/*<remarks>Later of Account Open or Process Change</remarks>*/
        [DataMember] public DateTime HistoryFrom { get; set; }
/*<remarks>BillingHistory or Journals</remarks>*/
        [DataMember] public long TranID { get; set; }
        [DataMember] public DateTime DateAltered { get; set; }
        [DataMember] public User UserAltered { get; set; }
    }
}
