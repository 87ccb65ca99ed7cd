/*
 * Lists the two non-profit business structure strings, incorporated and unincorporated.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class NonProfitBusinessStructure
    {
        public static string incorporated_non_profit => "incorporated_non_profit";
        public static string unincorporated_non_profit => "unincorporated_non_profit";
    }
}
