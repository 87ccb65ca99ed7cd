/*
 * Tests the SDK client helpers that read server DataTables. GetStateByID picks the row whose
 * StateID matches and gives null when none does. ConvertAmsErrors makes one error per row, gives
 * DBNull values as empty text, and gives an empty sequence for a null table.
 */
using System;
using System.Data;
using NORDABEX.UMS.SDK.Client;
using NORDABEX.UMS.SDK.Client.ExternalInterfaces.AMS;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The SDK client's lookups and conversions of tables the server has sent.
    /// </summary>
    public class SdkClientTests
    {
        [Fact]
        public void StateIsFoundInTheGivenListByItsID()
        {
            var states = new DataTable();
            states.Columns.Add("StateID", typeof(int));
            states.Columns.Add("StateAbv", typeof(string));
            states.Columns.Add("StateName", typeof(string));
            states.Rows.Add(5, "CA", "California");
            states.Rows.Add(9, "OR", "Oregon");

            // ID 9 matches the second row, so its abbreviation and name come back as "OR" and
            // "Oregon".
            var state = SdkClientUtils.GetStateByID(9, states);

            Assert.Equal(9, state.StateID);
            Assert.Equal("OR", state.StateAbv);
            Assert.Equal("Oregon", state.StateName);
            // No row has StateID 7, so the lookup gives null rather than throwing.
            Assert.Null(SdkClientUtils.GetStateByID(7, states));
            // No ID asks nothing of the server.
            Assert.Null(SdkClientUtils.GetStateByID(0, null));
        }

        [Fact]
        public void AmsErrorRowsBecomeErrorsAndEmptyValuesEmptyText()
        {
            var table = new DataTable();
            foreach (var column in new[] { "AccountNo", "LocationNo", "PhoneNo", "ErrorMessage", "ErrorCode" })
            {
                table.Columns.Add(column, typeof(string));
            }
            // PhoneNo is DBNull, which should come back as an empty string.
            table.Rows.Add("1001", "L-7", DBNull.Value, "No phone number", "E12");

            var error = Assert.Single(AmsClientHelper.ConvertAmsErrors(table));

            Assert.Equal("1001", error.AccountNo);
            Assert.Equal("L-7", error.LocationNo);
            Assert.Equal(string.Empty, error.PhoneNo);
            Assert.Equal("No phone number", error.ErrorMessage);
            Assert.Equal("E12", error.ErrorCode);
            // A null table gives an empty sequence, not an exception.
            Assert.Empty(AmsClientHelper.ConvertAmsErrors(null));
        }
    }
}
