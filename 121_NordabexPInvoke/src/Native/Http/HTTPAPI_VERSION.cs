/*
 * A native HTTP Server API version value, with a constructor and a ready-made version 1.0.
 */
using System;
using System.Runtime.InteropServices;

namespace Nordabex.PInvoke.Native.Http
{
    /// <summary>
    /// Version of the HTTP Server API passed to HttpInitialize.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    public struct HTTPAPI_VERSION
    {
        /// <summary>
        /// Two UInt16 fields under Pack = 2 give a 4-byte layout with no padding.
        /// </summary>
        public UInt16 HttpApiMajorVersion;
        public UInt16 HttpApiMinorVersion;

        public HTTPAPI_VERSION(UInt16 majorVersion, UInt16 minorVersion)
        {
            HttpApiMajorVersion = majorVersion;
            HttpApiMinorVersion = minorVersion;
        }

        /// <summary>
        /// VERSION1 is major 1, minor 0.
        /// </summary>
        public static readonly HTTPAPI_VERSION VERSION1 = new HTTPAPI_VERSION(1, 0);
    }
}
