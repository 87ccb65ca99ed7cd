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
        /// <summary>
        /// The names the relay credential screens use: a new credential is created (added), an
        /// existing one edited, and an update changes its password.
        /// </summary>
        Create = New,
        Add = New,
        Edit = Existing,
        ChangePassword = Update,
    }
}
