using System;
using System.Data;
using NORDABEX.UMS.Client.Common;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class MassInactivateLimitTextTests
    {
        private static DataTable Table(DataSet limits, string name, string column, params object[] values)
        {
            var table = limits.Tables.Add(name);
            table.Columns.Add(column);
            foreach (var value in values)
                table.Rows.Add(value);
            return table;
        }

        // Mass Inactivate Locations shows the chosen limit above the locations it found: the
        // account and location numbers of one location, else the listed routes (before property
        // and cycle), else the option's own name.
        [Fact]
        public void LimitTextNamesTheLocationOrTheListedRoutes()
        {
            var location = new DataSet();
            var custLoc = Table(location, "CustLoc", "AccountNo", DBNull.Value);
            custLoc.Columns.Add("LocationNo");
            custLoc.Rows[0]["LocationNo"] = "045";
            Assert.Equal("LocationNo:045", Utilities.GetLimitDetails(location, "Location"));
            custLoc.Rows[0]["AccountNo"] = "0012";
            Assert.Equal("AccountNo:0012 && LocationNo:045", Utilities.GetLimitDetails(location, "Location"));

            var routes = new DataSet();
            Table(routes, "tblCycle", "Cycle", "C1");
            Table(routes, "tblRoute", "Route", "R1", "R7");
            Assert.Equal("Route: R1, R7", Utilities.GetLimitDetails(routes, "Route"));

            Assert.Equal("All", Utilities.GetLimitDetails(new DataSet(), "All"));
        }
    }
}
