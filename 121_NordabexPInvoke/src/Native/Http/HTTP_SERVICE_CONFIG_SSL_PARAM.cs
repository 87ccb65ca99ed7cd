/*
 * Sequential interop layout for SSL certificate settings. It is marshaled by position, so field
 * order and types must match the native structure.
 */
using System;
using System.Runtime.InteropServices;

namespace Nordabex.PInvoke.Native.Http
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct HTTP_SERVICE_CONFIG_SSL_PARAM
    {
        public int SslHashLength;
        public IntPtr pSslHash;
        public Guid AppId;
        /// <summary>
        /// The three string fields marshal as pointers to UTF-16 strings. The certificate hash
        /// travels as a pointer plus a length, not inline.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pSslCertStoreName;
        public uint DefaultCertCheckMode;
        public int DefaultRevocationFreshnessTime;
        public int DefaultRevocationUrlRetrievalTimeout;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDefaultSslCtlIdentifier;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDefaultSslCtlStoreName;
        public uint DefaultFlags;
    }
}
