/*
 * Summarizes a dispute's evidence status; DueBy is an integer, not a DateTime.
 */
namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class DisputeEvidenceDetailsDto
    {
        public int DueBy { get; set; }
        public bool HasEvidence { get; set; }
        public bool PastDue { get; set; }
        public int SubmissionCount { get; set; }
    }
}
