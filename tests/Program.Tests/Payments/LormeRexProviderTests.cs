using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Design;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Nordabex.Extensions;
using Nordabex.Provider.Abstractions;
using Nordabex.Provider.Abstractions.Helpers;
using Nordabex.Providers.Payments.Core;
using Nordabex.Providers.Payments.Core.Abstractions;
using Nordabex.Providers.Payments.LormeRex;
using Nordabex.Providers.Payments.LormeRex.Dtos;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The LormeRex payment provider as the provider host finds it, and its charge call against a
    /// stand-in back end (the configuration's Host) that declines.
    /// </summary>
    public class LormeRexProviderTests
    {
        /// <summary>
        /// A failed-charge JSON reply. The token charge test expects its failure_message to become
        /// ErrorMessage, its outcome.type to become Result, and its id to become TransactionId.
        /// </summary>
        private const string DeclinedCharge = "{\"id\":\"ch_9\",\"status\":\"failed\",\"failure_code\":\"card_declined\","
            + "\"failure_message\":\"Your card was declined.\",\"outcome\":{\"type\":\"issuer_declined\"}}";

        [Fact]
        public void ProviderManager_FindsLormeRexAsCardAndCheckProvider_InTheMarkedProviderAssemblies()
        {
            // Client tests leave the client's session context (NORDABEXInit) in their thread's call
            // context; flowing into the scan's new domain, based in the test host's folder, it cannot
            // be loaded there. The scan runs on a thread that starts without it, as the host's would.
            AssemblyCatalog[] catalogs = null;
            // SuppressFlow keeps the test thread's execution context from flowing into the new
            // thread. Disposing it restores flow on this same thread, so the thread is started and
            // joined inside the using block.
            using (ExecutionContext.SuppressFlow())
            {
                // The catalogs array is assigned inside the lambda; Join makes sure it is set
                // before the container reads it.
                var scan = new Thread(() => catalogs = AppDomain.CurrentDomain.GetProviderAssemblyCatalogs("Nordabex.Ums.Payments.dll", includeCurrentAssemblies: true).ToArray());
                scan.Start();
                scan.Join();
            }
            using (var container = new CompositionContainer(new AggregateCatalog(catalogs)))
            {
                // The container is given an empty ServiceContainer as its IServiceProvider export,
                // for parts that import one.
                container.ComposeExportedValue<IServiceProvider>(new ServiceContainer());
                var manager = container.GetExportedValue<ProviderManager>();

                // The same provider type is returned for both provider interfaces under one name.
                Assert.IsType<LormeRexProvider>(manager.GetProvider<ICreditCardPaymentProvider>("LormeRex"));
                Assert.IsType<LormeRexProvider>(manager.GetProvider<IElectronicCheckProvider>("LormeRex"));
                // A name with no provider in these catalogs gives null, not an exception.
                Assert.Null(manager.GetProvider<ICreditCardPaymentProvider>("Soltera"));
            }
        }

        [Fact]
        public void TokenCharge_PostsCentsAndTheAccountToken_AndReadsTheDecline()
        {
            using (var gateway = new DecliningGatewayStandIn("application/json", DeclinedCharge))
            {
                // The provider is built with null as its constructor argument; these calls run
                // without it.
                var provider = new LormeRexProvider(null);
                // AccountID is used both as the API token header and as the account_id field, and
                // Host is the base URL the request goes to.
                var parameter = new ProviderProcessTokenParameter
                {
                    Configuration = new ProviderConfiguration { Host = gateway.Url, AccountID = "acct_1", GatewayID = 3 },
                    Amount = 50m,
                    MerchantServicesFee = 2.50m,
                    CustomerToken = "cus_1",
                    Invoice = "77",
                    AccountType = AccountType.Turnkey
                };

                PaymentAuthorizationResult result = provider.ProcessTokenTransaction(parameter).Result;

                Assert.Equal("/api/charges/process", gateway.LastPath);
                Assert.Equal("acct_1", gateway.LastHeaders["x-nordabex-api-token"]);
                var sent = JObject.Parse(gateway.LastBody);
                // Amounts go out in cents, with the fee included: (50 + 2.50) × 100 = 5250.
                Assert.Equal(5250m, (decimal)sent["amount"]);
                // The fee alone is sent as application_fee: 2.50 × 100 = 250.
                Assert.Equal(250m, (decimal)sent["application_fee"]);
                Assert.Equal("cus_1", (string)sent["customer"]);
                Assert.Equal("acct_1", (string)sent["account_id"]);
                Assert.Equal("Turnkey", (string)sent["accountType"]);

                Assert.False(result.Success);
                Assert.Equal("Your card was declined.", result.ErrorMessage);
                Assert.Equal("issuer_declined", result.Result);
                Assert.Equal("ch_9", result.TransactionId);
            }
        }

        [Fact]
        public void Charge_AnsweredWithAPlainTextError_IsAFailedResult()
        {
            // A 502 status with a plain-text body, which is not JSON.
            using (var gateway = new DecliningGatewayStandIn("text/plain", "Bad Gateway", 502))
            {
                var setting = new Nordabex.Providers.Payments.LormeRex.Models.StripeSetting { BaseUrl = gateway.Url, AccountId = "acct_1" };
                var charge = new Nordabex.Providers.Payments.LormeRex.Models.StripePayment { amount = 5000m, account_id = "acct_1", customer = "cus_1" };

                // ProcessCharge is invoked by name through ModuleRule.Run, and the Task it returns
                // is awaited with Result.
                var result = ((System.Threading.Tasks.Task<PaymentAuthorizationResult>)Program.Tests.Modules.ModuleRule.Run(new LormeRexProvider(null), "ProcessCharge", charge, setting)).Result;

                // The non-JSON error reply gives a failed result, not an exception.
                Assert.False(result.Success);
                Assert.Equal("Error processing payment", result.ErrorMessage);
                // The raw reply text is kept in Response, beside the generic error message.
                Assert.Equal("Bad Gateway", result.Response);
            }
        }

        [Fact]
        public void AccountHistory_FromOneDay_EndsAtTheLastSecondOfThatDay()
        {
            using (var gateway = new DecliningGatewayStandIn("application/json", "[]"))
            {
                // A day at midnight, with no time part.
                var day = new DateTime(2024, 3, 5);

                new PaymentServicesApi(gateway.Url, "acct_1").GetAccountHistoryAsync(new AccountHistoryFilterDto { AccountId = "acct_1", FromDate = day }).Wait();

                Assert.Equal("/api/balances/history", gateway.LastPath);
                // date_to is the day plus one day minus one second: the last second of that same
                // day, as a Unix timestamp. EndsWith works because date_to is the last parameter
                // in the query.
                Assert.EndsWith("&date_to=" + day.AddDays(1).AddSeconds(-1).ToUnixTimestamp(), gateway.LastQuery);
            }
        }

        [Fact]
        public void ElectronicCheck_PostsTheMerchantServicesFeeInCents_AsTheAmount()
        {
            using (var gateway = new DecliningGatewayStandIn("application/json", DeclinedCharge))
            {
                var provider = new LormeRexProvider(null);
                var parameter = new ElectronicCheckParameter
                {
                    Configuration = new ProviderConfiguration { Host = gateway.Url, AccountID = "acct_1", GatewayID = 3 },
                    Amount = 50m,
                    MerchantServicesFee = 2.50m,
                    AccountNo = "000123456789",
                    RoutingNo = "110000000",
                    Invoice = "78"
                };

                // Wait is enough here: only the outgoing request is checked, not the result.
                provider.ProcessElectronicCheck(parameter).Wait();

                Assert.Equal("/api/charges/process", gateway.LastPath);
                var sent = JObject.Parse(gateway.LastBody);
                // Unlike the token charge, the amount here is only 50 × 100 = 5000; the fee goes
                // separately as 250.
                Assert.Equal(5000m, (decimal)sent["amount"]);
                Assert.Equal(250m, (decimal)sent["application_fee"]);
            }
        }

        [Fact]
        public void TerminalReader_IsAskedForUnderTheAccountsReaders()
        {
            using (var gateway = new DecliningGatewayStandIn("application/json", "{\"id\":\"tmr_2\",\"label\":\"Drive-up\"}"))
            {
                var provider = new LormeRexProvider(null);
                var setting = new Nordabex.Providers.Payments.LormeRex.Models.StripeSetting { BaseUrl = gateway.Url, AccountId = "acct_1" };

                var reader = provider.GetTerminalReaders(setting, "tmr_2").Result;

                // The reader is requested under the account's path, built from AccountId and the
                // reader id.
                Assert.Equal("/api/accounts/acct_1/terminal/readers/tmr_2", gateway.LastPath);
                Assert.Equal("tmr_2", reader.id);
            }
        }
    }
}
