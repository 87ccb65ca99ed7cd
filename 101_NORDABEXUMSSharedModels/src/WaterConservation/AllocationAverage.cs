/*
 * Serializable averaging settings attached to an AllocationDetail: rolling or not, a count of
 * prior periods, an optional date range, and whether earlier customers' usage is included.
 * AllocationAverageID is stored in the inherited ModelID.
 */
using System;
using System.Runtime.Serialization;
using NORDABEX.UMS.Shared.Models.Utils;

namespace NORDABEX.UMS.Shared.Models.WaterConservation
{
    [Serializable]
    [DataContract]
    public class AllocationAverage : ModelBase
    {
        [DataMember]
        public int AllocationAverageID { get { return this.ModelID; } set { this.ModelID = value; } }
/*<remarks>Reverse navigation property</remarks>*/
        [DataMember]
        public AllocationDetail AllocationDetail { get; set; }
        [DataMember]
        public bool IsRollingAverage { get; set; }
        [DataMember]
        public bool UseDateRange { get; set; }
/*<remarks>PreviousBillingPeriods</remarks>*/
        [DataMember]
        public int PriorPeriods { get; set; }
        /// <summary>
        /// These dates are non-nullable, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime CalculationFromDate { get; set; }
        [DataMember]
        public DateTime CalculationToDate { get; set; }
        [DataMember]
        public bool IncludePreviousCustomerUsage { get; set; }
    }
}
