using Nordabex.Ums.PaymentProviders.Soltera.Shared;
using Xunit;

namespace Program.Tests.Payments
{
    public class SolteraFeeReissueReplyTests
    {
        // The gateway's JSON reply carries its flags as "1"/"0"; the PAX fee reissue counts as
        // approved only when it reads error != "1" and transaction_approved == "1".
        [Fact]
        public void ReplyFlagsSentAsOneAndZero_ReadBackAsApprovedWithoutError()
        {
            using (var gateway = new DecliningGatewayStandIn("application/json", "{\"transaction_id\":\"T-8\",\"error\":\"0\",\"transaction_approved\":\"1\"}"))
            {
                var setting = new SolteraSetting { HostAddress = gateway.Url, AccountID = "ACC-1", ApiKey = "KEY-1" };

                var response = SolteraUtils.Execute<SolteraResponse>(setting, "/api/qsapi/3.8", setting.CreateDefaultPostDataJsonResponse("SALE"));

                Assert.Equal("1", response.TransactionApproved);
                Assert.Equal("0", response.Error);
            }
        }
    }
}
