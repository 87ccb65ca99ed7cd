/*
 * Lists business structure strings for government entities; each property returns its own name,
 * like the other string sets in this namespace.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class GovernmentBusinessStructure
    {
        public static string government_instrumentality => "government_instrumentality";
        public static string governmental_unit => "governmental_unit";
        public static string tax_exempt_government_instrumentality => "tax_exempt_government_instrumentality";
    }
}
