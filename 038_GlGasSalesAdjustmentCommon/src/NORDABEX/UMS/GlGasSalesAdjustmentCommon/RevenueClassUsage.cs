/*
 * Usage total for one revenue class, held in a rate code's RevenueClassUsages collection.
 */
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
    public class RevenueClassUsage : ModelBase
    {
		public int RevenueClassID { get; set; }
        public string RevenueClass { get; set; }
        public decimal TotalActualUsageForRevenueClass { get; set; }
    }
}
