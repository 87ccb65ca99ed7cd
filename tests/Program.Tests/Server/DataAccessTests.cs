/*
 * Exercises the data access helpers: a parameter list that refuses a repeated name, readers that
 * turn parameter values into an int or string even when the value is DBNull or text, and a reader
 * wrapper that can look one row ahead. Each test builds its inputs in memory, so no database is
 * involved.
 */
using System;
using System.Data;
using NORDABEX.UMS.FCL.DAL;
using Xunit;

namespace Program.Tests.Server
{
    public class DataAccessTests
    {
        [Fact]
        public void ParameterListRejectsASecondParameterOfTheSameName()
        {
            // The list is created empty and starts with one input and one output parameter, which
            // makes the expected count 2 below.
            var parameters = DataStoreHelper.CreateParameters();
            parameters.AddInParameter("@CompanyID", 7);
            var output = parameters.AddOutParameter("@ReturnCode", DbType.Int32);

            // The rejected add must leave the list unchanged, which is why the count is still 2
            // afterwards.
            Assert.Throws<ArgumentException>(() => parameters.AddInParameter("@CompanyID", 8));
            Assert.Equal(2, parameters.Count);
            // AddOutParameter yields an InputOutput parameter, not Output, and keeps the given
            // DbType.
            Assert.Equal(ParameterDirection.InputOutput, output.Direction);
            Assert.Equal(DbType.Int32, output.DbType);
        }

        [Fact]
        public void OutputValuesAreReadSafely()
        {
            var returnCode = DataStoreHelper.CreateParameter("@ReturnCode", DBNull.Value);
            var count = DataStoreHelper.CreateParameter("@Count", "42");
            var message = DataStoreHelper.CreateParameter("@ErrorMsg", DBNull.Value);

            // DBNull reads as 0 for an int and as an empty string for text, and the string "42" is
            // converted to the number 42.
            Assert.Equal(0, returnCode.GetSafeInt32());
            Assert.Equal(42, count.GetSafeInt32());
            Assert.Equal(string.Empty, message.GetSafeString());
        }

        [Fact]
        public void PeekLooksAheadWithoutLosingTheRow()
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Rows.Add(1);
            table.Rows.Add(2);

            // ToPeekReader wraps the DataTable's reader, which returns rows in the order they were
            // added: 1, then 2.
            using (var reader = table.CreateDataReader().ToPeekReader())
            {
                Assert.True(reader.Read());
                Assert.Equal(1, reader.GetInt32(0));
                // Peek reports that row 2 exists and sets IsPeeked; the next Read then returns
                // that same row rather than skipping past it.
                Assert.True(reader.Peek());
                Assert.True(reader.IsPeeked);
                Assert.True(reader.Read());
                Assert.Equal(2, reader.GetInt32(0));
                // On the last row Peek finds nothing ahead, and Read then ends the data as usual.
                Assert.False(reader.Peek());
                Assert.False(reader.Read());
            }
        }
    }
}
