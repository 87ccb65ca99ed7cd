/*
 * With the legacy connection off and the add-orders URL enabled, CreateSingleRequestUrl builds its
 * URL from AddServiceOrdersUrl. It replaces the [[CompanyID]] token with the account's company, so
 * the token becomes 3.
 */
using NORDABEX.UMS.Shared.CityworksModule;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>The Cityworks setup's two connection choices, legacy and database views, are kept opposite.</summary>
    public class CityworksConnectionTests
    {
        [Fact]
        public void Turning_the_legacy_connection_off_opens_new_requests_from_the_configured_add_url()
        {
            var account = new Account { CompanyID = 3 };
            account.Customer.AccountNo = "0001";
            account.Location.LocationNo = "0002";
            var config = new CWConfiguration { BaseUrl = "https://cw", UseLegacyConnection = false, CanUseAddServiceOrdersUrl = true, AddServiceOrdersUrl = "https://cw/add?c=[[CompanyID]]" };

            // The first argument and the account and location numbers do not appear in the result,
            // because the configured URL has only the company token.
            Assert.Equal("https://cw/add?c=3", config.CreateSingleRequestUrl("t", account));
        }
    }
}
