/*
 * Checks the LormeRex client code from two sides. LormeRexFormConfiguration builds the payment
 * page form from a PaymentGatewayParameter. The setting made by ToStripeSetting from
 * GatewaySettings makes HTTP calls to the settings' HostAddress. The HTTP tests aim that host at
 * DecliningGatewayStandIn, then check the path and headers it recorded and what the client made of
 * the fixed JSON reply.
 */
using System.Linq;
using Nordabex.Ums.PaymentProviders.LormeRex.Client;
using Nordabex.Ums.PaymentProviders.LormeRex.Common;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Dtos;
using Nordabex.Ums.PaymentProviders.LormeRex.Common.Helpers;
using NORDABEX.UMS.SDK.Common.ExternalInterfaces.PaymentGateway;
using NORDABEX.UMS.Shared.Models.Payments;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// The LormeRex client side: the payment page form it builds from the stored gateway settings, and
    /// its calls to the payment service (the settings' host, here a stand-in on 127.0.0.1).
    /// </summary>
    public class LormeRexClientTests
    {
        [Fact]
        public void PaymentForm_PostsChargesToTheServiceApi_WithTheFeeAsApplicationFee_AndCardPresentToTheHost()
        {
            var parameter = new PaymentGatewayParameter
            {
                Type = GatewayType.CreditCard,
                Amount = 50.004m,
                ThirdPartyFee = 2.5m,
                InvoiceId = 77,
                Settings = new GatewaySettings { HostAddress = "http://127.0.0.1:18465/", AccountID = "acct_1" }
            };

            var form = new LormeRexFormConfiguration(parameter);
            var fields = form.HiddenFields.ToDictionary(f => f.Name, f => f.Value);

            // Both URLs are built on HostAddress: the page under view/payment and, with no card
            // present, the form action under api/charges/process.
            Assert.Equal("http://127.0.0.1:18465/view/payment", form.payment_form_url);
            Assert.Equal("http://127.0.0.1:18465/api/charges/process", fields["form_action"]);
            // 50.004 is posted as 50.00.
            Assert.Equal("50.00", fields["amount"]);
            // The fee keeps its own short form, 2.5, not a two-decimal string.
            Assert.Equal("2.5", fields["application_fee"]);
            Assert.Equal("77", fields["invoice"]);
            Assert.Equal("acct_1", fields["account_id"]);

            // Setting CardPresent makes form_action the bare host instead of the charges API.
            parameter.CardPresent = true;
            Assert.Equal("http://127.0.0.1:18465/", new LormeRexFormConfiguration(parameter).form_action);
        }

        [Fact]
        public void AccountDetails_InTestMode_AskForTheTestAccount_InPathAndHeader()
        {
            using (var service = new DecliningGatewayStandIn("application/json", "{\"account_id\":\"acct_test\",\"acceptCardPresent\":false,\"readerType\":\"miura_M010\"}"))
            {
                // With TestMode on and a TestAccountID set, acct_test is used in place of
                // AccountID.
                var setting = new GatewaySettings { HostAddress = service.Url, AccountID = "acct_live", TestAccountID = "acct_test", TestMode = true }.ToStripeSetting();

                ManagedAccountDto account = setting.GetAccountDetails();

                // The chosen account ID appears in the path and again as the API token header.
                Assert.Equal("/api/Accounts/acct_test/detail", service.LastPath);
                Assert.Equal("acct_test", service.LastHeaders["x-nordabex-api-token"]);
                // acceptCardPresent and readerType are read straight from the JSON reply.
                Assert.False(account.acceptCardPresent);
                Assert.Equal("miura_M010", account.readerType);
            }
        }

        [Fact]
        public void Receipt_RefusedByTheService_IsNull()
        {
            // Status 404 with a JSON error body.
            using (var service = new DecliningGatewayStandIn("application/json", "{\"status\":\"error\",\"error\":{\"errorCode\":404,\"errorDescription\":\"Transaction not found\"}}", 404))
            {
                var setting = new GatewaySettings { HostAddress = service.Url, AccountID = "acct_live" }.ToStripeSetting();

                // A refused receipt comes back as null rather than an exception.
                Assert.Null(setting.GetReceipt("tx-9", ReceiptType.Merchant));
                // The account ID does not appear in the receipt path. The path ends with the
                // transaction ID and the receipt type in upper case.
                Assert.Equal("/api/Accounts/payworks/receipts/tx-9/MERCHANT", service.LastPath);
            }
        }
    }
}
