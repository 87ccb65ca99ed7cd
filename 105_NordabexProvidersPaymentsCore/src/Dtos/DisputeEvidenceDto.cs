/*
 * Holds a dispute's evidence fields as plain strings, including the uncategorized file; it is sent
 * in UploadDisputeEvidenceDto.Evidence.
 */
namespace Nordabex.Providers.Payments.Core.Dtos
{
    public class DisputeEvidenceDto
    {
        public string AccessActivityLog { get; set; }
        public string BillingAddress { get; set; }
        public string CustomerEmailAddress { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPurchaseIP { get; set; }
        public string UncategorizeText { get; set; }
        public string CustomerCommunication { get; set; }
        public string UncategorizedFile { get; set; }
    }
}
