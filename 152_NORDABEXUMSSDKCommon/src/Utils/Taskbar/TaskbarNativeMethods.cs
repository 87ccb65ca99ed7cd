namespace NORDABEX.UMS.SDK.Common.Utils.Taskbar
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// How the taskbar button shows a progress bar.
    /// </summary>
    public enum ProgressBarState
    {
        NoProgress,
        Normal,
        Indeterminate,
        Error,
        Paused
    }

    /// <summary>
    /// Native TBPFLAG of ITaskbarList3.SetProgressState.
    /// </summary>
    internal enum TBPFLAG
    {
        TBPF_NOPROGRESS = 0,
        TBPF_INDETERMINATE = 0x1,
        TBPF_NORMAL = 0x2,
        TBPF_ERROR = 0x4,
        TBPF_PAUSED = 0x8
    }

    /// <summary>
    /// Native DWMWINDOWATTRIBUTE values that are set.
    /// </summary>
    internal enum DWMWINDOWATTRIBUTE
    {
        DWMWA_FORCE_ICONIC_REPRESENTATION = 7,
        DWMWA_HAS_ICONIC_BITMAP = 10
    }

    /// <summary>
    /// Native DWM_SIT flags of the iconic thumbnail calls.
    /// </summary>
    [Flags]
    internal enum WindowThumbnailFlags
    {
        DWM_SIT_DISPLAYFRAME = 0x1
    }

    /// <summary>
    /// The shell's taskbar list (ITaskbarList3). Methods are declared in vtable order up to the
    /// last one that is called.
    /// </summary>
    [ComImport]
    [Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ITaskbarList3
    {
        // ITaskbarList
        void HrInit();
        void AddTab(IntPtr hwnd);
        void DeleteTab(IntPtr hwnd);
        void ActivateTab(IntPtr hwnd);
        void SetActiveAlt(IntPtr hwnd);

        // ITaskbarList2
        void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fFullscreen);

        // ITaskbarList3
        void SetProgressValue(IntPtr hwnd, ulong ullCompleted, ulong ullTotal);
        void SetProgressState(IntPtr hwnd, TBPFLAG tbpFlags);
    }

    /// <summary>
    /// The shell's TaskbarList coclass.
    /// </summary>
    [ComImport]
    [Guid("56FDF344-FD6D-11d0-958A-006097C9A090")]
    [ClassInterface(ClassInterfaceType.None)]
    internal class CTaskbarList
    {
    }

    /// <summary>
    /// Win32 calls for taskbar thumbnails, previews and grouping.
    /// </summary>
    internal static class TaskbarNativeMethods
    {
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool ChangeWindowMessageFilter(uint message, uint dwFlag);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetWindowAttribute(IntPtr hwnd, DWMWINDOWATTRIBUTE dwAttribute, IntPtr pvAttribute, int cbAttribute);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetIconicThumbnail(IntPtr hwnd, IntPtr hbmp, WindowThumbnailFlags dwSITFlags);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetIconicLivePreviewBitmap(IntPtr hwnd, IntPtr hbmp, IntPtr pptClient, WindowThumbnailFlags dwSITFlags);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetIconicLivePreviewBitmap(IntPtr hwnd, IntPtr hbmp, ref POINT pptClient, WindowThumbnailFlags dwSITFlags);

        [DllImport("dwmapi.dll")]
        internal static extern int DwmInvalidateIconicBitmaps(IntPtr hwnd);

        [DllImport("shell32.dll", SetLastError = true)]
        internal static extern void SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] string AppID);

        [DllImport("shell32.dll")]
        internal static extern int GetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)] out string AppID);
    }
}
