/*
 * Extends the registration fields with identifiers, date of birth, representatives, phone, reader
 * type and payout settings. Because it runs the base constructor, each instance also gets a fresh
 * tos_acceptance stamp.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AccountUpdateDto : AccountRegistrationDto
    {
        public AccountUpdateDto()
        {
            // Starts with an empty list so callers can add representatives without a null check;
            // dob stays null.
            representatives = new List<RepresentativeDto>();
        }

        public string object_id { get; set; }
        public string account_id { get; set; }
        public DobDto dob { get; set; }
        public List<RepresentativeDto> representatives { get; set; }
        public string phone_number { get; set; }
        public string readerType { get; set; }
        public string payout_schedule { get; set; } 
        /// <summary>
        /// Non-nullable here, so it reads as DateTime.MinValue when unset, whereas StripeAccountDto
        /// uses DateTime?.
        /// </summary>
        public DateTime batch_cutoff_time { get; set; }
        public string batch_cutoff_timezone { get; set; }

        public string business_structure { get; set; }
    }
}
