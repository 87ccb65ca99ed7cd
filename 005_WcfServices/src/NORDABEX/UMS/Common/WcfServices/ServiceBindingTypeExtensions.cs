/*
 * Maps each binding type to the default URI scheme for its endpoint address.
 */
namespace NORDABEX.UMS.Common.WcfServices
{
    using System;
    public static class ServiceBindingTypeExtensions
    {
        public static string GetDefaultScheme(this ServiceBindingType serviceBindingType)
        {
            switch (serviceBindingType)
            {
                // Basic variants share the scheme of their plain counterpart.
                case ServiceBindingType.Http:
                case ServiceBindingType.BasicHttp:
                    return "http";
                case ServiceBindingType.Https:
                case ServiceBindingType.BasicHttps:
                    return "https";
                case ServiceBindingType.Tcp:
                    return "net.tcp";
                // None (-1), or any undeclared integer cast to the enum, throws; the message is
                // that value's name or number.
                default:
                    throw new NotImplementedException(serviceBindingType.ToString());
            }
        }
    }
}
