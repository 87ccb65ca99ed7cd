using System;
using System.Collections.Generic;
using System.Net;
using Nordabex.Extensions;
using Nordabex.Extensions.Attributes;
using Nordabex.Extensions.Http;
using Program.Tests.Payments;
using Xunit;

namespace Program.Tests.Foundation
{
    public class NordabexExtensionsTests
    {
        // As the LormeRex payment services API deletes a customer's bank account: the segment is
        // URL-encoded into the resource under the base path, and a refusal comes back as
        // HttpResponseStatusException carrying the status and the reply body.
        [Fact]
        public void RestCall_FillsUrlSegmentsUnderTheBasePath_AndARefusalThrowsWithStatusAndBody()
        {
            using (var api = new DecliningGatewayStandIn("application/json", "{\"error\":\"no such account\"}", status: 404))
            {
                var client = new RestApiHttpClient(api.Url + "api");
                var segments = new Dictionary<string, string> { { "customer_id", "cus 1" } };

                var ex = Assert.Throws<HttpResponseStatusException>(
                    () => client.DeleteAsync<object, bool>("/customers/{customer_id}/bank-accounts", urlSegments: segments).GetAwaiter().GetResult());

                Assert.Equal("/api/customers/cus%201/bank-accounts", api.LastPath);
                Assert.Equal(HttpStatusCode.NotFound, ex.StatusCode);
                Assert.Equal("{\"error\":\"no such account\"}", ex.Message);
            }
        }

        // Applied with no scheme arguments, the URL check takes any absolute URL and still
        // rejects text that is not one.
        [Fact]
        public void UrlAttributeWithNoSchemes_AcceptsAnAbsoluteUrl_AndRejectsOtherText()
        {
            var attribute = new NordabexUrlAttribute();

            Assert.True(attribute.IsValid("https://pay.example.com/checkout"));
            Assert.False(attribute.IsValid("checkout page"));
        }

        // LormeRex sends report dates as Unix seconds and reads dispute dates back from them.
        [Fact]
        public void UnixTimestamp_CountsSecondsSinceTheEpochInUtc_AndToDateReadsThemBack()
        {
            var utc = new DateTime(2024, 3, 5, 14, 7, 9, DateTimeKind.Utc);

            Assert.Equal(1709647629, utc.ToUnixTimestamp());
            Assert.Equal(1709647629, utc.ToLocalTime().ToUnixTimestamp());
            Assert.Equal(utc, 1709647629.ToDate());
        }
    }
}
