/*
 * Stores the client's WCF connection settings as Application entries in
 * UMSClientSettingsModule.UMSSettingsManager and turns them into a Binding. Binding kind and
 * message encoding are kept as integer text and cast back to their enums, falling back to Http and
 * Text. Timeouts are whole seconds, and 0 or unreadable text leaves the binding's own value.
 * CreateClientBinding reads these properties each time it is called, so changes take effect for
 * bindings created afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Shared.Settings;

namespace NORDABEX.UMS.Client.Settings.Controllers
{
    public static class WcfSettingsManager
    {

        /// <summary>
        /// Starts with an empty, writable list that RequestWcfClientExports handlers can add
        /// assemblies to.
        /// </summary>
        public class RequestWcfClientExportsEventArgs : EventArgs
        {
            public ICollection<Assembly> Assemblies { get; private set; }

            public RequestWcfClientExportsEventArgs()
            {
                this.Assemblies = new List<Assembly>();
            }
        }

        public static event EventHandler<RequestWcfClientExportsEventArgs> RequestWcfClientExports;

        public static void Initialize()
        {
            var eventHandler = RequestWcfClientExports;
            var eventArgs = new RequestWcfClientExportsEventArgs();
        }

        //Wcf Settings
        public static string ServerBaseAddress
        {
            // Both accessors call UMSSettingsManager directly, so a null manager throws
            // NullReferenceException here.
            get { return UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "ServerBaseAddress"); }
            set { UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "ServerBaseAddress", value); }
        }

        public static ServiceBindingType ServiceBindingType
        {
            get
            {
                // Http is returned when the text is missing or non-numeric, or when the read
                // throws; the empty catch swallows any exception, including a
                // NullReferenceException from a null UMSSettingsManager.
                var serviceBindingType = ServiceBindingType.Http;

                try
                {
                    int value;
                    // The cast does no range check: a number with no matching member is returned
                    // as is and later makes CreateClientBinding throw NotImplementedException.
                    if (int.TryParse(UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "ServiceBindingType"), out value))
                        serviceBindingType = ((ServiceBindingType)value);
                }
                catch
                {
                }

                return serviceBindingType;
            }
            set
            {
                // Stored as the enum's underlying integer in invariant text, the form the getter
                // parses back.
                UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "ServiceBindingType", ((Int32)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        public static WSMessageEncoding MessageEncoding
        {
            get
            {
                // WSMessageEncoding has Text = 0 and Mtom = 1, so a stored 1 selects Mtom, and
                // anything unreadable keeps Text.
                var messageEncoding = WSMessageEncoding.Text;

                try
                {
                    int value;
                    if (int.TryParse(UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "MessageEncoding"), out value))
                        messageEncoding = ((WSMessageEncoding)value);
                }
                catch
                {
                }

                return messageEncoding;
            }
            set
            {
                UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "MessageEncoding", ((Int32)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        public static int SendTimeoutSeconds
        {
            get
            {
                int timeout;
                // Missing or non-numeric text returns 0, which CreateClientBinding treats as
                // keeping the binding's own timeout; negative numbers are returned too and are
                // likewise ignored there.
                if (int.TryParse(UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "SendTimeoutSeconds"), out timeout))
                {
                    return timeout;
                }
                return 0;
            }
            set
            {
                UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static int OpenTimeoutSeconds
        {
            get
            {
                int timeout;
                if (int.TryParse(UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "OpenTimeoutSeconds"), out timeout))
                {
                    return timeout;
                }
                return 0;
            }
            set
            {
                UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "OpenTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static int CloseTimeoutSeconds
        {
            get
            {
                int timeout;
                // Same rule as the other timeouts: 45 returns 45, abc returns 0.
                if (int.TryParse(UMSClientSettingsModule.UMSSettingsManager.GetSettingValue(SettingsType.Application, "CloseTimeoutSeconds"), out timeout))
                {
                    return timeout;
                }
                return 0;
            }
            set
            {
                UMSClientSettingsModule.UMSSettingsManager.SetSettingValue(SettingsType.Application, "CloseTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Creates the client binding based on the current settings.
        /// </summary>
        /// <returns>The client binding.</returns>
        public static Binding CreateClientBinding()
        {
            Binding binding;
            // ServiceBindingType is read once for the switch; each string passed to a binding
            // constructor selects a named binding configuration from the application
            // configuration.
            switch (ServiceBindingType)
            {
                case ServiceBindingType.BasicHttp:
                    binding = new BasicHttpBinding("UMSBasicHttpBinding")
                    {
                        MessageEncoding = MessageEncoding
                    };
                    break;
                case ServiceBindingType.BasicHttps:
                    binding = new BasicHttpBinding("UMSBasicHttpsBinding")
                    {
                        MessageEncoding = MessageEncoding
                    };
                    break;
                case ServiceBindingType.Tcp:
                    // NetTcpBinding gets no MessageEncoding, so the stored encoding applies only
                    // to the HTTP bindings.
                    binding = new NetTcpBinding("UMSNetTcpBinding");
                    break;
                case ServiceBindingType.Http:
                    binding = new WSHttpBinding("UMSWsHttpBinding")
                    {
                        MessageEncoding = MessageEncoding
                    };
                    break;
                case ServiceBindingType.Https:
                    binding = new WSHttpBinding("UMSWsHttpsBinding")
                    {
                        MessageEncoding = MessageEncoding
                    };
                    break;
                default:
                    // Reached for stored numbers with no matching case; ToString of an undefined
                    // enum value gives the bare number, which becomes the exception message.
                    throw new NotImplementedException(ServiceBindingType.ToString());
            }

            int secondsTimeout = SendTimeoutSeconds;
            // Only positive values override: 90 becomes new TimeSpan(0, 0, 90), which is 1 minute
            // 30 seconds, while 0 keeps whatever the named configuration or binding default set.
            if (secondsTimeout > 0)
            {
                binding.SendTimeout = new TimeSpan(0, 0, secondsTimeout);
            }

            secondsTimeout = OpenTimeoutSeconds;
            if (secondsTimeout > 0)
            {
                binding.OpenTimeout = new TimeSpan(0, 0, secondsTimeout);
            }

            // Each timeout is applied on its own, so setting only CloseTimeoutSeconds changes only
            // CloseTimeout.
            secondsTimeout = CloseTimeoutSeconds;
            if (secondsTimeout > 0)
            {
                binding.CloseTimeout = new TimeSpan(0, 0, secondsTimeout);
            }

            return binding;
        }

    }
}
