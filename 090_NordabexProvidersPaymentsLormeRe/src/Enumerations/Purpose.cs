namespace Nordabex.Providers.Payments.LormeRex.Enumerations
{
    /// <summary>
    /// What an uploaded document is for, sent as DocumentDto.purpose.
    /// </summary>
    public static class Purpose
    {
        public static string dispute_evidence => "dispute_evidence";
    }
}
