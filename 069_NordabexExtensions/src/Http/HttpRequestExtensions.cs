/*
 * Stores and reads a per-request timeout in HttpRequestMessage.Properties under one fixed key, so
 * any code holding the request can read it back with GetTimeout. RestApiHttpClient sets it when it
 * has a Timeout configured.
 */
using System;
using System.Net.Http;

namespace Nordabex.Extensions.Http
{
    public static class HttpRequestExtensions
    {
        private const string TimeoutPropertyKey = "RequestTimeout";

        public static void SetTimeout(this HttpRequestMessage request, TimeSpan? timeout)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            request.Properties[TimeoutPropertyKey] = timeout;
        }

        public static TimeSpan? GetTimeout(this HttpRequestMessage request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }

            object value;
            // A stored null, or a value of another type under the key, gives null. A TimeSpan?
            // that has a value is boxed as a plain TimeSpan and so passes the is check.
            if (request.Properties.TryGetValue(TimeoutPropertyKey, out value)
                && value is TimeSpan)
            {
                TimeSpan timeout = (TimeSpan)value;
                return timeout;
            }

            return null;
        }
    }
}
