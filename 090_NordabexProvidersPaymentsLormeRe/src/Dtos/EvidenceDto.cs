/*
 * Collects dispute evidence as plain strings, including uncategorized_file, which is a string
 * rather than file data.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class EvidenceDto
    {
        public string access_activity_log { get; set; }
        public string billing_address { get; set; }
        public string customer_email_address { get; set; }
        public string customer_name { get; set; }
        public string customer_purchase_ip { get; set; }
        /// <summary>
        /// uncategorized_text and customer_communication are free text with no length or format
        /// checks in this type.
        /// </summary>
        public string uncategorized_text { get; set; }
        public string customer_communication { get; set; }
        public string uncategorized_file { get; set; }
    }
}
