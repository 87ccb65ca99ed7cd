/*
 * Declares the Win32 entry points that other framework controls call, and the message, style and
 * window-relationship constants they pass. All of them are internal to this assembly.
 */
using System;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI
{
    /// <summary>
    /// Win32 calls and constants used by the framework controls (font handles, the combo's edit
    /// box, dragging a borderless form).
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// GetWindow relationship codes: GW_CHILD gives the first child window and GW_HWNDNEXT the
        /// next sibling, which together walk a window's children.
        /// </summary>
        internal const int GW_HWNDNEXT = 2;
        internal const int GW_CHILD = 5;
        /// <summary>
        /// Indexes for GetWindowLong/SetWindowLong. GWL_STYLE reads or writes the style bits, such
        /// as the edit styles below that force upper or lower case.
        /// </summary>
        internal const int GWL_STYLE = -16;
        internal const int GWL_HWNDPARENT = -8;
        internal const int ES_UPPERCASE = 0x0008;
        internal const int ES_LOWERCASE = 0x0010;
        /// <summary>
        /// EM_SETMARGINS takes the EC_* flags in wParam to choose which margins change. The left
        /// margin goes in the low word of lParam and the right margin in the high word.
        /// </summary>
        internal const int EM_SETMARGINS = 0x00D3;
        internal const int EC_LEFTMARGIN = 0x0001;
        internal const int EC_RIGHTMARGIN = 0x0002;
        internal const int WM_NCDESTROY = 0x0082;
        internal const int WM_CLOSE = 0x0010;

        /// <summary>
        /// Frees a GDI object such as a font handle. The HandleRef keeps its managed owner alive
        /// until the call returns.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(HandleRef hObject);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ReleaseCapture();

        /// <summary>
        /// Two overloads: plain integers for messages with small arguments, and HandleRef/IntPtr
        /// for pointer-sized arguments.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindow(HandleRef hWnd, int uCmd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
    }

    /// <summary>
    /// Answers to WM_MOUSEACTIVATE (0x21): whether the window activates and whether the click is kept.
    /// </summary>
    internal enum MA
    {
        ACTIVATE = 1,
        ACTIVATEANDEAT = 2,
        NOACTIVATE = 3,
        NOACTIVATEANDEAT = 4
    }
}
