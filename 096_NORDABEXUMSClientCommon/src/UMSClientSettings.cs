/*
 * Finds a name for the client machine: the remote desktop client's name for the current Terminal
 * Services session when one is reported, otherwise the local machine name.
 */
using System;
using System.Runtime.InteropServices;

namespace NORDABEX.UMS.Client.Common
{
    public class UMSClientSettings
    {
        #region Native

        [DllImport("Wtsapi32.dll")]
        private static extern bool WTSQuerySessionInformation(
            System.IntPtr hServer, [MarshalAs(UnmanagedType.U4)] int sessionId,
            WTS_INFO_CLASS wtsInfoClass, out System.IntPtr ppBuffer,
            [MarshalAs(UnmanagedType.U4)] out uint pBytesReturned);

        [DllImport("Wtsapi32.dll", ExactSpelling = true)]
        private static extern void WTSFreeMemory(System.IntPtr pMemory);

        /// <summary>
        /// Members take implicit values from 0 upward, so their order must match the native
        /// WTS_INFO_CLASS numbering for WTSClientName to request the right field.
        /// </summary>
        private enum WTS_INFO_CLASS
        {
            WTSInitialProgram,
            WTSApplicationName,
            WTSWorkingDirectory,
            WTSOEMId,
            WTSSessionId,
            WTSUserName,
            WTSWinStationName,
            WTSDomainName,
            WTSConnectState,
            WTSClientBuildNumber,
            WTSClientName,
            WTSClientDirectory,
            WTSClientProductId,
            WTSClientHardwareId,
            WTSClientAddress,
            WTSClientDisplay,
            WTSClientProtocolType
        }

        #endregion

        #region WTSAPI API

        /// <summary>
        /// Gets the name of the client.
        /// </summary>
        public static string GetTerminalServerClientNameWTSAPI()
        {
            IntPtr buffer = IntPtr.Zero;
            uint count;
            string clientName = "";

            try
            {
                // A zero server handle and session -1 select the current server and session. The
                // default ANSI marshalling of this import matches the PtrToStringAnsi read below.
                WTSQuerySessionInformation(IntPtr.Zero, -1, WTS_INFO_CLASS.WTSClientName, out buffer, out count);
                // A zero buffer gives null here, which the caller treats the same as an empty
                // name.
                clientName = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(buffer);
            }
            finally
            {
                // Runs even when reading the buffer throws, so the native memory is always
                // released.
                WTSFreeMemory(buffer);
                buffer = IntPtr.Zero;
            }

            return clientName;
        }


        #endregion

        public static string GetClientMachineName()
        {
            
            string clientMachineName = string.Empty;
            try
            {
                // Any exception, such as the native library being unavailable, is swallowed so
                // that the fallback below still applies.
                clientMachineName = GetTerminalServerClientNameWTSAPI();
            }
            catch (Exception)
            {
            }

            // A null or empty client name falls back to the local machine name.
            if (!string.IsNullOrEmpty(clientMachineName)) return clientMachineName;
            return Environment.MachineName;

        }
    }
}
