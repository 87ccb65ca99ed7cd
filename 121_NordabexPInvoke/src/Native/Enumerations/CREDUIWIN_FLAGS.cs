using System;

namespace Nordabex.PInvoke.Native.Enumerations
{
    /// <summary>
    /// Flags of CredUIPromptForWindowsCredentials (native values).
    /// </summary>
    [Flags]
    public enum CREDUIWIN_FLAGS
    {
        CREDUIWIN_ENUMERATE_CURRENT_USER = 0x200
    }
}
