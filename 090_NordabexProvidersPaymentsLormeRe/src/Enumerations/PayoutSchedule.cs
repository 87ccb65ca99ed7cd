/*
 * Lists the three payout schedule strings, each equal to its property name.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class PayoutSchedule
    {
        public static string daily => "daily";
        public static string automatic => "automatic";
        public static string manual => "manual";
    }
}
