using System.ComponentModel;
using System.Runtime.Serialization;

namespace NORDABEX.UMS.Shared.Models.Rates
{
    /// <summary>
    /// No member is zero, so the default value matches none of these.
    /// </summary>
    [DataContract]
    public enum TierMultiplierType
    {
        [EnumMember]
        [Description("None")]
        None = 1,

        [EnumMember]
        [Description("Usage from a service")]
        UsageFromAService = 2,

        [EnumMember]
        [Description("Commodity adjustment rate usage")]
        CommodityAdjustmentRateUsage = 3,

        // The entry above under the name the rate view models use.
        UsageFromService = UsageFromAService
    }
}
