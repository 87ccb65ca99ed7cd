/*
 * Interop layout holding a pointer to an address and a 16-bit length for it.
 */
using System;

namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_IP_LISTEN_PARAM
    {
        public UInt16 AddrLength;
        public IntPtr pAddress;
    }
}
