namespace Nordabex.PInvoke.Native.Enumerations
{
    /// <summary>
    /// Result codes of CredUIPromptForCredentials (Win32 error codes).
    /// </summary>
    public enum CredUIReturnCodes
    {
        NO_ERROR = 0
    }
}
