/*
 * Names common requirement fields and classifies raw requirement paths. GetFieldName strips the
 * leading dot-separated segment, and IsPersonField and IsCompanyField test a path's prefix.
 */
using System;
using System.Linq;
using Nordabex.Extensions;

namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class RequirementFieldName
    {
        public static string TaxID => "tax_id";
        public static string SSNLast4 => "ssn_last_4";
        public static string AddressCity => "address.city";
        public static string AddressLine1 => "address.line1";
        public static string AddressZip => "address.postal_code";
        public static string Phone => "phone";
        public static string VerificationDocument => "verification.document";
        public static string IDNumber => "id_number";

        public static string GetFieldName(string originalFieldName)
        {
            // Splits on dots, dropping empty pieces, and skips the first segment; e.g.
            // "company.address.city" leaves ["address", "city"], and null leaves null.
            var split = originalFieldName?.Split(new[] { "." }, StringSplitOptions.RemoveEmptyEntries)?.Skip(1)?.ToArray();

            // Joins what is left with "."; "company.address.city" gives "address.city", while
            // "phone" has nothing left and is returned unchanged.
            return split != null && split.Count() > 0 ? StringUtils.JoinIgnoreEmpty(".", split) : originalFieldName;
        }

        public static bool IsPersonField(string fieldName)
        {
            // Matches a "person_" prefix, which ends in an underscore rather than a dot; null
            // yields false.
            return fieldName?.StartsWith("person_") == true;
        }

        public static bool IsCompanyField(string fieldName)
        {
            // Null yields false because the nullable result is compared with true.
            return fieldName?.StartsWith("company.") == true;
        }
    }
}
