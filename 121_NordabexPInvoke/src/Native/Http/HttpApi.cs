/*
 * P/Invoke declarations that call straight into the native HTTP Server API. Callers pass raw
 * pointers and byte lengths and check the uint result themselves.
 */
using System;
using System.Runtime.InteropServices;

namespace Nordabex.PInvoke.Native.Http
{
    /// <summary>
    /// Calls into httpapi.dll. Each returns the Win32 result code, 0 on success.
    /// </summary>
    public static class HttpApi
    {
        /// <summary>
        /// HttpInitialize must succeed before the service configuration calls below, and
        /// HttpTerminate later ends it.
        /// </summary>
        [DllImport("httpapi.dll", SetLastError = true)]
        public static extern uint HttpInitialize(HTTPAPI_VERSION Version, uint Flags, IntPtr pReserved);

        [DllImport("httpapi.dll", SetLastError = true)]
        public static extern uint HttpTerminate(uint Flags, IntPtr pReserved);

        /// <summary>
        /// pConfigInformation points to unmanaged memory holding the structure that ConfigId
        /// selects, and ConfigInformationLength is its size in bytes; the caller allocates and
        /// frees it.
        /// </summary>
        [DllImport("httpapi.dll", SetLastError = true)]
        public static extern uint HttpSetServiceConfiguration(IntPtr ServiceIntPtr, HTTP_SERVICE_CONFIG_ID ConfigId,
            IntPtr pConfigInformation, int ConfigInformationLength, IntPtr pOverlapped);

        [DllImport("httpapi.dll", SetLastError = true)]
        public static extern uint HttpDeleteServiceConfiguration(IntPtr ServiceIntPtr, HTTP_SERVICE_CONFIG_ID ConfigId,
            IntPtr pConfigInformation, int ConfigInformationLength, IntPtr pOverlapped);

        /// <summary>
        /// The needed size comes back in pReturnLength, so a caller can query once, allocate that
        /// many bytes, then query again.
        /// </summary>
        [DllImport("httpapi.dll", SetLastError = true)]
        public static extern uint HttpQueryServiceConfiguration(IntPtr ServiceIntPtr, HTTP_SERVICE_CONFIG_ID ConfigId,
            IntPtr pInputConfigInfo, int InputConfigInfoLength, IntPtr pOutputConfigInfo, int OutputConfigInfoLength,
            out int pReturnLength, IntPtr pOverlapped);
    }
}
