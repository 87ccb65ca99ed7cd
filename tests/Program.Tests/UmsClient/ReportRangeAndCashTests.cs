/*
 * Holds three report-form tests that share one pattern. Each creates the form without its
 * constructor, sets the fields the method under test reads through ModuleRule.Set, and runs the
 * private method with ModuleRule.Run. It then reads the result from a field through ModuleRule.Get
 * or from the controls. BatchTotals checks the date range it builds, BalanceCashDrawer checks that
 * its Leave handlers can run twice, and AutoPaymentReport checks that the card table is rebuilt on
 * each run.
 */
using System;
using System.Data;
using System.Globalization;
using System.Runtime.Serialization;
using System.Threading;
using NORDABEX.UMS.Client.Forms.Reports;
using NORDABEX.UMS.FWK.UI.CheckedListBox;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.RadioButton;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ReportRangeAndCashTests
    {
        // Batch Totals by date range with the default To time (23:59:59): the range sent to the
        // server ends at the last second of the To day, so batches made in its last minute count.
        [Fact]
        public void BatchTotalsRangeEndsAtTheToTimesSecond()
        {
            var form = (BatchTotals)FormatterServices.GetUninitializedObject(typeof(BatchTotals));
            var day = new DateTime(2024, 3, 5);
            ModuleRule.Set(form, "dtsBaseSource", new DataSet());
            ModuleRule.Set(form, "dtbBatch", new DataTable("tblBatch"));
            ModuleRule.Set(form, "dtbBatchNo", new DataTable("BatchDetail"));
            // Date range checked and batch number unchecked, so GetBatch builds a range rather
            // than a batch-number lookup.
            ModuleRule.Set(form, "rbtBatchNo", new NordabexRadioButton { Checked = false });
            ModuleRule.Set(form, "rbtDateRange", new NordabexRadioButton { Checked = true });
            ModuleRule.Set(form, "ldpFrom", new NordabexLblDatePickerControl { DatePickerValue = day });
            ModuleRule.Set(form, "ldpTo", new NordabexLblDatePickerControl { DatePickerValue = day });
            ModuleRule.Set(form, "ldpFromTime", new NordabexDateTimePicker { Value = day });
            // The To time is 23:59:59 on the same day as the To date.
            ModuleRule.Set(form, "ldpToTime", new NordabexDateTimePicker { Value = day.AddHours(23).AddMinutes(59).AddSeconds(59) });
            ModuleRule.Set(form, "ltgBatchReference", new NordabexLblStrTxtGrp { TextBoxText = "" });

            ModuleRule.Run(form, "GetBatch");

            // GetBatch leaves its criteria in the tblBatch table of dtsBaseSource; the first row
            // is read.
            var row = ((DataSet)ModuleRule.Get(form, "dtsBaseSource")).Tables["tblBatch"].Rows[0];
            // From starts at midnight, taken from the From date and the From time's 00:00:00.
            Assert.Equal(day, row["BatchDateFrom"]);
            // Through keeps the To time's seconds, so 23:59:59 is not cut back to 23:59:00.
            Assert.Equal(day.AddHours(23).AddMinutes(59).AddSeconds(59), row["BatchDateThrough"]);
        }

        // Balance Cash Drawer: an amount typed, then tabbed through again without editing, keeps
        // its value; it is not reset to zero because it is already shown as currency.
        [Fact]
        public void CashDrawerAmountsSurviveASecondLeave()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // en-US fixes the expected currency text ($, comma grouping, two decimals); the
            // thread's culture is put back in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                var form = (BalanceCashDrawer)FormatterServices.GetUninitializedObject(typeof(BalanceCashDrawer));
                // Typed as plain numbers; the first Leave turns 1250.5 into $1,250.50 and 12 into
                // $12.00.
                var startingCash = new NordabexLblCurTxtGrp { TextBoxText = "1250.5" };
                var registerCount = new NordabexLblCurTxtGrp { TextBoxText = "12" };
                ModuleRule.Set(form, "ltgStartingCash", startingCash);
                ModuleRule.Set(form, "ltgCashRegisterCount", registerCount);

                ModuleRule.Run(form, "ltgStartingCash_Leave", null, EventArgs.Empty);
                ModuleRule.Run(form, "ltgCashRegisterCount_Leave", null, EventArgs.Empty);
                Assert.Equal("$1,250.50", startingCash.TextBoxText);
                Assert.Equal("$12.00", registerCount.TextBoxText);

                // The second Leave sees text already formatted as currency and must keep it rather
                // than reset it to zero.
                ModuleRule.Run(form, "ltgStartingCash_Leave", null, EventArgs.Empty);
                ModuleRule.Run(form, "ltgCashRegisterCount_Leave", null, EventArgs.Empty);
                Assert.Equal("$1,250.50", startingCash.TextBoxText);
                Assert.Equal("$12.00", registerCount.TextBoxText);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // Auto Payment report: with only ACH types checked, the request says "no cards", also
        // after an earlier run that included a card type.
        [Fact]
        public void AutoPaymentWithOnlyAchSendsNoCards()
        {
            var types = new DataTable("AutoPaymentType");
            types.Columns.Add("CONST_NAME", typeof(string));
            types.Columns.Add("CONST_VAL", typeof(int));
            types.Rows.Add("ACH Checking", 1);
            types.Rows.Add("Credit Card", 3);
            // The host Form gives the checked list box a binding context for its data source.
            using (var host = new System.Windows.Forms.Form())
            {
                var list = new NordabexCheckedListBox();
                host.Controls.Add(list);
                list.DataSource = types;
                list.DisplayMember = "CONST_NAME";
                list.ValueMember = "CONST_VAL";
                var form = (AutoPaymentReport)FormatterServices.GetUninitializedObject(typeof(AutoPaymentReport));
                ModuleRule.Set(form, "AutoPaymentListBox", list);
                // CreateTables runs before any GetAutoPaymentType call, on the same form used by
                // both runs.
                ModuleRule.Run(form, "CreateTables");

                list.SetItemChecked(0, true);
                // ACH and Credit Card both checked, so cards are included.
                list.SetItemChecked(1, true);
                ModuleRule.Run(form, "GetAutoPaymentType");
                Assert.Equal("tblIncludeCards_IsActive", ((DataTable)ModuleRule.Get(form, "dtbIncludeCards")).TableName);

                // Unchecking Credit Card leaves only ACH; reusing the form makes any card state
                // left from the first run visible.
                list.SetItemChecked(1, false);
                ModuleRule.Run(form, "GetAutoPaymentType");
                var cards = (DataTable)ModuleRule.Get(form, "dtbIncludeCards");
                Assert.Equal("tblNoCards_IsActive", cards.TableName);
                // The single row's column, named like the table, holds true.
                Assert.Equal(true, cards.Rows[0]["tblNoCards_IsActive"]);
            }
        }
    }
}
