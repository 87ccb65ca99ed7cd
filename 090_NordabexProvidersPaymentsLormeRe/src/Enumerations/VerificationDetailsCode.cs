/*
 * Lists verification detail codes as strings equal to their names.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class VerificationDetailsCode
    {
        /// <summary>
        /// The scan_ codes concern an uploaded document scan: corrupt, unreadable, greyscale, not
        /// uploaded, unsupported type or country, or name mismatch, with scan_failed_other as their
        /// catch-all.
        /// </summary>
        public static string scan_corrupt => "scan_corrupt";
        public static string scan_not_readable => "scan_not_readable";
        public static string scan_failed_greyscale => "scan_failed_greyscale";
        public static string scan_not_uploaded => "scan_not_uploaded";
        public static string scan_id_type_not_supported => "scan_id_type_not_supported";
        public static string scan_id_country_not_supported => "scan_id_country_not_supported";
        public static string scan_name_mismatch => "scan_name_mismatch";
        public static string scan_failed_other => "scan_failed_other";
        /// <summary>
        /// The last two cover a failed keyed identity check and any other failure.
        /// </summary>
        public static string failed_keyed_identity => "failed_keyed_identity";
        public static string failed_other => "failed_other";
    }
}
