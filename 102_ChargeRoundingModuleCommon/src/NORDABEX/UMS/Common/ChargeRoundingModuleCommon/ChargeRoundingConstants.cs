/*
 * Holds the string constants that the charge rounding service and its models share.
 */
namespace NORDABEX.UMS.Common.ChargeRoundingModuleCommon
{
    public static class ChargeRoundingConstants
    {
        /// <summary>
        /// IChargeRounding's WcfServicePath attribute takes this value.
        /// </summary>
        public const string ServicePath = "chargerounding";
        /// <summary>
        /// These two values equal the names of the matching UnevenTransactions properties.
        /// </summary>
        public const string COL_ISGLOBALSEWER = "IsGlobalSewer";
        public const string COL_SPECIALADJUSTMENT = "SpecialAdjustment";
        public const string PAR_INP_ISGLOBALSEWER = "@i_IsGlobalSewer";
    }
}
