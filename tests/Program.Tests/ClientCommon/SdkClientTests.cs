using System;
using System.Data;
using NORDABEX.UMS.SDK.Client;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// The SDK client's lookups in tables the server has sent.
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

            var state = SdkClientUtils.GetStateByID(9, states);

            Assert.Equal(9, state.StateID);
            Assert.Equal("OR", state.StateAbv);
            Assert.Equal("Oregon", state.StateName);
            Assert.Null(SdkClientUtils.GetStateByID(7, states));
            // No ID asks nothing of the server.
            Assert.Null(SdkClientUtils.GetStateByID(0, null));
        }
    }
}
