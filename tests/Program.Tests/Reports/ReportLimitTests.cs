using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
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
        }

        // List > Special Condition List: its date range as the form's designer sets it up (the
        // from date compared with the to date by CompareFrom). A from date after the to date is
        // refused; the same day passes.
        [Fact]
        public void SpecialConditionListRefusesAFromDateAfterTheToDate()
        {
            using (var host = new Form())
            {
                var to = new NordabexLblDatePickerControl { LabelText = "To:", Operator = ValidationCompareOperator.CompareTo };
                var from = new NordabexLblDatePickerControl { CompareWith = to, LabelText = "From:", Operator = ValidationCompareOperator.CompareFrom };
                host.Controls.Add(to);
                host.Controls.Add(from);

                from.DatePickerValue = new DateTime(2026, 3, 10);
                to.DatePickerValue = new DateTime(2026, 3, 1);
                from.NordabexDatePicker.ValidateData();
                Assert.False(from.IsValid);

                from.DatePickerValue = new DateTime(2026, 3, 1);
                from.NordabexDatePicker.ValidateData();
                Assert.True(from.IsValid);
            }
        }
    }
}
