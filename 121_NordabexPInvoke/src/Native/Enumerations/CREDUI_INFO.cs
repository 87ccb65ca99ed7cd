using System;
using System.Runtime.InteropServices;

namespace Nordabex.PInvoke.Native.Enumerations
{
    /// <summary>
    /// Native CREDUI_INFO passed to the credential dialogs; cbSize must hold its marshalled size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct CREDUI_INFO
    {
        public int cbSize;
        public IntPtr hwndParent;
        public string pszMessageText;
        public string pszCaptionText;
        public IntPtr hbmBanner;
    }
}
