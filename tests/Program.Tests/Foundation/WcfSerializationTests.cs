/*
 * Round-trips values through a DataContractSerializer that carries SerializationSurrogate, and
 * checks how dates travel. DateTime and nullable DateTime members come back with their ticks
 * unchanged but with Kind Unspecified, whether they were sent as Local or Utc, so no time-zone
 * shift is applied. A DataTable without a name is given the name Table1. Its DateTime column comes
 * back in DataSetDateTime.Unspecified mode and keeps the same wall-clock value.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using NORDABEX.UMS.SDK.Common.Wcf.Serialization;
using Xunit;

namespace Program.Tests.Foundation
{
    public class WcfSerializationTests
    {
        [DataContract]
        public class Reading
        {
            [DataMember]
            public DateTime ReadDate { get; set; }

            [DataMember]
            public DateTime? DueDate { get; set; }
        }

        private static T RoundTrip<T>(T value)
        {
            // No known types, int.MaxValue objects per graph, extension data kept, no reference
            // preservation. The surrogate is constructed with a null argument.
            var serializer = new DataContractSerializer(typeof(T), null, int.MaxValue, false, false, new SerializationSurrogate(null));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void SurrogateSendsDatesAsWallClockTimeWithoutZoneShift()
        {
            var local = new DateTime(2026, 3, 1, 10, 30, 0, DateTimeKind.Local);
            var utc = new DateTime(2026, 3, 2, 23, 15, 0, DateTimeKind.Utc);

            var back = RoundTrip(new Reading { ReadDate = local, DueDate = utc });

            Assert.Equal(DateTimeKind.Unspecified, back.ReadDate.Kind);
            // Equal ticks mean the wall-clock reading arrived exactly as written, not converted to
            // or from UTC, even though the Kind was dropped.
            Assert.Equal(local.Ticks, back.ReadDate.Ticks);
            Assert.Equal(DateTimeKind.Unspecified, back.DueDate.Value.Kind);
            Assert.Equal(utc.Ticks, back.DueDate.Value.Ticks);
        }

        [Fact]
        public void SurrogateNamesAnUnnamedTableAndSendsItsDatesUnshifted()
        {
            var table = new DataTable();
            table.Columns.Add("ReadDate", typeof(DateTime));
            table.Rows.Add(new DateTime(2026, 3, 1, 10, 30, 0, DateTimeKind.Local));

            var back = RoundTrip(table);

            Assert.Equal("Table1", back.TableName);
            Assert.Equal(DataSetDateTime.Unspecified, back.Columns["ReadDate"].DateTimeMode);
            Assert.Equal(new DateTime(2026, 3, 1, 10, 30, 0), (DateTime)back.Rows[0]["ReadDate"]);
        }
    }
}
