/*
 * Holds the client's connection and feature settings, with component-model attributes that give
 * each property a display name, category and description, and with ServerAddress as the default
 * property. The service counts and the PIV flag are kept as invariant-culture strings: their
 * setters format the value and their getters parse it again on every read, returning 0 or false
 * when nothing usable is stored. The ServerAddress setter stores the first value as it is, and
 * after that it keeps an https binding even when the new address asks for http.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Configuration.TypeConverters;

namespace NORDABEX.UMS.Configuration.Client
{
	[DefaultProperty("ServerIP")]
	public class ClientSettings
	{
		/// <summary>
		/// Stays null until TotalServices is set, so the getter returns 0 before any assignment.
		/// </summary>
		private string strTotalServices;
		private string strTotalMeteredServices;
		/// <summary>
		/// Holds "True" or "False" once set through UsePIVAuthentication, and null before that.
		/// </summary>
		private string strUsePIVAuthentication;

		public ClientSettings()
		{
		}
        
		[DisplayName("Server Address")]
		[Category("Server Address")]
		[Description("The base address on which UMS Server is listening.")]
		public ServerAddress ServerAddress
        {
            get
            {
                return _ServerAddress;
            }
            set
            {
                // The first assignment is stored without any binding check.
                if (_ServerAddress == null)
                {
                    _ServerAddress = value;
                    return;
                }
                // Once the address uses https, an incoming http address is switched back to
                // https. This changes the incoming object itself before it is stored.
                if (_ServerAddress.BindingType == ServiceBindingType.Https && value.BindingType == ServiceBindingType.Http)
                    value.BindingType = ServiceBindingType.Https;
                // For example, if the stored address is https and the new one is http, the new
                // object is stored with its binding changed to Https.
                _ServerAddress = value;
            }
        }
        /// <summary>
        /// Null until ServerAddress is first assigned.
        /// </summary>
        private ServerAddress _ServerAddress;

        [DisplayName("Service Message Encoding")]
        [Category("Server Configuration")]
		[Description("The type of message encoding that the UMS Server is using.")]
		public WSMessageEncoding MessageEncoding {get;set;}

		[DisplayName("Open Timeout")]
		[Category("Server Configuration")]
		[Description("The timeout for opening a connection to the UMS server.")]
		public int OpenTimeoutSeconds { get; set; }

		[DisplayName("Close Timeout")]
		[Category("Server Configuration")]
		[Description("The timeout for closing a connection to the UMS server.")]
        public int CloseTimeoutSeconds { get; set; }
        
		[DisplayName("Send Timeout")]
		[Category("Server Configuration")]
		[Description("The timeout for a single server operation to complete.")]
        public int SendTimeoutSeconds { get; set; }

        [Category("Services")]
		[DisplayName("Total Services")]
		[Description("Number of services that will be exported in bill to file.")]
		public int TotalServices
		{
			get
			{
				int value;
				// TryParse fails on null, empty or non-numeric text, so an unset value or text
				// such as "abc" reads as 0.
				if(!Int32.TryParse(strTotalServices, out value))
				{
					value = 0;
				}
				return value;
			}
			// For example, 12 is stored as "12".
			set { strTotalServices = value.ToString(CultureInfo.InvariantCulture); }
		}

		[Category("Services")]
		[DisplayName("Total Metered Services")]
		[Description("Number of metered services that will be exported in bill to file.")]
		public int TotalMeteredServices
		{
			get
			{
				int value;
				// This works the same way as TotalServices: a missing or unparseable string reads
				// as 0.
				if(!Int32.TryParse(strTotalMeteredServices, out value))
				{
					value = 0;
				}
				return value;
			}
			set { strTotalMeteredServices = value.ToString(CultureInfo.InvariantCulture); }
		}

		[Category("Security")]
		[DisplayName("Use PIV Card Authentication")]
		[Description("Enable special authentication for PIV cards instead of traditional Windows password authentication.")]
		public bool UsePIVAuthentication
		{
			get
			{
				bool value;
				// Boolean.TryParse ignores case, so "true" and "True" both parse, while null or
				// any other text gives false.
				if (!Boolean.TryParse(strUsePIVAuthentication, out value))
				{
					value = false;
				}
				return value;
			}
			set { strUsePIVAuthentication = value.ToString(CultureInfo.InvariantCulture); }
		}

		/// <summary>
		/// UriTypeConverter lets this Uri be converted to and from text.
		/// </summary>
		[Category("Updates")]
		[DisplayName("Updates Url")]
		[Description("Url on the Server that publishes Client updates.")]
		[TypeConverter(typeof(System.UriTypeConverter))]
		public Uri UpdatesUri { get; set; }
	}
}
