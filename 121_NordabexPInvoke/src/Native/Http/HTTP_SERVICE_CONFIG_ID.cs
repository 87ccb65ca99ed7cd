/*
 * Configuration kinds passed to the native HTTP calls. Member order fixes their values at 0 to 3,
 * so the members must not be reordered.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public enum HTTP_SERVICE_CONFIG_ID
    {
        HttpServiceConfigIPListenList,
        HttpServiceConfigSSLCertInfo,
        HttpServiceConfigUrlAclInfo,
        HttpServiceConfigMax
    }
}
