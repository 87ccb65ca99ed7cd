/*
 * Interop layout holding an address count and a pointer to the list of addresses.
 */
using System;

namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_IP_LISTEN_QUERY
    {
        public Int32 AddrCount;
        public IntPtr AddrList;
    }
}
