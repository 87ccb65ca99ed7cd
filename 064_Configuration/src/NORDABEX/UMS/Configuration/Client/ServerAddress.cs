using System.ComponentModel;
namespace NORDABEX.UMS.Configuration.Client
{
    using System;
    using System.Globalization;
    using Common.WcfServices;

    using NORDABEX.UMS.Configuration.TypeConverters;
    /// <summary>
    /// A simple class to represent the server that hosts all of the settings information.
    /// </summary>
    [TypeConverter(typeof(ServerAddressConverter))]
    public class ServerAddress
    {
        /// <summary>
        /// Gets or sets the binding used to communicate with the UMS server
        /// </summary>
        [RefreshProperties(RefreshProperties.All), DisplayName("Binding Type"),
        Description("The service binding that the UMS server is configured to use.  The possible values are http, basic http, https, and tcp.")]
        public ServiceBindingType BindingType { get; set; }
        /// <summary>
        /// Gets or sets the host name of the UMS server
        /// </summary>
        [RefreshProperties(RefreshProperties.All), DisplayName("Host Name"),
        Description("The host name of the UMS server.  This can be a network name, an url, or an IP address.")]
        public string Host { get; set; }
        /// <summary>
        /// Gets or sets the port that the UMS server is listening on.
        /// </summary>
        [DisplayName("Port"), Description("The port that the UMS server is listening on.")]
        [RefreshProperties(RefreshProperties.All)]
        public ushort Port { get; set; }

        /// <summary>
        /// Gets or sets the sub path for the UMS server.
        /// </summary>
        [DisplayName("Path"), Description("The sub path of the UMS server listening address.")]
        [RefreshProperties(RefreshProperties.All)]
        public string Path { get; set; }

        /// <summary>
        /// A new Uri is built on every read from the current scheme, host, port and path. It is
        /// hidden from the grid and from designer serialization.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Uri Uri { get { return new UriBuilder(this.Scheme, this.Host, this.Port, this.Path).Uri; } }

        public override string ToString()
        {
            // When the host or path is missing, the formatted string is used and no Uri is built.
            if (String.IsNullOrEmpty(Host) || String.IsNullOrEmpty(Path))
                return SafeToString();
            // Building the Uri can throw for a malformed host. Any exception falls back to the
            // formatted string, so ToString does not throw from here.
            try
            {
                return UriToString();
            }
            catch
            {
                return SafeToString();
            }
        }

        private String UriToString()
        {
            return Uri.ToString();
        }

        private String SafeToString()
        {
            // For example, Host "srv", Port 8080 and Path "ums" give "<scheme>://srv:8080/ums".
            // The port is written in invariant culture.
            return String.Format("{0}://{1}:{2}/{3}", Scheme, Host,
                                 Port.ToString(CultureInfo.InvariantCulture),
                                 Path);
        }

        /// <summary>
        /// The scheme comes only from the binding type, through GetDefaultScheme.
        /// </summary>
        private string Scheme { get { return BindingType.GetDefaultScheme(); } }
    }
}
