/*
 * Lists the four legal entity type strings as static properties that return their own names.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class LegalEntityType
    {
        public static string company => "company";
        public static string individual => "individual";
        public static string non_profit => "non_profit";
        public static string government_entity => "government_entity";
    }
}
