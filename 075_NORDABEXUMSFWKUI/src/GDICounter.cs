/*
 * Counts the GDI objects the current process holds, using the Win32 GetGuiResources call. The
 * constructor records a baseline count, and Dispose reads the count again and compares it with
 * that baseline. Wrapping code in a using block therefore brackets the span that is measured.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.FWK.UI
{
    public class GDICounter : IDisposable
    {
        /// <summary>
        /// These are Win32 flag values for GetGuiResources: 0 counts GDI objects and 1 counts USER
        /// objects.
        /// </summary>
        private const int GR_GDIOBJECTS = 0;
        private const int GR_USEROBJECTS = 1;

        private int intialHandleCount;

        [DllImport("User32",
            CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int GetGuiResources(IntPtr hProcess,
            int uiFlags);

        public GDICounter()
        {
            intialHandleCount = 0;
            intialHandleCount = GetGDIObjects();
        }

        private int GetGDIObjects()
        {
            IntPtr guiResourcesHandle = System.Diagnostics.Process.GetCurrentProcess().Handle;
            // A zero process handle gives a count of 0 without calling into User32.
            if (guiResourcesHandle != IntPtr.Zero)
            {
                return GetGuiResources(guiResourcesHandle, GR_GDIOBJECTS);
            }
            return 0;
        }

        public void Dispose()
        {
            int currentHandleCount = GetGDIObjects();
            if (intialHandleCount != currentHandleCount)
            {
                int diffInObjects = currentHandleCount - intialHandleCount;                
            }
        }


    }
}
