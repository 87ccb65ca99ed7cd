using System;

namespace NORDABEX.UMS.Client.ViewModels
{
    /// <summary>
    /// Win32 values this assembly uses.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Parent handle that makes a window message-only (HWND_MESSAGE, (HWND)-3).
        /// </summary>
        internal static readonly IntPtr HWND_MESSAGE = new IntPtr(-3);
    }
}
