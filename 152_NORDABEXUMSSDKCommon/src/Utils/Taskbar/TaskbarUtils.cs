namespace NORDABEX.UMS.SDK.Common.Utils.Taskbar
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Provides helper methods to interact with the Windows 7 taskbar.
    /// </summary>
    public static class TaskbarUtils
    {
        #region ITaskbarList

        /// <summary>
        /// Created lazily on first use and then shared by every caller in the process.
        /// </summary>
        private static ITaskbarList3 _TaskBarList;

        /// <summary>
        /// Releases a GDI object handle.
        /// </summary>
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool DeleteObject(IntPtr hObject);

        /// <inheritdoc />
        private static ITaskbarList3 TaskBarList
        {
            get
            {
                if (_TaskBarList == null)
                {
                    // Checked again inside the lock so that the COM object is created and
                    // initialised only once when several threads arrive together.
                    lock (typeof (TaskbarUtils))
                    {
                        if (_TaskBarList == null)
                        {
                            _TaskBarList = (ITaskbarList3) new CTaskbarList();
                            // HrInit has to succeed before any other ITaskbarList3 call is made on
                            // this instance.
                            _TaskBarList.HrInit();
                        }
                    }
                }
                return _TaskBarList;
            }
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Permits the taskbar to send window messages to a higher privileged application.
        /// </summary>
        /// <remarks>
        /// This static method must be called once during process initialization 
        /// (before the process enters a message loop), if you need to receive
        /// messages from the taskbar.
        /// </remarks>
        public static void AllowTaskbarWindowMessagesThroughUIPI()
        {
            // Every public method here does nothing when this check fails, so callers need no
            // operating system test of their own.
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // Adds these two DWM messages to the window message filter so an elevated process
            // still receives thumbnail and live preview requests from the taskbar.
            TaskbarNativeMethods.ChangeWindowMessageFilter(0x0323 /* WM_DWMSENDICONICTHUMBNAIL */, 1 /* MSGFLT_ADD */);
            TaskbarNativeMethods.ChangeWindowMessageFilter(0x0326 /* WM_DWMSENDICONICLIVEPREVIEWBITMAP */, 1 /* MSGFLT_ADD */);
        }

        /// <summary>
        /// Specifies whether a classic taskbar thumbnail and peek should be used or that
        /// the application will provide a custom thumbnail and/or live peek bitmap.
        /// </summary>
        /// <param name="hwnd">Window handle to the window to toggle settings for.</param>
        /// <param name="enable"><c>true</c> to allow custom peek and thumbnail bitmaps.</param>
        /// <exception cref="COMException">
        /// Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        [SuppressMessage("Microsoft.Usage", "CA2208"), SuppressMessage("Microsoft.Design", "CA1062")]
        // Reason: CA2208 - Not a parameter name. Copied function name from TaskbarNativeMethods class
        public static void ToggleCustomWindowPreview(IntPtr hwnd, bool enable)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // One native int is shared by both attribute calls and freed in finally, even when a
            // call throws.
            IntPtr pData = Marshal.AllocHGlobal(sizeof(int));
            Marshal.WriteInt32(pData, enable ? 1 : 0);
            try
            {
                // Both attributes get the same value: the window supplies its own bitmaps, and DWM
                // is told to use them instead of the live window.
                int hr = TaskbarNativeMethods.DwmSetWindowAttribute(hwnd, DWMWINDOWATTRIBUTE.DWMWA_HAS_ICONIC_BITMAP, pData, sizeof(int));
                if (hr != 0)
                {
                    // A failure here throws before the second attribute is set, leaving only the
                    // first one changed.
                    throw Marshal.GetExceptionForHR(hr);
                }

                hr = TaskbarNativeMethods.DwmSetWindowAttribute(hwnd, DWMWINDOWATTRIBUTE.DWMWA_FORCE_ICONIC_REPRESENTATION, pData, sizeof(int));
                if (hr != 0)
                {
                    throw Marshal.GetExceptionForHR(hr);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(pData);
            }
        }

        /// <summary>
        /// Set the iconic thumbnail for a window or control, determined by its <see cref="IntPtr"/>.
        /// </summary>
        /// <param name="hwnd">Window handle to the window to set the iconic thumbnail on.</param>
        /// <param name="bitmap">
        ///     Bitmap for the new thumbnail. Using this override, the new thumbnail will be
        ///     resized to default sizing. <c>null</c> may be passed to reset a custom thumbnail.
        /// </param>
        /// <exception cref="COMException">
        /// Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062")]
        public static void SetIconicThumbnail(IntPtr hwnd, Bitmap bitmap)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // DWM_SIT_DISPLAYFRAME asks for a standard frame drawn around the thumbnail.
            IntPtr hBitmap = bitmap == null ? IntPtr.Zero : bitmap.GetHbitmap();
            int hr = TaskbarNativeMethods.DwmSetIconicThumbnail(hwnd, hBitmap, WindowThumbnailFlags.DWM_SIT_DISPLAYFRAME);
            if (hBitmap != IntPtr.Zero)
            {
                DeleteObject(hBitmap);
            }
            if (hr != 0)
            {
                throw Marshal.GetExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Sets the peek bitmap for a window or control, determined by its <see cref="IntPtr"/>,
        /// and center it over the window.
        /// </summary>
        /// <param name="hwnd">Window handle to the window to set the peek bitmap on.</param>
        /// <param name="bitmap">
        ///     New peek bitmap. <b>Do not display the window frame</b> around the peek bitmap.
        /// </param>
        /// <param name="displayFrame">
        ///     Specifies whether a standard window frame should be displayed around the bitmap.
        /// </param>
        /// <remarks>
        /// When an application providers a peek representation, it should provide as much information 
        /// as possible in the new representation instead of only providing a thumbnail-esque representation 
        /// that is simply larger than its associated iconic thumbnail representation.
        /// <para />
        /// If displayFrame is true, the taskbar may choose not to redraw the background area under 
        /// the bitmap to save on drawing effort since the window frame already supplies background.
        /// </remarks>
        /// <exception cref="COMException">
        /// Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Validated with Debug.Assert not in release build")]
        public static void SetPeekBitmap(IntPtr hwnd, Bitmap bitmap, bool displayFrame)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // Passing IntPtr.Zero as the offset centres the bitmap over the window; a flag of 0
            // means no frame.
            IntPtr hBitmap = bitmap.GetHbitmap();
            int hr = TaskbarNativeMethods.DwmSetIconicLivePreviewBitmap(hwnd, hBitmap, IntPtr.Zero, displayFrame ? WindowThumbnailFlags.DWM_SIT_DISPLAYFRAME : 0);
            DeleteObject(hBitmap);
            if (hr != 0)
            {
                throw Marshal.GetExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Sets the peek bitmap for a window or control, determined by its <see cref="IntPtr"/>,
        /// and place it bitmap at the specified offset relative to the client area.
        /// </summary>
        /// <param name="hwnd">Window handle to the window to set the iconic thumbnail on.</param>
        /// <param name="bitmap">
        ///     New peek bitmap. <b>Do not display the window frame</b> around the peek bitmap.
        /// </param>
        /// <param name="offset">
        ///     Position of the top-left corner of the peek bitmap, relative to the client area.
        /// </param>
        /// <param name="displayFrame">
        ///     Specifies whether a standard window frame should be displayed around the bitmap.
        /// </param>
        /// <remarks>
        /// When an application providers a peek representation, it should provide as much information 
        /// as possible in the new representation instead of only providing a thumbnail-esque representation 
        /// that is simply larger than its associated iconic thumbnail representation.
        /// <para />
        /// If displayFrame is true, the taskbar may choose not to redraw the background area under 
        /// the bitmap to save on drawing effort since the window frame already supplies background.
        /// </remarks>
        /// <exception cref="COMException">
        /// Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        [SuppressMessage("Microsoft.Design", "CA1062", Justification = "Validated with Debug.Assert not in release build")]
        public static void SetPeekBitmap(IntPtr hwnd, Bitmap bitmap, Point offset, bool displayFrame)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // The offset is copied into a native POINT and passed by reference, measured from the
            // top-left of the client area.
            var ptOffset = new POINT(offset.X, offset.Y);
            IntPtr hBitmap = bitmap.GetHbitmap();
            int hr = TaskbarNativeMethods.DwmSetIconicLivePreviewBitmap(hwnd, hBitmap, ref ptOffset, displayFrame ? WindowThumbnailFlags.DWM_SIT_DISPLAYFRAME : 0);
            DeleteObject(hBitmap);
            if (hr != 0)
            {
                throw Marshal.GetExceptionForHR(hr);
            }
        }

        /// <summary>
        /// Invalidates the previews.
        /// </summary>
        /// <param name="hwnd">The HWND.</param>
        /// <exception cref="COMException">
        /// Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        public static void InvalidatePreviews(IntPtr hwnd)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // Asks DWM to request fresh thumbnail and peek bitmaps from the window.
            TaskbarNativeMethods.DwmInvalidateIconicBitmaps(hwnd);
        }

        /// <summary>
        /// Syncs a <see cref="ProgressBar"/> with the taskbar.
        /// </summary>
        /// <param name="progressBar">Progress bar to sync with the taskbar.</param>
        /// <param name="mainFormHwnd">
        ///     Handle to the main form in the application.
        ///     It is necessary to pass a handle to the main form because
        ///     the progress bar can be owned by a child-form and the handle
        ///     is needed to identify the taskbar button to sync the progress with.
        /// </param>
        /// <exception cref="ArgumentNullException">
        ///     <paramref name="progressBar"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        ///     <paramref name="mainFormHwnd"/> is <see cref="IntPtr.Zero"/>.
        /// </exception>
        /// <exception cref="COMException">
        ///     Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        public static void SyncProgressBarState(this ProgressBar progressBar, IntPtr mainFormHwnd)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // The operating system check runs first, so on other systems null or zero arguments
            // return without an exception.
            if (progressBar == null)
            {
                throw new ArgumentNullException(nameof(progressBar));
            }

            if (mainFormHwnd == IntPtr.Zero)
            {
                throw new ArgumentException(@"Invalid handle provided.", nameof(mainFormHwnd));
            }

            // Marquee style maps to the indeterminate animation; every other style shows a normal
            // bar.
            if (progressBar.Style == ProgressBarStyle.Marquee)
            {
                TaskBarList.SetProgressState(mainFormHwnd, TBPFLAG.TBPF_INDETERMINATE);
            }
            else
            {
                TaskBarList.SetProgressState(mainFormHwnd, TBPFLAG.TBPF_NORMAL);
            }

            // Widened to long so the shift below cannot overflow int before the values become
            // unsigned.
            long minimum = progressBar.Minimum;
            long maximum = progressBar.Maximum;
            long current = progressBar.Value;

            // Normalize for windows taskbar
            if (maximum < minimum)
            {
                // An inverted range collapses to an empty one ending at the minimum.
                maximum = minimum;
            }

            if (current < minimum)
            {
                // Values below the minimum are raised to it, so the value never drops below zero
                // after the shift.
                current = minimum;
            }

            // The taskbar takes unsigned values, so a negative range is shifted to start at zero;
            // e.g. min -100, max 100, value -50 becomes 50 of 200.
            if (minimum < 0)
            {
                // -100 - 100 will show as swirly dots
                maximum += -minimum;
                current += -minimum;
            }

            // A non-negative minimum is not subtracted; e.g. range 20 to 100 at value 60 is sent
            // as 60 of 100.
            TaskBarList.SetProgressValue(mainFormHwnd, (ulong)current, (ulong)maximum);
        }

        /// <summary>
        /// Manually sets the progress bar state on the taskbar.
        /// </summary>
        /// <param name="mainFormHwnd">
        ///     Handle to the main form in the application.
        ///     It is necessary to pass a handle to the main form because
        ///     the progress bar can be owned by a child-form and the handle
        ///     is needed to identify the taskbar button to sync the progress with.
        /// </param>
        /// <param name="progressBarState">The state of the progress bar to set.</param>
        /// <exception cref="ArgumentException">
        ///     <paramref name="mainFormHwnd"/> is <see cref="IntPtr.Zero"/>.
        /// </exception>
        /// <exception cref="COMException">
        ///     Thrown if any errors occur calling the underlying Windows API.
        /// </exception>
        /// <exception cref="NotImplementedException"><paramref name="progressBarState"/> was an unexpected value.</exception>
        public static void SetProgressBarState(IntPtr mainFormHwnd, ProgressBarState progressBarState)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            if (mainFormHwnd == IntPtr.Zero)
            {
                throw new ArgumentException(@"Invalid handle provided.", nameof(mainFormHwnd));
            }

            TBPFLAG state;
            // Maps the library enum onto the native flag one to one; an unknown value throws
            // before anything reaches the taskbar.
            switch (progressBarState)
            {
                case ProgressBarState.NoProgress:
                    state = TBPFLAG.TBPF_NOPROGRESS;
                    break;
                case ProgressBarState.Normal:
                    state = TBPFLAG.TBPF_NORMAL;
                    break;
                case ProgressBarState.Indeterminate:
                    state = TBPFLAG.TBPF_INDETERMINATE;
                    break;
                case ProgressBarState.Error:
                    state = TBPFLAG.TBPF_ERROR;
                    break;
                case ProgressBarState.Paused:
                    state = TBPFLAG.TBPF_PAUSED;
                    break;
                default:
                    throw new NotImplementedException();
            }

            TaskBarList.SetProgressState(mainFormHwnd, state);
        }

        /// <summary>
        /// Sets the current process explicit unique AppId for taskbar grouping.
        /// </summary>
        /// <param name="appId">AppId to associate with this instance.</param>
        public static void SetCurrentProcessAppId(string appId)
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                return;
            }

            // For taskbar grouping to take effect this must run during startup, before the process
            // shows any window.
            TaskbarNativeMethods.SetCurrentProcessExplicitAppUserModelID(appId);
        }

        /// <summary>
        /// Gets the current process explicit unique AppId. <c>null</c> if none has been set.
        /// </summary>
        /// <returns>The current process explicit unique AppId.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024",  Justification = "Matches API name.")]
        // Reason: Matches Windows API name.
        public static string GetCurrentProcessAppId()
        {
            if (!SharedUtilities.GetIsWindows7OS())
            {
                // Null is returned here as well, so it cannot be told apart from a process with no
                // AppId set.
                return null;
            }

            TaskbarNativeMethods.GetCurrentProcessExplicitAppUserModelID(out var appId);
            return appId;
        }
        #endregion
    }
}
