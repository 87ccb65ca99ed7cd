/*
 * Describes a bank account, used as BankTokenDto.bank_account: holder, bank, fingerprint, routing
 * and number fields, currency, country and status.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class BankDetailsDto
    {
        public string id { get; set; }
        public string account_holder_name { get; set; }
        public string bank_name { get; set; }
        public string fingerprint { get; set; }
        public string last4 { get; set; }
        public string routing_number { get; set; }
        public string account_number { get; set; }
        /// <summary>
        /// metadata is not initialised by this class and can be null, unlike the metadata in
        /// StripeAccountHistoryDto.
        /// </summary>
        public Dictionary<string, string> metadata { get; set; }
        public string currency { get; set; }
        public string country { get; set; }
        public string status { get; set; }
    }
}
