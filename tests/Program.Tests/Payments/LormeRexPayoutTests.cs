/*
 * Checks how LormeRexUtils' private static ToDto turns a StripePayout into a PayoutDetailsDto. The
 * payout holds one charge with a card source and one adjustment with no source at all.
 */
using System.Collections.Generic;
using System.Linq;
using Nordabex.Providers.Payments.Core.Dtos;
using Nordabex.Providers.Payments.LormeRex;
using Nordabex.Providers.Payments.LormeRex.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Payments
{
    /// <summary>
    /// LormeRex payout details as the provider builds them from the back end's payout.
    /// </summary>
    public class LormeRexPayoutTests
    {
        [Fact]
        public void Payout_line_without_a_payment_source_is_listed_with_no_source()
        {
            // The payout's 850 equals the two lines' nets, 1000 and -150.
            var payout = new StripePayout
            {
                id = "po_1",
                amount = 850,
                transactions = new List<StripePayoutHistory>
                {
                    new StripePayoutHistory { id = "ch_1", amount = 1000, net = 1000, tran_type = "charge", refunds = new List<StripeRefund>(),
                        source = new StripePaymentSource { @object = "card", name = "Ann Lee" } },
                    new StripePayoutHistory { id = "adj_1", amount = -150, net = -150, tran_type = "adjustment", refunds = new List<StripeRefund>() }
                }
            };

            // ToDto is static, so the instance is null. The arguments after the method name are
            // the payout, an account ID and false.
            var details = (PayoutDetailsDto)ModuleRule.Run(typeof(LormeRexUtils), (object)null, "ToDto", payout, "acct_1", false);

            // Lines keep the order they have in the payout's transactions list.
            Assert.Equal(new[] { "ch_1", "adj_1" }, details.PayoutTransactions.Select(t => t.Id));
            Assert.Equal(new[] { "card", null }, details.PayoutTransactions.Select(t => t.Source));
            Assert.Equal(new[] { "Ann Lee", null }, details.PayoutTransactions.Select(t => t.CustomerName));
        }
    }
}
