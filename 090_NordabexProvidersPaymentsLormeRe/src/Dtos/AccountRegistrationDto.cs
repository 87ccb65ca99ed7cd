/*
 * Holds the fields submitted to register an account, with snake_case property names. The
 * constructor records terms-of-service acceptance up front, so every new instance carries a
 * timestamp from construction time rather than from when it is sent, and this includes subclasses
 * such as AccountUpdateDto.
 */
using Nordabex.Extensions;
using System;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class AccountRegistrationDto
    {
        #region TosAcceptanceDto

        /// <summary>
        /// Nested record of terms acceptance; date holds the integer result of
        /// DateUtils.ToUnixTimestamp.
        /// </summary>
        public class TosAcceptanceDto
        {
            public int date { get; set; }
            public string ip { get; set; }
            public string user_agent { get; set; }
        }

        #endregion

        public AccountRegistrationDto()
        {
            tos_acceptance = new TosAcceptanceDto();
            // Uses local DateTime.Now; ip and user_agent are left null for the caller to fill in.
            tos_acceptance.date = DateUtils.ToUnixTimestamp(DateTime.Now);
        }

        public string first_name { get; set; }
        public string last_name { get; set; }
        public string email { get; set; }
        public TosAcceptanceDto tos_acceptance { get; set; }
        public string business_name { get; set; }
        public string business_address { get; set; }
        public string descriptor { get; set; }
        public string statement_descriptor { get; set; }
        public string country { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postal_code { get; set; }
        public string legal_entity_type { get; set; }
        public string business_tax_id { get; set; }
        public string ssn_last_4 { get; set; }
        public string personal_id_number { get; set; }
        /// <summary>
        /// acceptCardPresent is camelCase, unlike the other properties, so a name-based serializer
        /// emits it as written.
        /// </summary>
        public bool acceptCardPresent { get; set; }
    }
}
