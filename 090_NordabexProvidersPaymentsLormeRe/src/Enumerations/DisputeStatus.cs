/*
 * Exposes dispute status values as static string properties, each returning its own name, so they
 * can be compared with string status fields.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class DisputeStatus
    {
        public static string won => "won";
        public static string lost => "lost";
        public static string charge_refunded => "charge_refunded";
        public static string needs_response => "needs_response";
        public static string under_review => "under_review";
        /// <summary>
        /// The warning_ values are distinct strings, so a check against needs_response alone does
        /// not match warning_needs_response.
        /// </summary>
        public static string warning_closed => "warning_closed";
        public static string warning_needs_response => "warning_needs_response";
        public static string warning_under_review => "warning_under_review";
    }
}
