/*
 * Lists the three verification status strings: verified, pending and unverified.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class VerificationStatus
    {
        public static string verified => "verified";
        public static string pending => "pending";
        public static string unverified => "unverified";
    }
}
