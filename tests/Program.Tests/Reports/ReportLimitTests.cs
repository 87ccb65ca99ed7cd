using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Shared.Models.Reports;
using NORDABEX.UMS.Shared.Reports;
using Xunit;

namespace Program.Tests.Reports
{
    public class ReportLimitTests
    {
        // The report forms (Missing Meter, Device Testing Schedule, Tester List, Move Out) hand the
        // view their report-type list gives, by number, to the report's prmReportView: the report
        // reads the view's own name, not a second name that shares its number.
        [Fact]
        public void ReportViewParameterIsTheViewsOwnName()
        {
            var report = new ReportDocument();
            string limits = "<Where><tblCycle><Cycle>A</Cycle></tblCycle></Where>";

            report.SetReportParameters(limits, (ReportView)1, "Company");
            Assert.Equal("Summary", ((ParameterDiscreteValue)report.ParameterFields.Find("prmReportView", null).CurrentValues[0]).Value);
            report.SetReportParameters(limits, (ReportView)2, "Company");
            Assert.Equal("Condensed", ((ParameterDiscreteValue)report.ParameterFields.Find("prmReportView", null).CurrentValues[0]).Value);
            report.SetReportParameters(limits, (ReportView)3, "Company");
            Assert.Equal("Detail", ((ParameterDiscreteValue)report.ParameterFields.Find("prmReportView", null).CurrentValues[0]).Value);
            // A server constant with no view of its own keeps its own text, as the report has always had it.
            report.SetReportParameters(limits, (ReportView)7, "Company");
            Assert.Equal("7", ((ParameterDiscreteValue)report.ParameterFields.Find("prmReportView", null).CurrentValues[0]).Value);
        }
    }
}
