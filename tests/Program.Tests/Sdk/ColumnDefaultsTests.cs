/*
 * Checks that DataUtils.ApplyDefaultValues gives a Guid column the default Guid.Empty, so a new
 * row starts with that value instead of DBNull.
 */
using System;
using System.Data;
using NORDABEX.UMS.SDK.Common.Utils;
using Xunit;

namespace Program.Tests.Sdk
{
    public class ColumnDefaultsTests
    {
        [Fact]
        public void DefaultsApplyToATableWithAGuidColumn()
        {
            var table = new DataTable();
            table.Columns.Add("RowGuid", typeof(Guid));
            table.Columns.Add("Name", typeof(string));

            DataUtils.ApplyDefaultValues(table);

            Assert.Equal(Guid.Empty, table.NewRow()["RowGuid"]);
        }
    }
}
