/*
 * Input block for URL ACL lookups. QueryUrlAcl fills it with Exact mode, the URL key and token 0.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_URLACL_QUERY
    {
        public HTTP_SERVICE_CONFIG_QUERY_TYPE QueryDesc;
        public HTTP_SERVICE_CONFIG_URLACL_KEY KeyDesc;
        public uint dwToken;
    }
}
