/*
 * Serializable data contract naming a customer, a location, a FromDate to ToDate range, a total
 * adjustment and the altering user. Its members match the first six of LeakAdjustmentParameters,
 * which adds company and rate code. The shown contract operations take LeakAdjustmentParameters
 * instead.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    [Serializable]
    [DataContract]
    public class LeakAdjustmentMakeAdjustmentParameters
    {
        [DataMember]
        public int CustomerID { get; set; }

        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public DateTime FromDate { get; set; }

        [DataMember]
        public DateTime ToDate { get; set; }

        [DataMember]
        public decimal TotalAdjustment { get; set; }

        [DataMember]
        public int UserAltered { get; set; }
    }
}
