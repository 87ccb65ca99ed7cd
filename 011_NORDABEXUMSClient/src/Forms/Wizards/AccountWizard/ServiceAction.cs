namespace NORDABEX.UMS.Client.Forms.Wizards.AccountWizard
{
    /// <summary>
    /// The action the account wizard's transaction posting is run for: connecting the new account's services.
    /// </summary>
    public enum ServiceAction
    {
        Connect = 1
    }
}
