using System;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.Client.Presentation
{
    /// <summary>
    /// Win32 calls used by the presentation layer's windows and element host forms.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The window that has keyboard focus on the calling thread; zero when there is none.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// The low-order word of a message parameter.
        /// </summary>
        internal static int LOWORD(IntPtr value)
        {
            return unchecked((int)(long)value) & 0xFFFF;
        }
    }
}
