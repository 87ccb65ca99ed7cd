/*
 * Round-trips a DataTable whose only column is typed object through a DataContractSerializer that
 * carries SerializationSurrogate, and checks that a string stored in that column comes back
 * unchanged.
 */
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using Xunit;

namespace Program.Tests.Foundation
{
    public class DataTableTransferTests
    {
        [Fact]
        public void TableWithAnObjectColumnIsSent()
        {
            var table = new DataTable("Notes");
            table.Columns.Add("Value", typeof(object));
            table.Rows.Add("abc");

            // The arguments are no known types, int.MaxValue objects per graph, extension data
            // kept and references not preserved, so the surrogate is the only setting that differs
            // from a default serializer.
            var serializer = new DataContractSerializer(typeof(DataTable), null, int.MaxValue, false, false, new SerializationSurrogate(null));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, table);
                stream.Position = 0;
                var back = (DataTable)serializer.ReadObject(stream);
                Assert.Equal("abc", back.Rows[0]["Value"]);
            }
        }
    }
}
