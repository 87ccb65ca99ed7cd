/*
 * Tests FileReader, Field and FileWriter against layouts built by Layout: XML in the
 * urn:UMS-Schema namespace describing one application named App with one section named Row. The
 * import tests read text handed in directly and check the records under ApplicationRecord, or the
 * DataTable CreateDataTable makes from them. The field test sets a value on a single Field. The
 * export test writes its layout to a temporary file, loads a DataTable and runs StartProcess.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using Nordabex.Ums.Security.Cryptography;
using NORDABEX.UMS.SDK.Server.ExternalInterfaces.FileOperations;
using Xunit;

namespace Program.Tests.Server
{
    public class FileOperationsTests
    {
        /// <summary>
        /// Direction, format and section length go into attributes, fields is inserted as raw XML,
        /// and the delimiter is always a comma.
        /// </summary>
        private static string Layout(string direction, string format, int length, string fields)
        {
            return "<ums:UMS xmlns:ums=\"urn:UMS-Schema\"><ums:Configuration>"
                + "<ums:Application Name=\"App\" Direction=\"" + direction + "\" Format=\"" + format + "\" Delimiter=\",\">"
                + "<ums:Section Name=\"Row\" Length=\"" + length + "\">" + fields + "</ums:Section>"
                + "</ums:Application></ums:Configuration></ums:UMS>";
        }

        [Fact]
        public void ImportReadsAFieldThatEndsTheLine()
        {
            // Fixed-width positions here count from 1: Acct takes characters 1 to 5 and Amt 6 to
            // 8, so Amt ends on the eighth and last character of the line.
            var config = Layout("Import", "FixedWidth", 8,
                "<ums:Field Name=\"Acct\" MappingName=\"AccountNo\" DataType=\"String\" StartPosition=\"1\" Size=\"5\"/>"
                + "<ums:Field Name=\"Amt\" MappingName=\"Amount\" DataType=\"String\" StartPosition=\"6\" Size=\"3\"/>");
            var reader = new FileReader(config, "App", "12345678");

            reader.LoadProcessRecords(null);

            Assert.Equal("12345", reader.ApplicationRecord.Children[0]["AccountNo"]);
            Assert.Equal("678", reader.ApplicationRecord.Children[0]["Amount"]);
        }

        [Fact]
        public void ImportTableTakesEachColumnFromItsMappedValue()
        {
            // In this delimited layout, StartPosition 0 and 1 select the first and second
            // comma-separated values, "12345" and "678", as the assertions expect.
            var config = Layout("Import", "Delimited", 2,
                "<ums:Field Name=\"Acct\" MappingName=\"AccountNo\" DataType=\"String\" StartPosition=\"0\" Size=\"5\"/>"
                + "<ums:Field Name=\"Amt\" MappingName=\"Amount\" DataType=\"String\" StartPosition=\"1\" Size=\"3\"/>");
            var reader = new FileReader(config, "App", "12345,678");

            reader.LoadProcessRecords(null);
            // The records hold values under each field's MappingName, while the table's columns
            // carry the field Names Acct and Amt.
            var table = reader.CreateDataTable(new List<FileDataRecord>(reader.ApplicationRecord.Children));

            Assert.Equal("12345", table.Rows[0]["Acct"]);
            Assert.Equal("678", table.Rows[0]["Amt"]);
        }

        [Fact]
        public void ImportEncryptsAFieldWhoseLayoutSetsTheEncryptProvider()
        {
            var document = new XmlDocument();
            document.LoadXml("<ums:Field xmlns:ums=\"urn:UMS-Schema\" Name=\"Ssn\" MappingName=\"SSN\" DataType=\"String\" StartPosition=\"1\" Size=\"9\" CryptoProvider=\"Encrypt\"/>");
            // The ums prefix is registered so that the element's namespaced layout can be read
            // with that prefix.
            var namespaces = new XmlNamespaceManager(document.NameTable);
            namespaces.AddNamespace("ums", "urn:UMS-Schema");
            var field = new Field(document.DocumentElement, namespaces, FileDirection.Import);

            field.Value = "123456789";

            // The stored value is Base64 text; decoding it and deciphering it must give back the
            // nine digits that were set.
            Assert.Equal("123456789", TripleDesCryptography.Decipher(System.Convert.FromBase64String((string)field.Value)));
        }

        [Fact]
        public void ExportRejectsAFieldThatStartsInsideThePreviousOne()
        {
            // GetTempFileName creates an empty file, which the layout is written into; the finally
            // block deletes it whether or not the assertions pass.
            var path = Path.GetTempFileName();
            try
            {
                // Acct covers positions 1 to 4 and Amt starts at 4, inside Acct's last character.
                File.WriteAllText(path, Layout("Export", "FixedWidth", 8,
                    "<ums:Field Name=\"Acct\" MappingName=\"AccountNo\" DataType=\"String\" StartPosition=\"1\" Size=\"4\"/>"
                    + "<ums:Field Name=\"Amt\" MappingName=\"Amount\" DataType=\"String\" StartPosition=\"4\" Size=\"2\"/>"));
                var records = new DataTable("Rows");
                records.Columns.Add("AccountNo");
                records.Columns.Add("Amount");
                records.Rows.Add("ABCD", "12");
                var writer = new FileWriter(path, "App");

                writer.LoadProcessRecords(records);
                writer.StartProcess();

                // The one record counts as processed but goes to ErrorRecords, and nothing is
                // written to the file text.
                Assert.Equal(1, writer.ErrorRecords.Rows.Count);
                Assert.Equal(1, writer.ProcessedRecords);
                Assert.Equal(string.Empty, writer.FileText);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
