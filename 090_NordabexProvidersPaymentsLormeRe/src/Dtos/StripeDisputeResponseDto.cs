/*
 * A Stripe dispute as the API returns it; the property names follow the JSON keys so they bind
 * without mapping attributes.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class StripeDisputeResponseDto
    {
        public string id { get; set; }
        public int amount { get; set; }
        public string currency { get; set; }
        /// <summary>
        /// Unix seconds, which DateTimeHelper.FromUnixDate turns into a date.
        /// </summary>
        public int created { get; set; }
        public string reason { get; set; }
        public string status { get; set; }
        public string charge { get; set; }
        public EvidenceDto evidence { get; set; }
        public EvidenceDetailsDto evidence_details { get; set; }
    }
}
