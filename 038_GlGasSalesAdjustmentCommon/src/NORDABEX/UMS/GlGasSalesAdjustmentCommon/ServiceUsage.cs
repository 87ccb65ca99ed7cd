/*
 * Billed usage cost total for one service, held in rate code and account usage collections.
 */
using NORDABEX.UMS.Shared.Models;


namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
    public class ServiceUsage : ModelBase
    {
        public int ServiceID { get; set; }
        public string ServiceAbv { get; set; }
        public decimal TotalBilledUsageCostForService { get; set; }
    }
}
