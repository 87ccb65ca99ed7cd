/*
 * Exercises SharedReportingUtils from finding a system report, through parameters and data
 * sources, to writing an export, and reads each exported file back as text. Each test instance
 * gets its own temporary folder, created in the constructor and removed with its contents in
 * Dispose. xUnit builds a fresh instance for every test, so files never carry over between tests.
 */
using System;
using System.Data;
using System.IO;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Reports;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using Xunit;

namespace Program.Tests.Reports
{
    public class ReportExportTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "ReportExportTests_" + Guid.NewGuid().ToString("N"));

        public ReportExportTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// A DataSet named Refunds with one three-row RefundList table; the row counts in the
        /// assertions follow from it.
        /// </summary>
        private static DataSet Refunds()
        {
            var table = new DataTable("RefundList");
            table.Columns.Add("Account", typeof(string));
            table.Columns.Add("Amount", typeof(decimal));
            table.Rows.Add("1001-01", 12.50m);
            table.Rows.Add("1002-01", 3.75m);
            table.Rows.Add("1003-01", 40m);
            var data = new DataSet("Refunds");
            data.Tables.Add(table);
            return data;
        }

        [Fact]
        public void SystemReportTakesParametersAndDataAndExportsThem()
        {
            // The system report is found by its file name and view, as the client asks for it.
            ReportDocument report = SharedReportingUtils.GetSystemReportDocument("RefundList", ReportView.Summary);
            Assert.IsType<RefundListSMR>(report);

            DataSet data = Refunds();
            // The null entry is passed in along with the others, and the export still names both
            // real parameters, so PassParametersToReport passes over it.
            SharedReportingUtils.PassParametersToReport(report, new[]
            {
                new ReportParameter("prmFromDate", new DateTime(2026, 1, 1)),
                null,
                new ReportParameter("prmSortCriteria", "Account"),
            });
            SharedReportingUtils.SetAllDataSources(report, new ReportDataSource("Refunds", data));

            string file = Path.Combine(folder, "refunds.pdf");
            // The exported text names the report, its embedded resource and the format, lists each
            // parameter with its value, and gives each bound table's row count.
            SharedReportingUtils.ExportToDisk(report, data, file, ExportFormatType.PortableDocFormat);

            string text = File.ReadAllText(file);
            Assert.Contains("Report: RefundListSMR", text);
            Assert.Contains("Resource: NORDABEX.UMS.Client.Reports.RefundListSMR.rpt", text);
            Assert.Contains("Format: PortableDocFormat", text);
            Assert.Contains("prmFromDate = 01/01/2026 00:00:00", text);
            Assert.Contains("prmSortCriteria = Account", text);
            Assert.Contains("RefundList: 3 rows", text);
        }

        [Fact]
        public void NamedSourcesAreKeptInTheTablesTheReportDefinesAndOthersAreLeftUnbound()
        {
            // As the report host binds them for Inventory > item history > Print: the caller's source by name, then
            // the metadata; a source the report has no table for is left unbound.
            ReportDocument report = SharedReportingUtils.GetSystemReportDocument("InventoryItemHistoryReport", ReportView.Web);
            // Sources are bound by name. The two-string array gives 2 rows and the single metadata
            // item gives 1 row; the report has no Deposits table, so that source appears nowhere
            // in the export.
            SharedReportingUtils.SetAllDataSources(report,
                new ReportDataSource("InventoryItemHistory", new[] { "Meter 1", "Meter 2" }),
                new ReportDataSource("Metadata", new ReportMetadata("Water Co", "clerk", null).AsCollection()),
                new ReportDataSource("Deposits", new[] { "Deposit 1" }));

            string file = Path.Combine(folder, "history.pdf");
            // The counts checked below come from the sources bound above, not from this DataSet.
            SharedReportingUtils.ExportToDisk(report, Refunds(), file, ExportFormatType.PortableDocFormat);

            string text = File.ReadAllText(file);
            Assert.Contains("InventoryItemHistory: 2 rows", text);
            Assert.Contains("Metadata: 1 rows", text);
            Assert.DoesNotContain("Deposits", text);
        }

        [Fact]
        public void CsvExportIsWrittenByTheProjectWithCommasAndBreaksRemoved()
        {
            ReportDocument report = new RefundListSMR();
            DataSet data = Refunds();
            // The added account holds a comma and a CR LF; the export strips both, so the file
            // keeps one line per row.
            data.Tables[0].Rows.Add("1004-01,\r\nB", 1m);

            string file = Path.Combine(folder, "refunds.csv");
            SharedReportingUtils.ExportToDisk(report, data, file, ExportFormatType.CharacterSeparatedValues);

            string[] lines = File.ReadAllLines(file);
            Assert.Equal("Account,Amount", lines[0]);
            // A header plus four rows; 1m is written as 1.
            Assert.Equal(5, lines.Length);
            Assert.Equal("1004-01B,1", lines[4]);
        }
    }
}
