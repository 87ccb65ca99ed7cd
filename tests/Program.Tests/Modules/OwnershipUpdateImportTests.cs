/*
 * Checks how OwnershipInfoHelper turns an import document into records. Each OwnershipInfo element
 * becomes one record, in document order, and the element between them adds none. Both tests read
 * the same document, once through the static ParseXML and once through an instance's Parse, where
 * the ItemRead event can cancel the rest of the read.
 */
using System.Linq;
using System.Xml.Linq;
using NORDABEX.UMS.Common.OwnershipUpdate;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The ownership update module's import: OwnershipInfoHelper turns the import document into
    /// records, as the import verify page reads it.
    /// </summary>
    public class OwnershipUpdateImportTests
    {
        /// <summary>
        /// Three OwnershipInfo elements with an unrelated Other element among them, which must not
        /// yield a record; only the first record has a ParcelNo.
        /// </summary>
        private static XDocument Document()
        {
            return XDocument.Parse(
                "<Ownership>" +
                "<OwnershipInfo><LocationNo>000042</LocationNo><ParcelNo>P-7</ParcelNo></OwnershipInfo>" +
                "<Other />" +
                "<OwnershipInfo><LocationNo>000043</LocationNo></OwnershipInfo>" +
                "<OwnershipInfo><LocationNo>000044</LocationNo></OwnershipInfo>" +
                "</Ownership>");
        }

        [Fact]
        public void Parse_reads_each_record_from_its_elements()
        {
            // ToList enumerates the whole result, so every element has been read before the
            // assertions run.
            var records = OwnershipInfoHelper.ParseXML(Document()).ToList();

            Assert.Equal(new[] { "000042", "000043", "000044" }, records.Select(r => r.LocationNo));
            // A field whose element bears another name than the property.
            Assert.Equal("P-7", records[0].Parcel);
        }

        [Fact]
        public void Cancelling_in_ItemRead_keeps_that_record_and_stops_the_rest()
        {
            var helper = new OwnershipInfoHelper();
            var seen = 0;
            // The handler counts each record it is shown and asks to cancel on the second one
            // (000043).
            helper.ItemRead += (s, e) => { seen++; e.Cancel = e.Info.LocationNo == "000043"; };

            var records = helper.Parse(Document()).ToList();

            // Two calls mean the third record was never read: cancelling stops the loop after the
            // current item.
            Assert.Equal(2, seen);
            // The cancelled record itself is still returned, so the result has two records, not
            // one.
            Assert.Equal(new[] { "000042", "000043" }, records.Select(r => r.LocationNo));
        }
    }
}
