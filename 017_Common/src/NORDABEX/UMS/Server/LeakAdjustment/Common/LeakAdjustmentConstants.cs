/*
 * Holds the leak adjustment form name and the service path, which is the same text as the
 * contract's WcfServicePath.
 */
namespace NORDABEX.UMS.Server.LeakAdjustment.Common
{
    public class LeakAdjustmentConstants
    {
        public const string ServicePath = "leakadjustment";
        public const string FormName = "LeakAdjustmentForm";
    }
}
