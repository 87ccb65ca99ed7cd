/*
 * Exposes the server's application-scope settings as static properties, each reading or writing a
 * string under a fixed key in the SettingsManager that CYLAVELServerSettingsModule holds at that
 * moment. Values are stored only as strings. Setters write numbers and enums as invariant-culture
 * integers, and getters parse them back with int.TryParse. Enum getters fall back to a default
 * from the library when the key is missing or unparsable, or when the lookup throws. Integer
 * getters fall back to 0 but let a lookup exception through. The keys match those written by
 * SecurityInitializer, ThrottlingInitializer and IncreasedTimeoutInitializer.
 */
using NORDABEX.UMS.Common.WcfServices;
using NORDABEX.UMS.Shared.Settings;
using System.Globalization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;

namespace CYLAVEL.Server.Settings.Controllers
{
    /// <summary>
    /// Untyped access to any application setting by name, including keys such as FileName or
    /// ArchiveMode that have no typed property below.
    /// </summary>
    public static class CYLAVELServerSettingsManager
    {
        /// <summary>
        /// Returns whatever string the manager holds for the name, with no parsing or default, so
        /// the caller has to handle a missing value.
        /// </summary>
        public static string GetApplicationSettingValue(string SettingName)
        {
            return CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, SettingName);
        }

        /// <summary>
        /// Writes the value verbatim. The typed getters only recover values that int.TryParse
        /// accepts, so "12.5" stored here reads back as 0 from an integer property.
        /// </summary>
        public static void SetApplicationSettingValue(string SettingName, string Value)
        {
            CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, SettingName, Value);
        }
    }

    /// <summary>
    /// Typed accessors over the same stored strings; every member throws if CYLAVELServerSettingsModule
    /// has not been initialized or has been reset.
    /// </summary>
    public static class WcfSettingsManager
    {
        /// <summary>
        /// Stored and returned as a plain string, with no URI check and no default.
        /// </summary>
        public static string BaseAddress
        {
            get
            {
                return CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "BaseAddress");
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "BaseAddress", value);
            }
        }

        /// <summary>
        /// Stored as the enum's integer value, so reads and writes round-trip through that number
        /// rather than the member name.
        /// </summary>
        public static ServiceBindingType ServiceBindingType
        {
            get
            {
                // BasicHttp is the fallback when the stored value is missing or not an
                // integer.
                ServiceBindingType bindingType = ServiceBindingType.BasicHttp;
                // The catch swallows any exception from the lookup, so even with no manager in the
                // module this getter returns BasicHttp instead of throwing.
                try
                {
                    int serviceBindingType;
                    // The cast does not check that the integer is a defined member, so a stored
                    // "99" comes back as (ServiceBindingType)99.
                    if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "ServiceBindingType"), out serviceBindingType))
                        bindingType = (ServiceBindingType)serviceBindingType;
                }
                catch { }
                return bindingType;
            }
            set
            {
                // Invariant culture keeps the output as plain digits that the getter's
                // int.TryParse accepts.
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "ServiceBindingType", ((int)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Follows the same pattern as ServiceBindingType: integer storage, an unchecked cast and
        /// any exception swallowed.
        /// </summary>
        public static WSMessageEncoding MessageEncoding
        {
            get
            {
                // Text is WSMessageEncoding's value 0, the same number SecurityInitializer stores,
                // so the fallback and the initialized value agree.
                WSMessageEncoding encoding = WSMessageEncoding.Text;
                try
                {
                    int encodingType;
                    if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "MessageEncoding"), out encodingType))
                        encoding = (WSMessageEncoding)encodingType;
                }
                catch { }
                return encoding;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "MessageEncoding", ((int)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        public static StoreLocation CertificateStoreLocation
        {
            get
            {
                // LocalMachine is StoreLocation value 2, matching the "2" SecurityInitializer
                // writes; a stored "1" would select CurrentUser instead.
                StoreLocation storeLocation = StoreLocation.LocalMachine;
                try
                {
                    int certificateLocation;
                    // Same unchecked cast as above: an integer outside StoreLocation's members is
                    // returned as is.
                    if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "CertificateStoreLocation"), out certificateLocation))
                        storeLocation = (StoreLocation)certificateLocation;
                }
                catch { }
                return storeLocation;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "CertificateStoreLocation", ((int)value).ToString(CultureInfo.InvariantCulture));
            }

        }

        public static StoreName CertificateStoreName
        {
            get
            {
                // My is StoreName value 5, matching the "5" SecurityInitializer writes.
                StoreName storeName = StoreName.My;
                try
                {
                    int certificateLocation;
                    if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "CertificateStoreName"), out certificateLocation))
                        storeName = (StoreName)certificateLocation;
                }
                catch { }
                return storeName;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "CertificateStoreName", ((int)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        public static X509FindType CertificateX509FindType
        {
            get
            {
                // FindByThumbprint is X509FindType value 0, matching the "0" SecurityInitializer
                // writes.
                X509FindType findType = X509FindType.FindByThumbprint;
                try
                {
                    int x509FindType;
                    if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "CertificateX509FindType"), out x509FindType))
                        findType = (X509FindType)x509FindType;
                }
                catch { }
                return findType;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "CertificateX509FindType", ((int)value).ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Returned exactly as stored, with no default and no trimming.
        /// </summary>
        public static string CertificateFindValue
        {
            get
            {
                return CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "CertificateFindValue");
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "CertificateFindValue", value);
            }
        }

        /// <summary>
        /// ThrottlingInitializer writes 16. A read returns 0 only when the key is absent or not an
        /// integer, for example "sixteen".
        /// </summary>
        public static int MaxConcurrentCalls
        {
            get
            {
                int maxConcurrentCalls;
                // Unlike the enum getters there is no try/catch here, so an exception from a
                // module without a manager reaches the caller.
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "MaxConcurrentCalls"), out maxConcurrentCalls))
                    return maxConcurrentCalls;
                else
                    return 0;
            }
            // Any int is accepted, including 0 or negative values, because nothing checks the
            // range before storing.
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentCalls", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// ThrottlingInitializer writes 10. Parsing and the 0 fallback work as in
        /// MaxConcurrentCalls.
        /// </summary>
        public static int MaxConcurrentSessions
        {
            get
            {
                int maxConcurrentSessions;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "MaxConcurrentSessions"), out maxConcurrentSessions))
                    return maxConcurrentSessions;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentSessions", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// ThrottlingInitializer writes 26.
        /// </summary>
        public static int MaxConcurrentInstances
        {
            get
            {
                int maxConcurrentInstances;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "MaxConcurrentInstances"), out maxConcurrentInstances))
                    return maxConcurrentInstances;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "MaxConcurrentInstances", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// ThrottlingInitializer writes 10 here and for SocketMaxConnections.
        /// </summary>
        public static int SocketListenBacklog
        {
            get
            {
                int socketListenBacklog;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "SocketListenBacklog"), out socketListenBacklog))
                    return socketListenBacklog;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "SocketListenBacklog", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        public static int SocketMaxConnections
        {
            get
            {
                int socketMaxConnections;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "SocketMaxConnections"), out socketMaxConnections))
                    return socketMaxConnections;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "SocketMaxConnections", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Whole seconds. SecurityInitializer writes 300, and IncreasedTimeoutInitializer raises a
        /// missing, unparsable or 300 value to 1200.
        /// </summary>
        public static int SendTimeoutSeconds
        {
            get
            {
                int sendTimeoutSeconds;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "SendTimeoutSeconds"), out sendTimeoutSeconds))
                    return sendTimeoutSeconds;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "SendTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// SecurityInitializer writes 60, and IncreasedTimeoutInitializer leaves this key alone.
        /// </summary>
        public static int OpenTimeoutSeconds
        {
            get
            {
                int openTimeoutSeconds;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "OpenTimeoutSeconds"), out openTimeoutSeconds))
                    return openTimeoutSeconds;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "OpenTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Also 60 from SecurityInitializer, and also left untouched by
        /// IncreasedTimeoutInitializer.
        /// </summary>
        public static int CloseTimeoutSeconds
        {
            get
            {
                int closeTimeoutSeconds;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "CloseTimeoutSeconds"), out closeTimeoutSeconds))
                    return closeTimeoutSeconds;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "CloseTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// SecurityInitializer writes 600, and IncreasedTimeoutInitializer replaces a missing,
        /// unparsable or 600 value with 1200.
        /// </summary>
        public static int ReceiveTimeoutSeconds
        {
            get
            {
                int receiveTimeoutSeconds;
                if (int.TryParse(CYLAVELServerSettingsModule.CYLAVELSettingsManager.GetSettingValue(SettingsType.Application, "ReceiveTimeoutSeconds"), out receiveTimeoutSeconds))
                    return receiveTimeoutSeconds;
                else
                    return 0;
            }
            set
            {
                CYLAVELServerSettingsModule.CYLAVELSettingsManager.SetSettingValue(SettingsType.Application, "ReceiveTimeoutSeconds", value.ToString(CultureInfo.InvariantCulture));
            }
        }
    }
}
