/*
 * Result returned by the service, holding usage grouped by rate code and by account.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.GlGasSalesAdjustmentCommon
{
	public class GlGasSalesAdjustmentData
	{
		/// <summary>
		/// Neither collection is created here, so both stay null until assigned.
		/// </summary>
		public ModelCollection<RateCodeUsage> RateCodeUsages { get; set; }
		public ModelCollection<AccountUsage> AccountUsages { get; set; }
    }
}
