/*
 * Calls SolteraUtils.Execute with post data built by SolteraSetting against a local server that
 * returns a JSON reply. It checks the form fields posted to the given resource path and how the
 * typed SolteraResponse reads the reply.
 */
using System.Web;
using Nordabex.Ums.PaymentProviders.Soltera.Shared;
using Xunit;

namespace Program.Tests.Payments
{
    public class SolteraUtilsTests
    {
        // As the PAX terminal view model reissues a fee: the default post data carries the
        // credentials, type and JSON format, and the JSON reply's flags read back as "1"/"0".
        [Fact]
        public void Execute_PostsTheDefaultFieldsToTheResource_AndNormalizesTheReplyFlags()
        {
            // The flags arrive as the strings "false" and "true" and the amount as a JSON number;
            // the response gives them back as "0", "1" and 1.25m.
            const string reply = "{\"transaction_id\":\"T-7\",\"error\":\"false\",\"transaction_approved\":\"true\",\"transaction_amount\":1.25}";
            using (var gateway = new DecliningGatewayStandIn("application/json", reply))
            {
                // HostAddress is the server's own Url, so the request reaches it with exactly the
                // resource path passed to Execute.
                var setting = new SolteraSetting { HostAddress = gateway.Url, AccountID = "ACC-1", ApiKey = "KEY-1" };
                var data = setting.CreateDefaultPostDataJsonResponse("SALE");

                var response = SolteraUtils.Execute<SolteraResponse>(setting, "/api/qsapi/3.8", data);

                var sent = HttpUtility.ParseQueryString(gateway.LastBody);
                Assert.Equal("/api/qsapi/3.8", gateway.LastPath);
                Assert.Equal("ACC-1", sent["account_id"]);
                Assert.Equal("KEY-1", sent["api_accesskey"]);
                Assert.Equal("SALE", sent["transaction_type"]);
                Assert.Equal("JSON", sent["response_format"]);

                Assert.Equal("T-7", response.TransactionId);
                Assert.Equal("1", response.TransactionApproved);
                Assert.Equal("0", response.Error);
                Assert.Equal(1.25m, response.TransactionAmount);
            }
        }
    }
}
