/*
 * Holds the service path shared by the ITapFee and ITapFeeReport contracts.
 */
namespace NORDABEX.UMS.Common.TapFeeModule
{
    public static class TapFeeConstants
    {
        public const string ServicePath = "tapfee";
    }
}
