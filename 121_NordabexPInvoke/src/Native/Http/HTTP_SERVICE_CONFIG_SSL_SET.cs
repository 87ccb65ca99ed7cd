/*
 * Pairs an SSL record's key with its settings as one marshaled record.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_SSL_SET
    {
        public HTTP_SERVICE_CONFIG_SSL_KEY KeyDesc;
        public HTTP_SERVICE_CONFIG_SSL_PARAM ParamDesc;
    }
}
