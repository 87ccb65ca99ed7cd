namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Names of the label texts that the dialogs read through ResourceHolder.GetString for their titles;
    /// each key is its own name.
    /// </summary>
    public static class ResourceKeys
    {
        public const string MiscellaneousTransaction_Title = nameof(MiscellaneousTransaction_Title);
        public const string SetupCompanyCommunicationPrefMessageTemplate = nameof(SetupCompanyCommunicationPrefMessageTemplate);
        public const string SetupCommunityCommunicationPrefMessageTemplate = nameof(SetupCommunityCommunicationPrefMessageTemplate);
    }
}
