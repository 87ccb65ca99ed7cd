using System;
using System.Collections.Generic;
using System.Web;
using NORDABEX.UMS.Cityworks.Shared.Models;
using NORDABEX.UMS.ExceptionManager;
using NORDABEX.UMS.SDK.Common.Utils;
using NORDABEX.UMS.Shared.Models;
using Newtonsoft.Json;

namespace NORDABEX.UMS.Cityworks.Shared.Utils
{
    public static class CityworksUtils
    {
        /// <summary>
        /// Placeholder order is fixed: {0} is the encoded query parameter when given, then LocationID
        /// and CustomerID, so with no parameter the account fills {0} and {1}.
        /// </summary>
        public static string GetUrl (string baseUrl, string endpointUri, Account account = null, object queryParam = null)
        {
            var urlParams = new List<string>();
            if (queryParam != null)
            {
                // Strings are encoded as-is; other objects are JSON-serialised first, e.g. an int
                // array becomes "[1,2]", encoded "%5b1%2c2%5d".
                urlParams.Add(HttpUtility.UrlEncode((queryParam is string) ? (string) queryParam : JsonConvert.SerializeObject(queryParam)));
            }
            if (account != null)
            {
                urlParams.Add(account.LocationID.ToString());
                urlParams.Add(account.CustomerID.ToString());
            }

            // baseUrl is expected to end in "/" already, since endpoints have no leading slash;
            // string.Format throws if the template wants more arguments than supplied.
            var endpointUrl = baseUrl + string.Format(endpointUri, urlParams.ToArray());
            Publisher.Debug("Cityworks URL: " + endpointUrl);

            return endpointUrl;
        }

        public static CityworksConfiguration DeserializeCityworksConfiguration(string serializedConfig)
        {
            var cityworkConfig = ObjectSerializer.DeserializeFromXml<CityworksConfiguration>(serializedConfig);
            // Throws if BaseUrl is missing from the XML; the caller catches that and reports
            // BaseUrlNotFound.
            cityworkConfig.BaseUrl = EnsureTrailingForwardSlash(cityworkConfig.BaseUrl.Trim());
            return cityworkConfig;
        }

        /// <summary>
        /// Method used to get data for the Service Provider configuration
        /// In the configuration XML will contain all of the user/password information for the service provider
        /// This will likely be deserialized into custom models specific to your implementation that are defined in the services project.
        /// </summary>
        /// <param name="getProviderFunc">
        /// A func (passed from the server) that returns the current service provider configuration of the current service provider the user is logged into via the UI.
        /// </param>
        /// <returns>
        /// A fully populated Service Provider configuration model is returned, this will be used to access/consume
        /// the resource you are integrating with.
        /// </returns>
        public static CityworksConfiguration GetCityworksConfiguration(Func<WorkOrderProvider<object>> getProviderFunc)
        {
            WorkOrderProvider<object> externalInterfaceProvider;

            try
            {
                // Any failure fetching the provider is logged and reported as a missing base URL,
                // hiding the original exception.
                externalInterfaceProvider = getProviderFunc.Invoke();
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
                throw new Exception(CityworksResources.BaseUrlNotFound);
            }

            CityworksConfiguration cityworksConfiguration = null;

            // Load the Service Provider configuration from the XML
            try
            {
                // Any failure here, such as a null provider, is logged and the config stays null.
                cityworksConfiguration = DeserializeCityworksConfiguration(externalInterfaceProvider.ProviderConfiguration);
            }
            catch (Exception ex)
            {
                Publisher.Publish(ex);
            }

            // Check the configuration to see if we were able to get the BaseUrl from the serialized configuration, if not throw an exception.
            if (string.IsNullOrWhiteSpace(cityworksConfiguration?.BaseUrl))
            {
                throw new Exception (CityworksResources.BaseUrlNotFound);
            }

            // Check the configuration to ensure the BaseUrl if valid, if not throw an exception.
            if (!UriUtils.IsValidUri(cityworksConfiguration.BaseUrl, UriKind.Absolute))
            {
                throw new Exception(CityworksResources.BaseUrlInvalidFormat);
            }

            // Check the configuration to see if we were able to get the ApiToken from the serialized configuration, if not throw an exception.
            if (string.IsNullOrWhiteSpace(cityworksConfiguration?.ApiToken))
            {
                throw new Exception (CityworksResources.ApiTokenNotFound);
            }

            Publisher.Debug("Retrieved Cityworks service provider configuration successfully.");

            return cityworksConfiguration;
        }

        /// <summary>
        /// Ensures that the Value passed in ends with a / character; a null, empty or whitespace value is returned unchanged.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string EnsureTrailingForwardSlash (string value)
        {
            // Whitespace-only values come back untouched rather than becoming "/".
            if (string.IsNullOrWhiteSpace(value) || value.EndsWith("/"))
            {
                return value;
            }

            return value + "/";
        }
    }
}
