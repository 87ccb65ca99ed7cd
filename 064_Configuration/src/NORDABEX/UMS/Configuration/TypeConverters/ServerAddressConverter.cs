/*
 * Turns a string or a Uri into a ServerAddress, and as an ExpandableObjectConverter it also
 * exposes the address's sub-properties. The input first becomes an absolute Uri. Its scheme then
 * picks the binding, and its host, escaped path and port are copied into a new ServerAddress.
 * Input that gives no Uri produces a fixed localhost address and does not fall through to the base
 * conversion.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Configuration.Client;

namespace NORDABEX.UMS.Configuration.TypeConverters
{
    /// <summary>
    /// Converts strings and URIs to a ServerAddress.
    /// </summary>
    public class ServerAddressConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Determines if this converter can convert an object in the given source type
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The base class answers for any other source type.
            return sourceType == typeof (string) || sourceType == typeof (Uri) || base.CanConvertFrom(context, sourceType);
        }


        /// <summary>
        /// Converts the value to the output specified
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Stays null for null input, empty strings, strings that fail to parse, and any other
            // type, all of which lead to the default address.
            Uri result = null;
            if(value is Uri)
                result = (Uri)value;
            else if (value is string)
            {
                var s = (string)value;
                if (!string.IsNullOrEmpty(s))
                {
                    try
                    {
                        // The string constructor throws on relative or malformed text such as
                        // "umsserver". The empty catch leaves result null, so the default address
                        // is returned.
                        result = new Uri(s);

                    }
                    catch
                    {
                    }
                }
            }
            if (result != null)
            {
                ServiceBindingType binding = ServiceBindingType.Http;
                // Any scheme other than https, tcp or net.tcp maps to http.
                switch (result.Scheme)
                {
                    case "https":
                        binding = ServiceBindingType.Https;
                        break;
                    case "tcp":
                    case "net.tcp":
                        binding = ServiceBindingType.Tcp;
                        break;
                }

                // Uri.Port is -1 when a scheme has no default port, so the port becomes 0. A known
                // scheme with no explicit port, such as https, gets its default port of 443.
                var service = new ServerAddress
                                  {
                                      BindingType = binding,
                                      Host = result.Host,
                                      Path = result.GetComponents(UriComponents.Path, UriFormat.UriEscaped),
                                      Port = result.Port > 0 ? Convert.ToUInt16(result.Port) : (ushort)0
                                  };
                return service;
            }
            // by default just return a default...
            var defaultServer = new ServerAddress
                                    {
                                        BindingType = ServiceBindingType.Http,
                                        Host = "localhost",
                                        Path = "umsserver",
                                        Port = 80
                                    };
            // Returned for every value that did not give a Uri, including non-string and non-Uri
            // values.
            return defaultServer;
        }
    }
}
