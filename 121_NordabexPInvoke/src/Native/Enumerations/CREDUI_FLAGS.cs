using System;

namespace Nordabex.PInvoke.Native.Enumerations
{
    /// <summary>
    /// Flags of CredUIPromptForCredentials (native values).
    /// </summary>
    [Flags]
    public enum CREDUI_FLAGS
    {
        DO_NOT_PERSIST = 0x2,
        ALWAYS_SHOW_UI = 0x80,
        GENERIC_CREDENTIALS = 0x40000
    }
}
