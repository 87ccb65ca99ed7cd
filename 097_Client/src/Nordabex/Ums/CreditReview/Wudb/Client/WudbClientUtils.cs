/*
 * Supplies the name under which WudbClientProvider is exported.
 */
using NORDABEX.UMS.SDK.Common.ExternalInterfaces;

namespace Nordabex.Ums.CreditReview.Wudb.Client
{
    public static class WudbClientUtils
    {
        public const string ProviderName = "WaterUtilityDatabase";
    }
}
