/*
 * Feeds UMSReportManager.GetReportDocument a one-row report-name table for a system report. It
 * checks that the manager builds the report class named in ReportFileName and keeps the row's list
 * and query ids.
 */
using System.Data;
using NORDABEX.UMS.Client.Forms;
using NORDABEX.UMS.Client.Reports;
using Xunit;

namespace Program.Tests.Reports
{
    public class ReportManagerTests
    {
        [Fact]
        public void SystemReportNamedByTheServerIsBuiltByTheClientReportManager()
        {
            // The row GetReportDocumentName2 gives for a system report whose file name is stored.
            var table = new DataTable("ReportName");
            table.Columns.Add("ReportListID", typeof(int));
            table.Columns.Add("ReportTypeID", typeof(int));
            table.Columns.Add("reportView", typeof(int));
            table.Columns.Add("ReportFileName", typeof(string));
            table.Columns.Add("IsSystem", typeof(bool));
            table.Columns.Add("ReportQueryID", typeof(int));
            // 17 and 23 are the ids the manager must hand back, and ReportFileName picks the
            // report class.
            table.Rows.Add(17, 4, 1, "RefundListSMR", true, 23);

            var manager = new UMSReportManager();
            var report = manager.GetReportDocument(table);

            Assert.IsType<RefundListSMR>(report);
            Assert.Equal(17, manager.GetReportListId());
            Assert.Equal(23, manager.GetReportQueryID());
        }
    }
}
