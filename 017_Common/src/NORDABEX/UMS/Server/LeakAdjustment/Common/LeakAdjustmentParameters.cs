/*
 * Serializable request contract that both ILeakAdjustment operations take: customer and location
 * IDs, a FromDate to ToDate range, a total adjustment, the altering user ID, a company ID and a
 * rate code. Every member is marked DataMember, so every member is carried across the WCF call.
 */
using System;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    [Serializable]
    [DataContract]
    public class LeakAdjustmentParameters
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

        [DataMember]
        public int CompanyID { get; set; }

        [DataMember]
        public string RateCode { get; set; }
    }
}
