/*
 * Builds a two-table DataSet shaped like a saved rate and one of its SLIP rows, then runs
 * CloneRateHelper.ClearCoreIDs on it and checks which fields it clears and to what.
 */
using System;
using System.Data;
using NORDABEX.UMS.Client.Forms.Rates;
using Xunit;

namespace Program.Tests.Rates
{
    public class CloneRateHelperTests
    {
        // A rate copied to a new rate loses what ties it to the source rate: the rate's id, name,
        // code and row version, and the keys of its own rows.
        [Fact]
        public void ClearingCoreIdsUnlinksTheCopyFromTheSourceRate()
        {
            // Tables and columns carry the names ClearCoreIDs works on, and the SLIP row points at
            // the rate through RateID 57.
            var dataSet = new DataSet();
            var rate = dataSet.Tables.Add("tblRate");
            rate.Columns.Add("RateID", typeof(int));
            rate.Columns.Add("Rate", typeof(string));
            rate.Columns.Add("RateCode", typeof(string));
            rate.Columns.Add("DateAltered", typeof(DateTime));
            rate.Columns.Add("Version_No", typeof(byte[]));
            rate.Columns.Add("UserAltered", typeof(int));
            rate.Rows.Add(57, "Water", "W1", new DateTime(2020, 1, 1), new byte[] { 1, 2 }, 9);

            var slip = dataSet.Tables.Add("tblRateSLIP");
            slip.Columns.Add("RateSLIPID", typeof(int));
            slip.Columns.Add("RateID", typeof(int));
            slip.Columns.Add("DateAltered", typeof(DateTime));
            slip.Columns.Add("Version_No", typeof(byte[]));
            slip.Columns.Add("UserAltered", typeof(int));
            slip.Rows.Add(31, 57, new DateTime(2020, 1, 1), new byte[] { 3 }, 9);

            CloneRateHelper.ClearCoreIDs(dataSet);

            var rateRow = rate.Rows[0];
            Assert.Equal(DBNull.Value, rateRow["RateID"]);
            Assert.Equal(DBNull.Value, rateRow["Rate"]);
            Assert.Equal(DBNull.Value, rateRow["RateCode"]);
            // Version_No becomes an empty byte array, not DBNull, which is why the cast succeeds.
            Assert.Empty((byte[])rateRow["Version_No"]);

            var slipRow = slip.Rows[0];
            // The SLIP row's own key is reset to 0, not DBNull, while its link to the rate is
            // cleared to DBNull.
            Assert.Equal(0, slipRow["RateSLIPID"]);
            Assert.Equal(DBNull.Value, slipRow["RateID"]);
            Assert.Empty((byte[])slipRow["Version_No"]);
        }
    }
}
