namespace NORDABEX.UMS.Client.ViewModels.Admin
{
    /// <summary>
    /// Values are fixed numbers, so keep them when they are stored or sent.
    /// </summary>
    public enum CredentialsEditType
    {
        None = 0,
        New = 1,
        Existing = 2,
        Update = 3,
    }
}
