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
        private static XDocument Document()
        {
            return XDocument.Parse(
                "<Ownership>" +
                "<OwnershipInfo><CompanyID>3</CompanyID><LocationNo>000042</LocationNo><ParcelNo>P-7</ParcelNo>" +
                "<PersonFName>Ann</PersonFName><CustomerZip>12345</CustomerZip><IsOwner>1</IsOwner><IsBillGroup>false</IsBillGroup>" +
                "<ERU>1.5</ERU><CustomerID></CustomerID></OwnershipInfo>" +
                "<Other />" +
                "<OwnershipInfo><LocationNo>000043</LocationNo></OwnershipInfo>" +
                "<OwnershipInfo><LocationNo>000044</LocationNo></OwnershipInfo>" +
                "</Ownership>");
        }

        [Fact]
        public void Parse_reads_each_record_from_its_elements()
        {
            var records = OwnershipInfoHelper.ParseXML(Document()).ToList();

            Assert.Equal(new[] { "000042", "000043", "000044" }, records.Select(r => r.LocationNo));
            var first = records[0];
            Assert.Equal(3, first.CompanyID);
            Assert.Equal("P-7", first.Parcel);
            Assert.Equal("Ann", first.FirstName);
            Assert.Equal("12345", first.CustomerZIP);
            Assert.True(first.IsOwner);
            Assert.False(first.IsBillGroup);
            Assert.Equal(1.5m, first.ERU);
            // An empty or missing element leaves the field at its default.
            Assert.Equal(0, first.CustomerID);
            Assert.Null(first.BusinessName);
        }

        [Fact]
        public void Cancelling_in_ItemRead_keeps_that_record_and_stops_the_rest()
        {
            var helper = new OwnershipInfoHelper();
            var seen = 0;
            helper.ItemRead += (s, e) => { seen++; e.Cancel = e.Info.LocationNo == "000043"; };

            var records = helper.Parse(Document()).ToList();

            Assert.Equal(2, seen);
            Assert.Equal(new[] { "000042", "000043" }, records.Select(r => r.LocationNo));
        }
    }
}
