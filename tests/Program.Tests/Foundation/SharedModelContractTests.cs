/*
 * Sends shared models through a plain DataContractSerializer and back. It checks that models whose
 * account or company are left unset still serialize, and that NsfFee's NsfInfo XML carries the row
 * version as base64 text.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Linq;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.AMS;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;
using Xunit;

namespace Program.Tests.Foundation
{
    public class SharedModelContractTests
    {
        /// <summary>
        /// Writes value to a memory stream and rewinds to the start so ReadObject sees the whole
        /// document, then returns the new copy.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.WriteObject(stream, value);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }

        [Fact]
        public void CommunicationEntryWithoutAccountOrCompanyTravels()
        {
            var copy = RoundTrip(new CommunicationEntry { EmailAdrs = "a@b.c" });

            Assert.Equal("a@b.c", copy.EmailAdrs);
        }

        [Fact]
        public void ReportLimitOptionWithoutCompanyTravels()
        {
            var copy = RoundTrip(new ReportLimitOption { ReportTypeID = 7 });

            Assert.Equal(7, copy.ReportTypeID);
        }

        [Fact]
        public void NsfInfoCarriesTheRowVersionAsBase64()
        {
            var fee = new NsfFee
            {
                Nsf_RowVersion = new byte[] { 0, 0, 0, 0, 0, 0, 7, 209 },
                NsfPayMethodDetails = new ModelCollection<PayMethodDetail>()
            };

            // NsfInfo is an XML string. Its NsfTranMasterVersionNo element holds the eight bytes
            // of Nsf_RowVersion encoded as base64, here with an empty pay method detail
            // collection.
            var version = XElement.Parse(fee.NsfInfo).Element("NsfTranMasterVersionNo").Value;

            Assert.Equal("AAAAAAAAB9E=", version);
        }
    }
}
