/*
 * Holds a dispute: id, int amount and created, currency, reason and status, with the charge,
 * evidence and evidence details as nested objects.
 */
namespace Nordabex.Providers.Payments.LormeRex.Models
{
	public class Dispute
	{
		public string id { get; set; }
		public int amount { get; set; }
		public string currency { get; set; }
		public int created { get; set; }
		public string reason { get; set; }
		public string status { get; set; }
		public DisputeCharge charge { get; set; }
		public DisputeEvidence evidence { get; set; }
		public DisputeEvidenceDetails evidence_details { get; set; }
	}
}
