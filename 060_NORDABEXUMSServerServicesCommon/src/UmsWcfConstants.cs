/*
 * Maps a ServiceBindingType to a standard WCF binding element name and to a UMS binding
 * configuration name. Secure and plain variants share a binding element name but have separate
 * configuration names. None or any unlisted value throws NotImplementedException.
 */
using System;
using NORDABEX.UMS.Common.WcfServices;

namespace NORDABEX.UMS.Server.Services.Common
{
    public static class UmsWcfConstants
    {
        /// <summary>
        /// Standard WCF binding element names.
        /// </summary>
        private const string BINDING_WSHTTP = "wsHttpBinding";
        private const string BINDING_BASICHTTP = "basicHttpBinding";
        private const string BINDING_TCP = "netTcpBinding";

        /// <summary>
        /// Binding configuration names, one per binding type.
        /// </summary>
        private const string BINDINGCONFIGURATION_HTTP = "UMSWsHttpBinding";
        private const string BINDINGCONFIGURATION_HTTPS = "UMSWsHttpsBinding";
        private const string BINDINGCONFIGURATION_TCP = "UMSNetTcpBinding";
        private const string BINDINGCONFIGURATION_BASICHTTP = "UMSBasicHttpBinding";
        private const string BINDINGCONFIGURATION_BASICHTTPs = "UMSBasicHttpsBinding";

        /// <summary>
        /// Http and Https both map to wsHttpBinding, and BasicHttp and BasicHttps both map to
        /// basicHttpBinding, so the result does not tell secure from plain.
        /// </summary>
        public static string GetBindingName(ServiceBindingType serviceBindingType) {
            switch (serviceBindingType)
            {
                case ServiceBindingType.Http:
                    return BINDING_WSHTTP;
                case ServiceBindingType.Https:
                    return BINDING_WSHTTP;
                case ServiceBindingType.Tcp:
                    return BINDING_TCP;
                case ServiceBindingType.BasicHttp:
                    return BINDING_BASICHTTP;
                case ServiceBindingType.BasicHttps:
                    return BINDING_BASICHTTP;
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }
        }

        /// <summary>
        /// Returns a distinct name for each of the five types; for example, BasicHttps gives
        /// UMSBasicHttpsBinding. This is the same string form that ServicesController passes to the
        /// WCF binding constructors.
        /// </summary>
        public static string GetBindingConfigurationName(ServiceBindingType serviceBindingType)
        {
            switch (serviceBindingType)
            {
                case ServiceBindingType.Http:
                    return BINDINGCONFIGURATION_HTTP;
                case ServiceBindingType.Https:
                    return BINDINGCONFIGURATION_HTTPS;
                case ServiceBindingType.Tcp:
                    return BINDINGCONFIGURATION_TCP;
                case ServiceBindingType.BasicHttp:
                    return BINDINGCONFIGURATION_BASICHTTP;
                case ServiceBindingType.BasicHttps:
                    return BINDINGCONFIGURATION_BASICHTTPs;
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }
        }
    }
}
