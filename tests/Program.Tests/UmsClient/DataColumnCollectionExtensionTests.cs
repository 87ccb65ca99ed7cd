using System;
using System.Data;
using NORDABEX.UMS.Client.Forms.Customer;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class DataColumnCollectionExtensionTests
    {
        // Reinstating bad debts adds its bookkeeping columns to tables that may already hold them
        // (it adds UserAltered twice): an existing column stays as it is, a new untyped one is text.
        [Fact]
        public void TryAddKeepsAnExistingColumnAndAddsAMissingOneAsText()
        {
            var table = new DataTable();
            var existing = table.Columns.Add("UserAltered", typeof(int));

            table.Columns.TryAdd("UserAltered", null);
            table.Columns.TryAdd("UserAltered", typeof(DateTime));
            table.Columns.TryAdd("Mode", null);
            table.Columns.TryAdd("Amount", typeof(decimal));

            Assert.Equal(3, table.Columns.Count);
            Assert.Same(existing, table.Columns["UserAltered"]);
            Assert.Equal(typeof(int), table.Columns["UserAltered"].DataType);
            Assert.Equal(typeof(string), table.Columns["Mode"].DataType);
            Assert.Equal(typeof(decimal), table.Columns["Amount"].DataType);
        }
    }
}
