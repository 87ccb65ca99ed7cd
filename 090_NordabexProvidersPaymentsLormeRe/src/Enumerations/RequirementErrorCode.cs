/*
 * Lists requirement error codes as static string properties whose values equal their names, so
 * they can be compared with string codes such as RequirementErrorDto.code. Because they are
 * properties rather than const fields, they cannot be used as switch case labels or constant
 * patterns; compare them with == or string.Equals, or put them in a when clause.
 */
namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    public static class RequirementErrorCode
    {
        /// <summary>
        /// Address codes: either the city, state and postal code combination or the street line was
        /// rejected.
        /// </summary>
        public static string invalid_address_city_state_postal_code => "invalid_address_city_state_postal_code";
        public static string invalid_street_address => "invalid_street_address";
        /// <summary>
        /// Catch-all for an invalid value that no more specific code covers.
        /// </summary>
        public static string invalid_value_other => "invalid_value_other";
        /// <summary>
        /// Document codes start here, all prefixed verification_document_. Each names one reason an
        /// identity document was refused: a mismatch in address, date of birth, id number, name,
        /// nationality or photo; a missing address, id number, name, date, side or upload; or a
        /// file problem such as corruption, copy, greyscale, manipulation, size, readability or
        /// unsupported type or country.
        /// </summary>
        public static string verification_document_address_mismatch => "verification_document_address_mismatch";
        public static string verification_document_address_missing => "verification_document_address_missing";
        public static string verification_document_corrupt => "verification_document_corrupt";
        public static string verification_document_country_not_supported => "verification_document_country_not_supported";
        public static string verification_document_dob_mismatch => "verification_document_dob_mismatch";
        public static string verification_document_duplicate_type => "verification_document_duplicate_type";
        public static string verification_document_expired => "verification_document_expired";
        public static string verification_document_failed_copy => "verification_document_failed_copy";
        public static string verification_document_failed_greyscale => "verification_document_failed_greyscale";
        /// <summary>
        /// A prefix test on verification_document_ groups every document reason, including the
        /// catch-all verification_document_failed_other.
        /// </summary>
        public static string verification_document_failed_other => "verification_document_failed_other";
        public static string verification_document_failed_test_mode => "verification_document_failed_test_mode";
        public static string verification_document_fraudulent => "verification_document_fraudulent";
        public static string verification_document_id_number_mismatch => "verification_document_id_number_mismatch";
        public static string verification_document_id_number_missing => "verification_document_id_number_missing";
        public static string verification_document_incomplete => "verification_document_incomplete";
        public static string verification_document_invalid => "verification_document_invalid";
        public static string verification_document_issue_or_expiry_date_missing => "verification_document_issue_or_expiry_date_missing";
        public static string verification_document_manipulated => "verification_document_manipulated";
        public static string verification_document_missing_back => "verification_document_missing_back";
        public static string verification_document_missing_front => "verification_document_missing_front";
        public static string verification_document_name_mismatch => "verification_document_name_mismatch";
        public static string verification_document_name_missing => "verification_document_name_missing";
        public static string verification_document_nationality_mismatch => "verification_document_nationality_mismatch";
        public static string verification_document_not_readable => "verification_document_not_readable";
        public static string verification_document_not_signed => "verification_document_not_signed";
        public static string verification_document_not_uploaded => "verification_document_not_uploaded";
        public static string verification_document_photo_mismatch => "verification_document_photo_mismatch";
        public static string verification_document_too_large => "verification_document_too_large";
        public static string verification_document_type_not_supported => "verification_document_type_not_supported";
        /// <summary>
        /// Failure codes follow, prefixed verification_failed_; they cover address, document, id
        /// number, keyed data, name and tax id checks, with verification_failed_other as their
        /// catch-all.
        /// </summary>
        public static string verification_failed_address_match => "verification_failed_address_match";
        public static string verification_failed_business_iec_number => "verification_failed_business_iec_number";
        public static string verification_failed_document_match => "verification_failed_document_match";
        public static string verification_failed_id_number_match => "verification_failed_id_number_match";
        public static string verification_failed_keyed_identity => "verification_failed_keyed_identity";
        public static string verification_failed_keyed_match => "verification_failed_keyed_match";
        public static string verification_failed_name_match => "verification_failed_name_match";
        public static string verification_failed_tax_id_match => "verification_failed_tax_id_match";
        public static string verification_failed_tax_id_not_issued => "verification_failed_tax_id_not_issued";
        public static string verification_failed_other => "verification_failed_other";
        /// <summary>
        /// The last three codes report missing owners or executives, or a request for an additional
        /// document, rather than a failed match.
        /// </summary>
        public static string verification_missing_owners => "verification_missing_owners";
        public static string verification_missing_executives => "verification_missing_executives";
        public static string verification_requires_additional_memorandum_of_associations => "verification_requires_additional_memorandum_of_associations";
    }
}
