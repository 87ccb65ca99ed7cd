/*
 * Query input for SSL records: the query mode, the key to match, and an enumeration token.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_SSL_QUERY
    {
        public HTTP_SERVICE_CONFIG_QUERY_TYPE QueryDesc;
        public HTTP_SERVICE_CONFIG_SSL_KEY KeyDesc;
        public uint dwToken;
    }
}
