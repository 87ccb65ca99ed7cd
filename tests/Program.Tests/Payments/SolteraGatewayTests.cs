/*
 * Drives Soltera's static client, SolteraGateway, against a local HTTP server that answers every
 * request with a fixed content type, body and status, and keeps the path and body of the last
 * request. The client reads its base URL and credentials from app settings, so the static
 * constructor first makes sure those settings can be read. Each test opens the server and makes
 * one call through SolteraGateway.Transaction or SolteraGateway.Report. It then checks both what
 * was posted and how the reply was read.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using Soltera.Data;
using Soltera.Web.Client;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// Soltera's own client: its base URL and credentials are app settings (App.config points them at
    /// a stand-in on 127.0.0.1:18461).
    /// </summary>
    public class SolteraGatewayTests
    {
        /// <summary>
        /// All three tests bind this one port. xUnit runs a class's tests one after another, and
        /// each test disposes its server before the next one opens the port.
        /// </summary>
        private const int StandInPort = 18461;

        /// <summary>
        /// Runs before xUnit builds the first instance, so it always runs before any test reaches
        /// SolteraGateway. If AccountID already reads back, nothing is done. Otherwise every key in
        /// the app domain's configuration file is copied into the live AppSettings collection with
        /// Set, which replaces any key of the same name.
        /// </summary>
        static SolteraGatewayTests()
        {
            // Under Mono the process's appSettings can read as empty once other tests have run; put
            // this assembly's settings back before Soltera's gateway reads them in its type initializer.
            var settings = ConfigurationManager.AppSettings;
            if (settings["Soltera.Web.Client.AccountID"] != null) return;
            var map = new ExeConfigurationFileMap { ExeConfigFilename = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var file = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
            foreach (KeyValueConfigurationElement setting in file.AppSettings.Settings)
                settings.Set(setting.Key, setting.Value);
        }

        [Fact]
        public void Sale_PostsCredentialsAndCardToTheQuickSwipeApi_AndReadsTheDecline()
        {
            // A form-encoded reply in which error=false makes Success() true while
            // transaction_approved=0 makes Approved false, so a decline counts as a successful
            // call, not an error.
            const string decline = "error=false&error_code=0&transaction_id=T-1001&tender_type=CARD&transaction_type=SALE"
                + "&transaction_approved=0&authorization_message=DECLINED&transaction_amount=12.34&last4=1111";
            using (var gateway = new DecliningGatewayStandIn("text/plain", decline, port: StandInPort))
            {
                var request = new CardTransactionRequest
                {
                    CardNumber = "4111111111111111",
                    CardExpiration = "1230",
                    Amount = new SolteraAmount(12.34)
                };

                CardTransactionResponse response = SolteraGateway.Transaction.Sale(request);

                // The request body is form-encoded, so the credentials and card fields are read
                // back by name.
                var sent = HttpUtility.ParseQueryString(gateway.LastBody);
                Assert.Equal("/api/qsapi/3.6.2/", gateway.LastPath);
                Assert.Equal("TEST-ACCOUNT", sent["account_id"]);
                Assert.Equal("TEST-KEY", sent["api_accesskey"]);
                Assert.Equal("SALE", sent["transaction_type"]);
                Assert.Equal("4111111111111111", sent["card_number"]);

                Assert.True(response.Success());
                Assert.False(response.Approved.Value);
                Assert.Equal("T-1001", response.TransactionID);
                Assert.Equal("DECLINED", response.AuthorizationMessage);
            }
        }

        [Fact]
        public void Sale_ReportsAnHttpFailureAsAnErrorResponse()
        {
            // Status 500 with a body that is not in key=value form: Sale returns a response with
            // Error set and ErrorCode 40000, and the test goes on without an exception.
            using (var gateway = new DecliningGatewayStandIn("text/plain", "declined", status: 500, port: StandInPort))
            {
                var request = new CardTransactionRequest { CardNumber = "4111111111111111", CardExpiration = "1230", Amount = new SolteraAmount(1) };

                CardTransactionResponse response = SolteraGateway.Transaction.Sale(request);

                Assert.False(response.Success());
                Assert.True(response.Error);
                Assert.Equal(40000, response.ErrorCode);
            }
        }
        [Fact]
        public void TransactionsReport_ReadsTheTransactionIdsOfTheCsvBody()
        {
            // Two data rows. The second quotes its fields and its amount holds a comma, so T-2
            // only comes back unquoted and as its row's sole id if the parser respects quotes.
            const string report = "transaction_id,transaction_amount,tender_type\r\nT-1,10.00,CARD\r\n\"T-2\",\"1,250.00\",ACH\r\n";
            using (var gateway = new DecliningGatewayStandIn("text/csv", report, port: StandInPort))
            {
                var request = new TransactionsReportRequest { ReportFormat = ReportFormat.CSV };

                TransactionsReportResponse response = SolteraGateway.Report.Transactions(request);

                Assert.Equal("/api/rsapi/3.6.2/", gateway.LastPath);
                Assert.True(response.Success());
                Assert.Equal(new[] { "T-1", "T-2" }, response.Details.Select(d => d.TransactionID));
            }
        }
    }
}
