using System;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.Client.Forms
{
    /// <summary>
    /// Win32 calls and constants used by the main window (session change notices and the remote
    /// session and remote control metrics) and by its Edit menu (the clipboard messages sent to the
    /// focused Windows Forms control).
    /// </summary>
    internal static class NativeMethods
    {
        internal const int WM_WTSSESSION_CHANGE = 0x02B1;

        internal enum WTSSessionNotify
        {
            NOTIFY_FOR_THIS_SESSION = 0
        }

        internal enum WTSSession
        {
            WTS_CONSOLE_CONNECT = 0x1,
            WTS_CONSOLE_DISCONNECT = 0x2,
            WTS_REMOTE_CONNECT = 0x3,
            WTS_REMOTE_DISCONNECT = 0x4,
            WTS_REMOTE_CONTROL = 0x9
        }

        internal enum SystemMetric
        {
            SM_REMOTESESSION = 0x1000,
            SM_REMOTECONTROL = 0x2001
        }

        [DllImport("wtsapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool WTSRegisterSessionNotification(IntPtr hWnd, WTSSessionNotify dwFlags);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        [DllImport("user32.dll")]
        internal static extern int GetSystemMetrics(SystemMetric smIndex);

        internal enum WindowMessages : uint
        {
            WM_CUT = 0x0300,
            WM_COPY = 0x0301,
            WM_PASTE = 0x0302
        }

        /// <summary>
        /// The window that has keyboard focus on the calling thread; zero when there is none.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern IntPtr GetFocus();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, int wParam, int lParam);
    }
}
