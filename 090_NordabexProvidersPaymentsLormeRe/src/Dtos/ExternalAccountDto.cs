/*
 * Describes a bank account linked to an account, with holder, bank, currency, default flag and
 * string metadata. EditedTime is computed on each read from the EditTimestamp metadata entry
 * through ExternalAccountDtoEx.TryGetMetadata.
 */
using System;
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class ExternalAccountDto
    {
        public string stripe_account_id { get; set; }
        public string id { get; set; }
        public string object_type { get; set; }
        public string account_holder_name { get; set; }
        public string account_holder_type { get; set; }
        public string bank_name { get; set; }
        public string country { get; set; }
        public string currency { get; set; }
        public bool default_for_currency { get; set; }
        public string fingerprint { get; set; }
        public string last4 { get; set; }
        public string routing_number { get; set; }
        public string status { get; set; }
        public Dictionary<string, string> metadata { get; set; }
        public string account_number { get; set; }

        /// <summary>
        /// Returns default(DateTime), that is DateTime.MinValue, when metadata is null, the key is
        /// missing, or the text does not parse. DateTime.TryParse uses the current culture, so text
        /// written under another culture may not parse.
        /// </summary>
        public DateTime EditedTime
        {
            get
            {
                var timeStamp = ExternalAccountDtoEx.TryGetMetadata(this, "EditTimestamp");
                return DateTime.TryParse(timeStamp, out var resultTime) ? resultTime : default(DateTime);
            }
        }
    }
}
