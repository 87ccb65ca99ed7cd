/*
 * Checks the SDK's string, enum and data-access extension methods on small literals, a local table
 * and a reader over that table.
 */
using System;
using System.ComponentModel;
using System.Data;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using Xunit;

namespace Program.Tests.Sdk
{
    public class SdkExtensionsTests
    {
        /// <summary>
        /// Only Upper has a description, so for Lower GetDescription falls back to the member name.
        /// </summary>
        private enum Tray
        {
            [Description("Upper tray")] Upper = 1,
            Lower = 2
        }

        [Flags]
        private enum Access
        {
            Read = 1,
            Write = 2,
            Delete = 4
        }

        /// <summary>
        /// Has the same numeric values as Tray, so ChangeEnum maps Lower (2) to Bottom (2).
        /// </summary>
        private enum Tray2
        {
            Top = 1,
            Bottom = 2
        }

        [Fact]
        public void MergeFieldsAreFoundAndReplaced()
        {
            const string template = "Dear [[FirstName]], your balance is [[Balance]].";
            Assert.True(template.HasMergeFields());
            Assert.True(template.ContainsMergeField("Balance"));
            Assert.False(template.ContainsMergeField("LastName"));
            // Merge fields are names in double brackets. A null replacement empties them, and
            // single brackets do not count as fields.
            Assert.Equal("Dear *, your balance is *.", template.ReplaceMergeFields("*"));
            Assert.Equal("Dear , your balance is .", template.ReplaceMergeFields(null));
            Assert.False("No [fields] here".HasMergeFields());
        }

        [Fact]
        public void TextIsCutToLengthWithEllipsesAndImagesAreRecognised()
        {
            // The result is at most 6 characters with the ellipsis included, here three letters
            // plus "...". A string that is already short enough comes back unchanged.
            Assert.Equal("abc...", "abcdefgh".TruncateWithEllipses(0, 6));
            Assert.Equal("abc", "abc".TruncateWithEllipses(0, 6));
            Assert.Equal("123", "000123".RemoveLeadingZeros());
            Assert.Equal("image/png", Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A }).GetMimeTypeFromBase64String());
            Assert.Equal(string.Empty, "not base64!".GetMimeTypeFromBase64String());
        }

        [Fact]
        public void EnumsConvertByValueAndDescribeThemselves()
        {
            Assert.Equal("Upper tray", Tray.Upper.GetDescription());
            Assert.Equal("Lower", Tray.Lower.GetDescription());
            Assert.Equal(Tray.Lower, 2.ToEnum<Tray>());
            Assert.Equal(Tray2.Bottom, Tray.Lower.ChangeEnum<Tray2, Tray>());
            Assert.Equal(new[] { "Upper tray", "Lower" }, new[] { Enums.ToList<Tray>()[0].Value, Enums.ToList<Tray>()[1].Value });
            Assert.True((Access.Read | Access.Delete).HasFlag<Access>(Access.Delete));
            // Holds only when every bit of the given value is set, and Write is missing here.
            Assert.False((Access.Read | Access.Delete).HasFlag<Access>(Access.Write | Access.Read));
            // int is not an enum type, so ToEnum rejects it.
            Assert.Throws<ArgumentException>(() => 1.ToEnum<int>());
        }

        [Fact]
        public void DataRowValuesConvertAndMissingOnesGiveDefaults()
        {
            var table = new DataTable();
            table.Columns.Add("Amount", typeof(decimal));
            table.Columns.Add("Name", typeof(string));
            table.Rows.Add(2.5m, DBNull.Value);
            DataRow row = table.Rows[0];

            // On a row, the decimal 2.5 converts to int 2, DBNull reads as null, and an unknown
            // column gives the type's default.
            Assert.Equal(2, row.GetValue<int>("Amount"));
            Assert.Null(row.GetValue<string>("Name"));
            Assert.Equal(0, row.GetValue<int>("NoSuchColumn"));

            using (var reader = table.CreateDataReader())
            {
                Assert.True(reader.Read());
                Assert.Equal(2.5m, reader.GetValue<decimal>("Amount"));
                Assert.Null(reader.GetValue("Name"));
                Assert.Null(reader.TryGetValue("NoSuchColumn"));
                // Unlike the row version, the reader version does not convert a decimal column to
                // int; it throws instead.
                Assert.Throws<InvalidCastException>(() => reader.GetValue<int>("Amount"));
            }
        }
    }
}
