/*
 * Summarises dispute evidence status: an int deadline, evidence and overdue flags, and the number
 * of submissions.
 */
namespace Nordabex.Providers.Payments.LormeRex.Dtos
{
    public class EvidenceDetailsDto
    {
        public int due_by { get; set; }
        public bool has_evidence { get; set; }
        public bool past_due { get; set; }
        public int submission_count { get; set; }
    }
}
