/*
 * Usage totals for one rate code over a read period, split by revenue class and by service, plus a
 * count of billed customers.
 */
using System;
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
    public class RateCodeUsage : ModelBase
    {
        public RateCodeUsage()
        {
			// Both child collections are created up front, so they start empty rather than null.
			RevenueClassUsages = new ModelCollection<RevenueClassUsage>();
			ServiceUsages = new ModelCollection<ServiceUsage>();
		}

		public int RateID { get; set; }
		public string RateCode { get; set; }
		public DateTime StartReadDate { get; set; }
        public DateTime EndReadDate { get; set; }

        /// <summary>
        /// Total for the whole rate, which sits beside the per-revenue-class totals in
        /// RevenueClassUsages.
        /// </summary>
        public decimal TotalActualUsageForRate { get; set; }
        public ModelCollection<RevenueClassUsage> RevenueClassUsages { get; set; }	

        /// <summary>
        /// Count of billed customers under this rate.
        /// </summary>
        public int TotalBilledCustomersForRate { get; set; }
        public ModelCollection<ServiceUsage> ServiceUsages { get; set; }
    }
}
