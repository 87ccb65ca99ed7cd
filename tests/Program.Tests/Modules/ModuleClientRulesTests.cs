/*
 * Runs module client code the way a user's action would. It covers CartegraphClientProvider
 * listing work orders when the server fails, the bad-debt export formatting a field that contains
 * a comma, the adjustment-factor file reader, and a Soltera card sale. The last two switch the
 * thread to de-DE, where the decimal separator is a comma, and restore the original culture in
 * finally so later tests on the same thread are not affected.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using NORDABEX.UMS.Cartegraph.Client;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.UpdateAdjustmentFactorsModuleCommon;
using Program.Tests.Payments;
using Soltera.Data;
using Soltera.Web.Client;
using Xunit;
using AdjustmentFactorsController = NORDABEX.UMS.Client.UpdateAdjustmentFactorsModuleClient.Controller;

namespace Program.Tests.Modules
{
    /// <summary>
    /// Module clients and Soltera's web client, run as a user runs them.
    /// </summary>
    public class ModuleClientRulesTests
    {
        [Fact]
        public void Cartegraph_gives_up_listing_orders_for_a_location_without_a_number_when_the_server_fails()
        {
            using (new ModuleRule.Server(("GetThisActiveProviderForCompany", new WorkOrderProvider<object> { ConfigurationID = 3 })))
            {
                var account = new Account();
                // The listing runs as a task, so a listing that never ends is caught by the
                // 10-second Wait instead of hanging the run. The account is left with no location
                // number.
                var listing = Task.Run(() => new CartegraphClientProvider().ReadWorkOrdersListByCustomerLocation(3, account));

                Assert.True(listing.Wait(TimeSpan.FromSeconds(10)), "the listing never ends");
                // A failed listing is expected to end with null, not with an exception or an empty
                // list.
                Assert.Null(listing.Result);
            }
        }

        [Fact]
        public void BadDebtExport_quotes_an_employer_that_holds_a_comma_so_the_row_keeps_27_columns()
        {
            // The controller is created without its constructor, so FormatData has to work without
            // any constructor-set state.
            var controller = System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(NORDABEX.UMS.Client.BadDebtExportClient.BadDebtExportController));
            var row = new NORDABEX.UMS.BadDebtExportCommon.BadDebtRecord { AcctNo = "100", LocationCity = "Town", Employer = "Acme, Inc.", LastBillPrintDate = new DateTime(2026, 1, 2) };

            // Splits the output on newlines, dropping empty entries, and takes the line after the
            // first one, which holds the single record.
            var line = ((string)ModuleRule.Run(controller, "FormatData", new ModelCollection<NORDABEX.UMS.BadDebtExportCommon.BadDebtRecord> { row })).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)[1];

            // Quoting "Acme, Inc." stops its comma from starting a new column, which keeps the row
            // at 27 columns.
            Assert.StartsWith("100,0,Town,,,\"Acme, Inc.\",", line);
        }

        [Fact]
        public void UpdateAdjustmentFactors_reads_the_file_s_factor_with_a_point_under_a_comma_culture()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");

                // The last field, 1.25, is the factor. Under de-DE a culture-dependent parse would
                // misread the point, so HasError false and a result of 1.25 show that the line is
                // read with a point as the decimal separator.
                var filter = (UdcFilter)ModuleRule.Run(new AdjustmentFactorsController(null, null, null), "GetModelFromLine", "Location,4,Zone,7,North,12,1.25");

                Assert.False(filter.HasError);
                Assert.Equal(1.25m, filter.NewAdjustmentFactor);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Soltera_sale_under_a_comma_culture_sends_and_reads_its_amount_with_a_point()
        {
            // Soltera's gateway reads its URL and credentials from the app settings that class puts back.
            RuntimeHelpers.RunClassConstructor(typeof(SolteraGatewayTests).TypeHandle);
            // The gateway reply reports an approved sale, with the amount written with a point.
            const string approved = "error=false&error_code=0&transaction_id=T-7&tender_type=CARD&transaction_type=SALE"
                + "&transaction_approved=1&transaction_amount=12.34";
            var culture = Thread.CurrentThread.CurrentCulture;
            // The local gateway on port 18461 answers with this reply as text/plain. LastBody is
            // parsed as a query string in the check below.
            using (var gateway = new DecliningGatewayStandIn("text/plain", approved, port: 18461))
            {
                try
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    var request = new CardTransactionRequest { CardNumber = "4111111111111111", CardExpiration = "1230", Amount = new SolteraAmount(12.34) };

                    CardTransactionResponse response = SolteraGateway.Transaction.Sale(request);

                    // The amount must go out as "12.34" even though de-DE formats it with a comma,
                    // and it must parse back to 12.34 from the reply.
                    Assert.Equal("12.34", HttpUtility.ParseQueryString(gateway.LastBody)["transaction_amount"]);
                    Assert.True(response.Success());
                    Assert.Equal(12.34, response.Amount.Value);
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }
    }
}
