/*
 * Key for SSL certificate configuration records, wrapping a single pointer to an IP and port.
 */
using System;

namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_SSL_KEY
    {
        public IntPtr pIpPort;
    }
}
