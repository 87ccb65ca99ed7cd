/*
 * Return type of GetData, which pairs a collection of LeakAdjustmentModel rows with a
 * LeakAdjustmentError.
 */
using NORDABEX.UMS.Shared.Models;

namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    public class LeakAdjustmentResponse
    {
        public ModelCollection<LeakAdjustmentModel> Results { get; set; }

        public LeakAdjustmentError Error { get; set; }
    }
}
