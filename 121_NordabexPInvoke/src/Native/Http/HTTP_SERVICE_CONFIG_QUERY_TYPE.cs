/*
 * Query modes for configuration lookups, valued 0 to 2 by member order. QueryUrlAcl passes Exact
 * to fetch a single record.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public enum HTTP_SERVICE_CONFIG_QUERY_TYPE
    {
        HttpServiceConfigQueryExact,
        HttpServiceConfigQueryNext,
        HttpServiceConfigQueryMax
    }
}
