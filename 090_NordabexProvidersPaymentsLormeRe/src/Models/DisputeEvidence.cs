/*
 * Two shapes for a dispute: DisputeEvidence holds the evidence fields as plain strings, and
 * DisputeEvidenceDetails holds the due-by number, whether evidence exists, whether it is past due
 * and how many submissions were made.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class DisputeEvidence
	{
		public string access_activity_log { get; set; }
		public string billing_address { get; set; }
		public string customer_email_address { get; set; }
		public string customer_name { get; set; }
		public string customer_purchase_ip { get; set; }
		public string uncategorized_text { get; set; }
		public string customer_communication { get; set; }
		public string uncategorized_file { get; set; }
	}

	public class DisputeEvidenceDetails
	{
		public int due_by { get; set; }
		public bool has_evidence { get; set; }
		public bool past_due { get; set; }
		public int submission_count { get; set; }
	}
}
