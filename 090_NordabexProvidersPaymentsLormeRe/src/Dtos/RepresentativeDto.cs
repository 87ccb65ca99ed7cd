/*
 * Describes a person representing an account, with identity details, address, verification state
 * and outstanding requirements.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class RepresentativeDto
    {
        public string id { get; set; }
        public string account { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public DobDto dob { get; set; }
        public string email { get; set; }
        public string phone { get; set; }
        public AddressDto address { get; set; }
        public string ssn_last_4 { get; set; }
        /// <summary>
        /// Each sensitive value has a separate _provided flag, and this type does not keep the flag
        /// in step with the value.
        /// </summary>
        public bool ssn_last_4_provided { get; set; }
        public string id_number { get; set; }
        public bool id_number_provided { get; set; }
        /// <summary>
        /// Nothing here is created in a constructor, so metadata, requirements, verification,
        /// address and dob stay null until assigned.
        /// </summary>
        public Dictionary<string, string> metadata { get; set; }
        public RequirementsDto requirements{ get; set; }
        public VerificationDto verification { get; set; }
    }
}
