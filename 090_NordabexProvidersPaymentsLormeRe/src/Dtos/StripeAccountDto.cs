/*
 * Represents an account with identity, business details, capability flags, requirements, linked
 * bank accounts, card-reader settings, payout settings, fees and metadata. The constructor creates
 * the verification, requirements, future requirements, legal entity and external account objects,
 * so these can be read without null checks on a new instance. company, dob, payworks, location,
 * fee_rate and settings start null. Unlike the update payload, batch_cutoff_time is nullable here,
 * and metadata holds object values rather than strings.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeAccountDto
    {
        /// <summary>
        /// future_requirements gets its own RequirementsDto instance, separate from requirements,
        /// so adding to one list never changes the other.
        /// </summary>
        public StripeAccountDto()
        {
            verification = new StripeVerificationLegacyDto();
            requirements = new RequirementsDto();
            future_requirements = new RequirementsDto();
            legal_entity = new StripeLegalEntityDto();
            external_accounts = new ExternalAccountsListDto();
        }
        public string id { get; set; }
        public string object_id { get; set; }
        public string descriptor { get; set; }
        public object business_logo { get; set; }
        public string business_name { get; set; }
        public string business_url { get; set; }
        public bool charges_enabled { get; set; }
        public StripeCompanyDto company { get; set; }
        public string country { get; set; }
        public string default_currency { get; set; }
        public bool details_submitted { get; set; }
        public bool payouts_enabled { get; set; }
        public string email { get; set; }
        public string person_id { get; set; }
        public DobDto dob { get; set; }
        public string statement_descriptor { get; set; }
        public StripeVerificationLegacyDto verification { get; set; }
        public RequirementsDto requirements { get; set; }
        public RequirementsDto future_requirements { get; set; }
        public StripeLegalEntityDto legal_entity { get; set; }
        public ExternalAccountsListDto external_accounts { get; set; }
        public bool acceptCardPresent { get; set; }
        public PayworksInfo payworks { get; set; }
        public StripeLocationInfo location { get; set; }
        public string readerType { get; set; }
        public string payout_schedule { get; set; }
        public DateTime? batch_cutoff_time { get; set; } 
        public string batch_cutoff_timezone { get; set; }
        public StripeAccountFeeRateDto fee_rate { get; set; }
        public StripeAccountSettingsDto settings { get; set; } 

        public Dictionary<string, object> metadata { get; set; }
    }
}
