/*
 * URL ACL record made of a URL key plus access parameters, marshaled as one block by NetHttpApi.
 */
namespace Nordabex.PInvoke.Native.Http
{
    public struct HTTP_SERVICE_CONFIG_URLACL_SET
    {
        public HTTP_SERVICE_CONFIG_URLACL_KEY KeyDesc;
        public HTTP_SERVICE_CONFIG_URLACL_PARAM ParamDesc;
    }
}
