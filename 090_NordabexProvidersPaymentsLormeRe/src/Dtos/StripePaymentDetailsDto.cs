/*
 * Holds one payment's details under snake_case property names, so a name-matching serializer binds
 * same-named keys directly; amounts and created are int, and source nests a
 * StripePaymentSourceDto.
 */
using System.Collections.Generic;

namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripePaymentDetailsDto
    {
        public string id { get; set; }
        public int amount { get; set; }
        public int amount_refunded { get; set; }
        public int created { get; set; }
        public string currency { get; set; }
        public string description { get; set; }
        public string status { get; set; }
        public string dispute { get; set; }
        public string payout_id { get; set; }
        public Dictionary<string, string> metadata { get; set; }
        public StripePaymentSourceDto source { get; set; }
    }
}
