/*
 * Tests AmrFileConfigConverter, which translates between legacy UMS-Schema XML layouts and file
 * configuration models. GetAmrImportContextFromFileContents picks Import for an NSIGHT layout and
 * Export for any other layout or for text that is not XML. FromLegacyXml matches each field to the
 * AvailableFileConfigField of the same name. ToLegacyXml writes the model back, and reading that
 * output again gives the same names, positions, tracking, padding, encryption and quoting.
 */
using System.Linq;
using NORDABEX.UMS.SDK.Common.Utils.FileConfiguration;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.FileConfiguration;
using Xunit;

namespace Program.Tests.Foundation
{
    public class AmrFileConfigConverterTests
    {
        /// <summary>
        /// A fixed-width NSIGHT import with MeterNo in columns 1 to 10 as the tracking field, and
        /// Reading in columns 11 to 18, left-padded with "0".
        /// </summary>
        private const string NsightImport =
            "<ums:UMS xmlns:ums=\"urn:UMS-Schema\"><ums:Configuration>" +
            "<ums:Application Name=\"NSIGHT\" Format=\"FixedWidth\" Direction=\"Import\">" +
            "<ums:Section Name=\"Reads\" MappingName=\"READ\" TrackingField=\"MeterNo\" TrackingType=\"OnStart\">" +
            "<ums:Field Name=\"MeterNo\" MappingName=\"meterno\" StartPosition=\"1\" Size=\"10\" DataType=\"String\" IsTrackingField=\"true\" />" +
            "<ums:Field Name=\"Reading\" MappingName=\"Reading\" StartPosition=\"11\" Size=\"8\" DataType=\"Integer\">" +
            "<ums:Padding Direction=\"Left\" Value=\"0\" /></ums:Field>" +
            "</ums:Section></ums:Application></ums:Configuration></ums:UMS>";

        /// <summary>
        /// Each available field is offered in the ClientImport context only.
        /// </summary>
        private static AvailableFileConfigField Available(string name)
        {
            return new AvailableFileConfigField
            {
                Name = name,
                FileConfigContexts = new ModelCollection<FileConfigContext> { new FileConfigContext(FileConfigContextEnum.ClientImport) }
            };
        }

        [Fact]
        public void ImportLayoutIsRecognisedReadAndWrittenBackUnchanged()
        {
            var available = new[] { Available("MeterNo"), Available("Reading") };

            var context = AmrFileConfigConverter.GetAmrImportContextFromFileContents(NsightImport);
            // The context from the contents is Import, although the available fields are marked
            // ClientImport.
            Assert.Equal(FileConfigContextEnum.Import, context);

            var config = AmrFileConfigConverter.FromLegacyXml(NsightImport, context, available, Enumerable.Empty<Preprocessor>()).Single();
            // The legacy Format "FixedWidth" becomes the Fixed configuration type.
            Assert.Equal(FileConfigTypeEnum.Fixed, config.FileConfigType.ToEnum());
            // The Application element becomes the root section, and its single Reads section is
            // the only child.
            var section = config.RootFileConfigSection.ChildSections.Single();
            Assert.True(section.TrackingType.Equals(TrackingTypeEnum.OnStart));
            var reading = section.FileConfigFields[1];
            // The field is linked to the very instance from the available list, not a copy.
            Assert.Same(available[1], reading.AvailableFileConfigField);
            // EndPosition is StartPosition + Size - 1, so 11 + 8 - 1 gives 18.
            Assert.Equal(18, reading.EndPosition);
            Assert.Equal(PadDirectionEnum.Left, reading.PadDirection);

            // The read layout carries the reader's own context, which the writer must route back to
            // the same processor.
            var written = AmrFileConfigConverter.ToLegacyXml(config);
            // The written XML is read again with the context from the first read.
            var again = AmrFileConfigConverter.FromLegacyXml(written, context, available, Enumerable.Empty<Preprocessor>()).Single();
            var fields = again.RootFileConfigSection.ChildSections.Single().FileConfigFields;
            Assert.Equal(new[] { "MeterNo", "Reading" }, fields.Select(f => f.AvailableFileConfigField.Name));
            // Start positions survive the round trip as 1 and 11, in the original field order.
            Assert.Equal(new[] { 1, 11 }, fields.Select(f => f.StartPosition));
            Assert.True(fields[0].IsTrackingField);
            // The pad value "0" comes back from the Padding element unchanged.
            Assert.Equal("0", fields[1].PadValue);
        }

        // An import layout whose meter number is encrypted and quoted keeps both after it is saved
        // and read again.
        [Fact]
        public void ImportLayout_KeepsItsEncryptedQuotedFieldThroughARoundTrip()
        {
            const string layout =
                "<ums:UMS xmlns:ums=\"urn:UMS-Schema\"><ums:Configuration>" +
                "<ums:Application Name=\"NSIGHT\" Format=\"FixedWidth\" Direction=\"Import\">" +
                "<ums:Section Name=\"Reads\" MappingName=\"READ\" TrackingField=\"MeterNo\" TrackingType=\"OnStart\">" +
                "<ums:Field Name=\"MeterNo\" MappingName=\"meterno\" StartPosition=\"1\" Size=\"10\" DataType=\"String\" IsTrackingField=\"true\" QuoteString=\"true\" CryptoProvider=\"Encrypt\" />" +
                "</ums:Section></ums:Application></ums:Configuration></ums:UMS>";
            var available = new[] { Available("MeterNo") };

            // Here the Import context is passed directly instead of being worked out from the
            // contents.
            var config = AmrFileConfigConverter.FromLegacyXml(layout, FileConfigContextEnum.Import, available, Enumerable.Empty<Preprocessor>()).Single();
            var again = AmrFileConfigConverter.FromLegacyXml(AmrFileConfigConverter.ToLegacyXml(config), FileConfigContextEnum.Import, available, Enumerable.Empty<Preprocessor>()).Single();

            var field = again.RootFileConfigSection.ChildSections.Single().FileConfigFields.Single();
            // CryptoProvider="Encrypt" becomes a provider whose ID is the Encrypt enum value.
            Assert.Equal((int)CryptoProviderEnum.Encrypt, field.CryptoProvider.CryptoProviderID);
            Assert.True(field.QuoteString);
        }

        [Fact]
        public void LayoutsWithoutTheNsightMarkerOrNotXmlAreTakenForExports()
        {
            // Renaming the application from NSIGHT makes the same layout count as an export.
            Assert.Equal(FileConfigContextEnum.Export,
                AmrFileConfigConverter.GetAmrImportContextFromFileContents(NsightImport.Replace("NSIGHT", "OTHER")));
            // Text that is not XML gives Export rather than an exception.
            Assert.Equal(FileConfigContextEnum.Export, AmrFileConfigConverter.GetAmrImportContextFromFileContents("not xml"));
        }
    }
}
