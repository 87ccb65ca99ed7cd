using System;
using System.Configuration;

namespace Soltera.Utilities.Configuration
{
    /// <summary>
    /// File for the configuration based utilities.
    /// </summary>
    /// <created>05/01/2010</created>
    public static class ConfigurationHelper
    {
        public static string AppSettings(string sKey, string sDefault)
        {
            string value = ConfigurationManager.AppSettings[sKey];
            
            // An empty setting counts as missing, so "" also returns sDefault.
            if (string.IsNullOrEmpty(value))
            {
                return sDefault;
            }

            return value;
        }

        public static string AppSettings(string sKey)
        {
            return AppSettings(sKey, null);
        }

        public static string RequiredAppSettings(string skey)
        {
            // Throws when the key is absent or its value is empty.
            string value = AppSettings(skey, null);
            if (value == null)
            {
                throw new Exception(string.Format("Required key \"{0}\" is not found", skey));
            }
            return value;
        }

        /// <summary>
        /// Retrieves the requested application setting of the specified type, raising an exception if
        /// the setting is not configured.
        /// </summary>
        /// <param name="sKey">the key</param>
        /// <returns>the application setting</returns>
        /// <exception cref="Exception">if the setting is missing</exception>
        public static T RequiredAppSettings<T>(string sKey)
        {
            T value = AppSettings<T>(sKey, default(T));
            // default(T) counts as missing, so a configured 0 or false for a value type also
            // throws.
            if (value == null || value.Equals(default(T)))
            {
                throw new Exception(string.Format("Missing required key \"{0}\"", sKey));
            }
            return value;
        }

        /// <summary>
        /// Convert the given application setting to the appropriate type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static T AppSettings<T>(string sKey,T defaultValue)
        {
            // Text that fails to convert yields defaultValue rather than an exception.
            string s = AppSettings(sKey);
            return ObjectHelper.ConvertFromString<T>(s, defaultValue);
        }
    } // end of class definition
}
