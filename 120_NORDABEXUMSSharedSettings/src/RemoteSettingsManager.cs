using System;
using System.Net;
using RestSharp;

namespace NORDABEX.UMS.Shared.Settings
{
    /// <summary>
    /// This class loads remote settings from a service.  If the service is unavailable, it will transparently return a local copy of the settings
    /// This class is static and does not require MEF init.
    /// This is because you may need the Database conneciton string, or MEF to instantiate and init, and it would cause a cicular dependency to make remote settings
    /// a MEF init, as it must be loaded after MEF
    /// </summary>
    public static class RemoteSettingsManager
    {
        //a cache copy, so once the network call succeeds everyone will read the cache version
        private static RemoteSettingsData inMemoryCache = null;

        /// <summary>
        /// Returns the cached copy once a fetch has succeeded; until then every call tries the
        /// network again and returns fresh defaults on failure.
        /// </summary>
        public static RemoteSettingsData GetRemoteSettings()
        {
            //if we already have in memory cache, use that.
            //if the network request failed, a local copy is returned and the request is made again on the next call
            return inMemoryCache ?? MakeNetworkRequestToLoadRemoteSettings();
        }

        /// <summary>
        /// Only an HTTP 200 response is cached. Other statuses, timeouts and network errors return
        /// defaults without caching, so the fetch is retried on the next call.
        /// </summary>
        private static RemoteSettingsData MakeNetworkRequestToLoadRemoteSettings()
        {
            var client = new RestClient(GetRemoteSettingsUri());
            var request = new RestRequest("/", Method.GET)
            {
                Timeout = 5000
            };
            var response = client.Execute<RemoteSettingsData>(request);
            if (response.StatusCode != HttpStatusCode.OK)
                return new RemoteSettingsData();
            // An OK response whose body did not deserialize still caches defaults, so no retry
            // follows in that case.
            inMemoryCache = response.Data ?? new RemoteSettingsData();
            return inMemoryCache;
        }

        /// <summary>
        /// Reads the service address from application settings and rewrites the stored value to the
        /// default when it is missing, malformed or the older address.
        /// </summary>
        private static Uri GetRemoteSettingsUri()
        {
            Uri nordabexUri = new Uri("https://functions.vendor.example/api/remote-settings");
            Uri uri = new Uri(@"https://functions.paygateway.example/api/remote-settings");
            try
            {
                var setting = SettingsManager.DefaultSettingsManager.GetSettingValue(SettingsType.Application, "RemoteSettingsUri");
                bool isNull = string.IsNullOrWhiteSpace(setting);
                //it has a value, but is not a well formed uri
                bool isNotWellFormedUri = !Uri.IsWellFormedUriString(setting, UriKind.Absolute);
                //check for the old nordabex url
                bool value = setting.Equals(nordabexUri.AbsoluteUri);
                //reset to the default value if any of the checks match
                if (isNull || isNotWellFormedUri || value)
                {
                    SetRemoteSettingsUri(uri);
                    return uri;
                }
                else
                {
                    return new Uri(setting);
                }
            }
            catch
            {
                // Any failure reading settings falls back to the default address and tries to
                // store it.
                SetRemoteSettingsUri(uri);
                return uri;
            }
        }

        private static void SetRemoteSettingsUri(Uri uri)
        {
            try
            {
                // A failure to save is ignored; the default address is still used for this call.
                SettingsManager.DefaultSettingsManager.SetSettingValue(SettingsType.Application, "RemoteSettingsUri", uri.ToString());
            }
            catch { }
        }
    }
}
