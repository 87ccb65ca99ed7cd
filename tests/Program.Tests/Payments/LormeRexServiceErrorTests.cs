/*
 * Checks that ListTerminalReaders on a LormeRex setting throws an error starting with "Server not
 * found" when the host answers with an HTML 404 page, served here by DecliningGatewayStandIn.
 */
using System;
using Nordabex.Ums.PaymentProviders.LormeRex.Common;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Helpers;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;

namespace Program.Tests.Payments
{
    public class LormeRexServiceErrorTests
    {
        // A wrong host answers with a plain web server's HTML 404 page, not a JSON error.
        [Fact]
        public void ReaderList_FromAHostThatAnswersWithAnHtml404_ReportsServerNotFound()
        {
            using (var service = new DecliningGatewayStandIn("text/html", "<html><body>Not Found</body></html>", 404))
            {
                var setting = new GatewaySettings { HostAddress = service.Url, AccountID = "acct_live" }.ToStripeSetting();

                // ThrowsAny accepts any exception type, so only the message prefix is pinned.
                var error = Assert.ThrowsAny<Exception>(() => setting.ListTerminalReaders());
                Assert.StartsWith("Server not found", error.Message);
            }
        }
    }
}
