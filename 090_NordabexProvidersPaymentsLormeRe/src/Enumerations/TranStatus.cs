/*
 * Lists the six transaction status strings; as properties rather than constants, they cannot be
 * used as switch case labels.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class TranStatus
    {
        public static string succeeded => "succeeded";
        public static string pending => "pending";
        public static string failed => "failed";
        public static string disputed => "disputed";
        public static string refunded => "refunded";
        public static string returned => "returned";
    }
}
