/*
 * Holds the inputs for the rate code testing tool: a rate model, its prorate options, a rate
 * change method ID, in-advance and prorate-allowance flags, optional base usage and usage prorate
 * IDs, and a tier multiplier.
 */
using NORDABEX.UMS.Client.ViewModels.Rates;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Rates;

namespace NORDABEX.UMS.Client.Controllers.Rates
{
    public class RateCodeTestingToolBaseData
    {
        public Rate Model { get; set; }
        public ModelCollection<RateCodeProrateOptions> ProrateOptions { get; set; }

        public int RateChangeMethodID { get; set; }
        public bool InAdvance { get; set; }
        public bool IsProrateAllowance { get; set; }
        public int? BaseUsageCCMID { get; set; }
        public RateTierMultiplier TierMultiplier { get; set; }
        public int? UsageProrateID { get; set; }
    }
}
