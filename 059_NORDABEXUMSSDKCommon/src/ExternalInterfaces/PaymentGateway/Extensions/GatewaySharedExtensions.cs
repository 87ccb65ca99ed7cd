/*
 * Extension helpers shared by the gateway code. They copy objects through a Newtonsoft.Json round
 * trip, parse JSON strings, build name/value form fields, and assemble relay and API endpoint
 * addresses from a base address.
 */
using Nordabex.Ums.Wcf.Infrastructure.Shared;
using NORDABEX.UMS.Shared.Models.Payments;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway.Extensions
{
    public static class GatewaySharedExtensions
    {
        /// <summary>
        /// Copies o into a new T1 by serializing it to JSON and reading it back, so only members
        /// with matching JSON names carry over. Any exception in either step is swallowed and
        /// returns null.
        /// </summary>
        public static T1 Cast<T1>(this object o) where T1 : class, new()
        {
            try { return JsonConvert.DeserializeObject<T1>(JsonConvert.SerializeObject(o)); }
            catch { return default(T1); }
        }

        public static PaymentFormFieldDto CreateField<T>(this object o, string name, T value)
        {
            return new PaymentFormFieldDto() { Name = name, Value = (value != null) ? value.ToString() : null };
        }

        public static Uri GetPostbackPayUri(this string RelayServerURL, bool testWebPost, string productionEndpoint, string testEndpoint)
        {
            if (RelayServerURL == null) throw new ArgumentNullException("RelayServerUri");

            var uriBuilder = new UriBuilder(RelayServerURL);
            // The slash makes the endpoint a new path segment: a path /relay with endpoint pay
            // becomes /relay/pay rather than /relaypay.
            if (!uriBuilder.Path.EndsWith("/")) uriBuilder.Path += "/";

            if (!testWebPost) uriBuilder.Path += productionEndpoint;
            else uriBuilder.Path += testEndpoint;

            return uriBuilder.Uri;
        }

        public static string ToStripeHostAddress(this string hostAddress)
        {
            hostAddress = WcfUtilities.EnsureTrailingSlash(hostAddress);
            // Adds an api segment unless the address already ends in api/. An address ending /pay/
            // becomes /pay/api/, and calling it again leaves that unchanged.
            if (!hostAddress.EndsWith("api/"))
                hostAddress = WcfUtilities.EnsureTrailingSlash(WcfUtilities.CombineUrl(hostAddress, "api"));
            return hostAddress;
        }

        public static T DeserializeObject<T>(this string serializedObject)
        {
            return JsonConvert.DeserializeObject<T>(serializedObject);
        }
    }
}
