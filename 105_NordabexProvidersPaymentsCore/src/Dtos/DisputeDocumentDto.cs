namespace Nordabex.Providers.Payments.Core.Dtos
{
    /// <summary>
    /// A file attached to a dispute; Contents holds the file data as text.
    /// </summary>
    public class DisputeDocumentDto
    {
        public string Name { get; set; }
        public string Contents { get; set; }
        public long Size { get; set; }
        public string Type { get; set; }
    }
}
