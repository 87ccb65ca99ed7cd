/*
 * Input to IDashboardProvider.UploadDisputeEvidence: the evidence text, the dispute id, its due
 * date and up to two attached documents.
 */
using System;

namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class UploadDisputeEvidenceDto
    {
        public DisputeEvidenceDto Evidence { get; set; }
        public DateTime DueDate { get; set; }
        public string DisputeID { get; set; }
        public DisputeDocumentDto CommunicationDocument { get; set; }
        public DisputeDocumentDto AdditionalDocument { get; set; }
    }
}
