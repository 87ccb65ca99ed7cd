/*
 * Tests report forms made with GetUninitializedObject, so each test sets, through ModuleRule.Set,
 * only the controls and fields the method under test reads, then calls that method by name with
 * ModuleRule.Run. Notices and StartPrintProcess drive the print start of the notice forms. The
 * other tests call SetParams and read the Crystal ReportDocument parameters it fills, or run
 * CreateTables and then PrepareReport twice to see what a second run leaves in the waiting-flag
 * table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.ComboBox;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.Shared.Models.AMS;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Reports
{
    public class ReportFormRulesTests
    {
        /// <summary>
        /// Builds a DataSet with one Notices table holding one account number per row: a count of 3
        /// gives "101", "102" and "103".
        /// </summary>
        private static DataSet Notices(int count)
        {
            var notices = new DataTable("Notices");
            notices.Columns.Add("AccountNo", typeof(string));
            for (int i = 1; i <= count; i++)
                notices.Rows.Add("10" + i);
            var data = new DataSet();
            data.Tables.Add(notices);
            return data;
        }

        /// <summary>
        /// Sets the template list and the Print action, then the report data, and returns what
        /// OnProcessStart returns; a null template list is passed through as it is.
        /// </summary>
        private static object StartPrintProcess(NordabexReportBaseForm form, DataSet notices, List<MessageTemplateTypeSelection> templates)
        {
            ModuleRule.Set(form, "messageTemplates", templates);
            ModuleRule.Set(form, "enmReportAction", ControlEnumerations.ReportAction.Print);
            form.ReportData = notices;
            return ModuleRule.Run(form, "OnProcessStart");
        }

        // Printing interest, lien, penalty and shutoff notices for several accounts: each account's
        // notice data carries today's disconnect date, not only the first one.
        [Theory]
        [InlineData(typeof(InterestNotice))]
        [InlineData(typeof(LienNotice))]
        [InlineData(typeof(PenaltyNotice))]
        [InlineData(typeof(ShutoffNotice))]
        public void EveryNoticeRowGetsTodaysDisconnectDate(Type notice)
        {
            var notices = Notices(3);
            // Three rows rather than one, so a date set on the first row alone fails the check for
            // rows two and three.
            StartPrintProcess((NordabexReportBaseForm)FormatterServices.GetUninitializedObject(notice), notices, new List<MessageTemplateTypeSelection>());
            Assert.All(notices.Tables[0].Rows.Cast<DataRow>(), row => Assert.Equal(DateTime.Today, row["DisconnectDate"]));
        }

        // A penalty notice process start after the user cancelled the template choice of an
        // e-mail send (the list is left null) still starts.
        [Fact]
        public void PenaltyProcessStartsAfterTheTemplateChoiceWasCancelled()
        {
            var form = (PenaltyNotice)FormatterServices.GetUninitializedObject(typeof(PenaltyNotice));
            // With the template list null the start must still return, and its result is
            // Guid.Empty.
            Assert.Equal(Guid.Empty, StartPrintProcess(form, Notices(1), null));
        }

        // Customer history: the user limits dates on the transaction history, then switches to
        // Balances (97), which disables the still-checked box. The balances report is given its
        // as-of date, not the hidden range start.
        [Fact]
        public void BalancesHistoryTakesTheAsOfDateWhenTheRangeBoxStaysChecked()
        {
            var form = (CustomerHistory)FormatterServices.GetUninitializedObject(typeof(CustomerHistory));
            var histories = new DataTable("History");
            histories.Columns.Add("CONST_VAL", typeof(string));
            histories.Columns.Add("CONST_NAME", typeof(string));
            histories.Rows.Add("64", "Transactions");
            histories.Rows.Add("97", "Balances");
            // A BindingContext is set so that the data source binds and the selection of "97"
            // takes effect without a hosting form.
            var history = new NordabexLblComboGrp { BindingContext = new BindingContext() };
            history.ComboBoxValueMember = "CONST_VAL";
            history.ComboBoxDisplayMember = "CONST_NAME";
            history.ComboBoxDataSource = histories;
            history.ComboBoxSelectedValue = "97";
            ModuleRule.Set(form, "nordabexLblComboGrp1", history);
            // The range box stays checked although Balances is selected.
            ModuleRule.Set(form, "nordabexCheckBox1", new NordabexCheckBox { Checked = true });
            // Controls 1 and 2 hold the range 1 Jan to 31 Mar 2024, and control 3 holds 30 Jun
            // 2024, the as-of date the report should get.
            ModuleRule.Set(form, "nordabexLblDatePickerControl1", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2024, 1, 1) });
            ModuleRule.Set(form, "nordabexLblDatePickerControl2", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2024, 3, 31) });
            ModuleRule.Set(form, "nordabexLblDatePickerControl3", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2024, 6, 30) });
            // A new ReportDocument for SetParams to write its parameters into.
            form.Report = new ReportDocument();

            ModuleRule.Run(form, "SetParams");

            var fromDate = form.Report.ParameterFields.Find("prmFromDate", null);
            // prmFromDate must carry control 3's 30 Jun 2024, not control 1's 1 Jan 2024.
            Assert.Equal(new DateTime(2024, 6, 30), ((ParameterDiscreteValue)fromDate.CurrentValues[0]).Value);
        }

        // Mailing labels for new customers from 1 Jan to 31 Mar 2024: the report's from and
        // through parameters get the From and To dates, not each other's.
        [Fact]
        public void MailingLabelsDateRangeParametersKeepTheirEnds()
        {
            var form = (CustomerMailingLabels)FormatterServices.GetUninitializedObject(typeof(CustomerMailingLabels));
            // The field named From holds the start date and ldpDateRangeTo the end date, so a swap
            // would show up in the two parameters below.
            ModuleRule.Set(form, "From", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2024, 1, 1) });
            ModuleRule.Set(form, "ldpDateRangeTo", new NordabexLblDatePickerControl { DatePickerValue = new DateTime(2024, 3, 31) });
            form.Report = new ReportDocument();

            ModuleRule.Run(form, "SetParams");

            var from = form.Report.ParameterFields.Find("prmDateServiceOnFrom", null);
            var through = form.Report.ParameterFields.Find("prmDateServiceOnThrough", null);
            Assert.Equal(new DateTime(2024, 1, 1), ((ParameterDiscreteValue)from.CurrentValues[0]).Value);
            Assert.Equal(new DateTime(2024, 3, 31), ((ParameterDiscreteValue)through.CurrentValues[0]).Value);
        }

        // Customer list or mailing labels run with Waiting checked, then again with it cleared:
        // the second run sends only the blank waiting flag, not the first run's "1" as well.
        [Theory]
        [InlineData(typeof(CustomerMailingLabels), "nordabexCheckBox3")]
        [InlineData(typeof(CustomerList), "chkWaiting")]
        public void WaitingFlagIsNotKeptFromTheLastRun(Type report, string waitingBox)
        {
            var form = (NordabexReportBaseForm)FormatterServices.GetUninitializedObject(report);
            // Every check box and combo field of the concrete report type gets a new empty
            // control, so the methods run later find none of them null.
            foreach (var control in report.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                if (control.FieldType == typeof(NordabexCheckBox) || control.FieldType == typeof(NordabexCombo))
                    control.SetValue(form, Activator.CreateInstance(control.FieldType));
            // These five fields are declared on BaseLimitOptions, so they are looked up there;
            // each gets an empty data set, table or combo group.
            foreach (var limit in new (string field, object value)[] { ("dsLimitOptionFilter", new DataSet()), ("dsCodeFilter", new DataSet()),
                ("dtbSelectedCodeFilter", new DataTable("CodeFilter")), ("dtbCompany", new DataTable("tblCompany")), ("lcgLimitOptions", new NordabexLblComboGrp()) })
                typeof(BaseLimitOptions).GetField(limit.field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, limit.value);
            // CreateTables runs once, so both PrepareReport calls below work on the same
            // DataSource tables.
            ModuleRule.Run(form, "CreateTables");
            var waiting = (NordabexCheckBox)ModuleRule.Get(form, waitingBox);

            // The first run has the box checked and the second has it cleared, as a user rerunning
            // the report would.
            waiting.Checked = true;
            ModuleRule.Run(form, "PrepareReport");
            waiting.Checked = false;
            ModuleRule.Run(form, "PrepareReport");

            // After the second run the xyzUtilityStatusID table must hold exactly one blank row; a
            // "1" left from the first run would make it two.
            Assert.Equal(new[] { " " }, form.DataSource.Tables["xyzUtilityStatusID"].Rows.Cast<DataRow>().Select(r => (string)r["UtilityStatusID"]));
        }
    }
}
