using System.Runtime.InteropServices;

namespace Nordabex.PInvoke.Native.Http
{
    /// <summary>
    /// Native key of a URL reservation: a pointer to the wide-string URL prefix.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct HTTP_SERVICE_CONFIG_URLACL_KEY
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pUrlPrefix;

        public HTTP_SERVICE_CONFIG_URLACL_KEY(string urlPrefix)
        {
            pUrlPrefix = urlPrefix;
        }
    }
}
