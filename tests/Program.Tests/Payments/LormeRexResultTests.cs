using Newtonsoft.Json;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.LormeRex;
using Nordabex.Providers.Payments.LormeRex.Models;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// LormeRex's reading of a processed charge, as the back end sends it, into the billing system's
    /// authorization result.
    /// </summary>
    public class LormeRexResultTests
    {
        [Fact]
        public void DeclinedCharge_BecomesAnUnsuccessfulAuthorization()
        {
            const string declined = "{\"id\":\"ch_1\",\"status\":\"failed\",\"failure_code\":\"card_declined\","
                + "\"failure_message\":\"Your card was declined.\",\"outcome\":{\"type\":\"issuer_declined\"},"
                + "\"metadata\":{\"invoice\":\"77\"}}";
            var charge = JsonConvert.DeserializeObject<StripePaymentResult>(declined);

            PaymentAuthorizationResult result = charge.ToPaymentAuthorizationResult(true);

            Assert.False(result.Success);
            Assert.Equal("Your card was declined.", result.ErrorMessage);
            Assert.Equal("issuer_declined", result.Result);
            Assert.Equal("ch_1", result.TransactionId);
            Assert.True(result.TestMode);
            Assert.Contains("card_declined", result.Response);
        }
    }
}
