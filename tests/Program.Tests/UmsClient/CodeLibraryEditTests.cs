/*
 * Tests code library edit forms that are created with FormatterServices.GetUninitializedObject, so
 * no constructor runs and every field starts null. Each field the tested method reads is filled by
 * reflection before the method is called. The cycle test builds a bill period combo, a count box
 * and one existing period row, generates periods and checks the dates and code of the new rows.
 * The UDC test saves a value through a recording server and checks the call and its XML argument.
 * The account status test converts a listed status to a table and reads it back from that table's
 * row.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using NORDABEX.UMS.Client.Forms.CodeLibrary;
using NORDABEX.UMS.FWK.UI.ErrorProvider;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using NORDABEX.UMS.FWK.UI.NordabexForms;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class CodeLibraryEditTests
    {
        /// <summary>
        /// GetField with these flags does not return private fields declared on a base class, so
        /// owner must be the type that declares the field. An unknown name returns null and the
        /// SetValue call then throws.
        /// </summary>
        private static void Set(object form, Type owner, string name, object value)
        {
            owner.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(form, value);
        }

        // Edit Cycle, generating periods: a monthly bill period of 31 median days gives one period
        // a month, each starting where the one before it ended. (The dialog's OK/Cancel buttons
        // can't be built under Mono, so the form is made without its constructor and in view mode.)
        [Fact]
        public void MonthlyBillPeriodGeneratesOnePeriodAMonth()
        {
            var form = (EditCycle)FormatterServices.GetUninitializedObject(typeof(EditCycle));
            Set(form, typeof(NordabexBaseEditForm), "blnViewMode", true);
            // No constructor ran, so the form gets an error provider here instead of a null field.
            Set(form, typeof(NordabexBaseEditForm), "eprValidate", new NordabexErrorProvider());

            var billPeriods = new DataTable("BillPeriod");
            billPeriods.Columns.Add("BillPeriodID", typeof(int));
            billPeriods.Columns.Add("BillPeriod", typeof(string));
            billPeriods.Columns.Add("MedianDays", typeof(int));
            billPeriods.Rows.Add(1, "Monthly", 31);
            var billPeriod = new NordabexLblComboGrp();
            // A combo box that is not on a form fills its items from DataSource only once it has a
            // BindingContext; without one, SelectedIndex = 0 would be out of range.
            billPeriod.NordabexCombo.BindingContext = new BindingContext();
            billPeriod.NordabexCombo.DataSource = billPeriods.DefaultView;
            billPeriod.NordabexCombo.DisplayMember = "BillPeriod";
            billPeriod.NordabexCombo.ValueMember = "BillPeriodID";
            billPeriod.NordabexCombo.SelectedIndex = 0;
            Set(form, typeof(EditCycle), "lcgBillPeriodID", billPeriod);
            var count = new NordabexLblIntTxtGrp();
            // Two periods are generated after the existing one, hence the three rows asserted
            // below.
            count.NordabexTextBox.Text = "2";
            Set(form, typeof(EditCycle), "ltgGenerateCyclePeriod", count);

            var cycle = new DataTable("CycleList");
            cycle.Columns.Add("CycleID", typeof(int));
            cycle.Rows.Add(7);
            form.DataSource = new DataSet();
            ((DataSet)form.DataSource).Tables.Add(cycle);

            var periods = new DataTable("BillCyclePeriod");
            foreach (var name in new[] { "BillDate", "ReadDate", "DueDate", "EndDate", "StartDate", "AdvanceDate", "DateAltered" })
                periods.Columns.Add(name, typeof(DateTime));
            foreach (var name in new[] { "CycleID", "UserAltered", "ID" })
                periods.Columns.Add(name, typeof(int));
            periods.Columns.Add("IsBilled", typeof(bool));
            periods.Columns.Add("Code", typeof(string));
            periods.Columns.Add("CyclePeriod", typeof(string));
            // Values follow the column order: BillDate Jan 25, ReadDate Jan 20, DueDate Feb 15,
            // EndDate Jan 31, StartDate Jan 1, AdvanceDate Jan 24, DateAltered, then CycleID 7,
            // UserAltered, ID, IsBilled, Code and CyclePeriod.
            periods.Rows.Add(new DateTime(2026, 1, 25), new DateTime(2026, 1, 20), new DateTime(2026, 2, 15), new DateTime(2026, 1, 31),
                new DateTime(2026, 1, 1), new DateTime(2026, 1, 24), new DateTime(2026, 1, 1), 7, 1, 1, false, "CP0126", "Jan 2026 Billing");
            Set(form, typeof(EditCycle), "dtbBillCyclePeriod", periods);

            // The method is an event handler, so it is called with a null sender and empty
            // arguments.
            typeof(EditCycle).GetMethod("GenerateCyclePeriods", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

            Assert.Equal(3, periods.Rows.Count);
            Assert.Equal(new DateTime(2026, 2, 25), periods.Rows[1]["BillDate"]);
            Assert.Equal(new DateTime(2026, 3, 25), periods.Rows[2]["BillDate"]);
            Assert.Equal(new DateTime(2026, 2, 28), periods.Rows[2]["StartDate"]);
            // The expected code CP0326 matches the March 2026 bill date of the new row, in the
            // same way CP0126 matches the existing row's January bill date.
            Assert.Equal("CP0326", periods.Rows[2]["Code"]);
        }

        /// <summary>
        /// Builds the value dialog and its parent code form without constructors and sets each
        /// one's mode through the base form's field. The row arguments must follow the column order
        /// UDCValID, UDCVal, IsDefault, UDCID.
        /// </summary>
        private static EditUDCValue UdcValueDialog(int parentMode, int mode, string text, params object[] row)
        {
            var parent = (EditUserDefinedCode)FormatterServices.GetUninitializedObject(typeof(EditUserDefinedCode));
            Set(parent, typeof(NordabexBaseForm), "intFormMode", parentMode);
            var form = (EditUDCValue)FormatterServices.GetUninitializedObject(typeof(EditUDCValue));
            Set(form, typeof(NordabexBaseForm), "intFormMode", mode);
            form.FormParent = parent;
            Set(form, typeof(NordabexBaseEditForm), "eprValidate", new NordabexErrorProvider());
            var value = new NordabexLblStrTxtGrp();
            value.NordabexTextBox.Text = text;
            Set(form, typeof(EditUDCValue), "ltgUDCVal", value);
            var values = new DataTable("UDCValue");
            values.Columns.Add("UDCValID", typeof(long));
            values.Columns.Add("UDCVal", typeof(string));
            values.Columns.Add("IsDefault", typeof(bool));
            values.Columns.Add("UDCID", typeof(int));
            values.Rows.Add(row);
            form.DataSource = new DataSet();
            ((DataSet)form.DataSource).Tables.Add(values);
            return form;
        }

        // Edit User Defined Code, a saved code: a value added to it passes the dialog's check (the
        // code hands no grid over in this mode) and goes to the server under the code's UDCID.
        [Fact]
        public void ValueAddedToASavedCodeIsSentWithTheCodesID()
        {
            // The parent code is saved and open for edit, and the dialog adds a new value whose
            // row has no UDCID. The code's ID reaches the dialog only through the UDCid property.
            var form = UdcValueDialog(NordabexBaseForm.FormModes.Edit, NordabexBaseForm.FormModes.Add, "Pump", 0L, "Pump", false, DBNull.Value);
            form.UDCid = 5;

            Assert.True(form.IsValidData());
            using (var server = new ModuleRule.Server())
            {
                // The recording server answers the save, so the test can inspect the call it
                // received.
                Assert.True((bool)ModuleRule.Run(typeof(EditUDCValue), form, "Save"));
                // A recorded call includes its argument list after "(", so splitting on "(" leaves
                // the interface and method name.
                Assert.Equal("ICodeLibrary.EditUDCVal", server.Calls.Single().Split('(')[0]);
                Assert.Contains("<UDCID>5</UDCID>", (string)server.Arguments.Single()[0]);
            }
        }

        // Setup Account Status, edit or delete: a status listed without tooltip, highlight or row
        // versions reads back from its grid row with those left empty.
        [Fact]
        public void StatusWithoutTooltipOrHighlightReadsBackFromItsRow()
        {
            var form = (SetupAccountStatus)FormatterServices.GetUninitializedObject(typeof(SetupAccountStatus));
            // Row versions are null at every level, and the tooltip and highlight are never set,
            // so the read-back must keep them null.
            var status = new AccountStatus
            {
                AccountStatusID = 4, AccountStatusDescription = "Closed", RowVersion = null,
                ImageModel = new ImageModel
                {
                    StatusID = 4, RowVersion = null,
                    ImageType = new ImageType { ImageTypeID = 1, ImageTypeName = "Account" },
                    ImageResource = new ImageResource
                    {
                        ImageResourceID = 9, ImageResourceName = "closed.png", RowVersion = null,
                        ImageResourceType = new ImageResourceType { ImageResourceTypeID = 2, ImageResourceTypeName = "Icon" }
                    }
                }
            };
            DataTable table;
            // The table is built while the recording server answers ListAccountStatuses with this
            // single status.
            using (new ModuleRule.Server(("ListAccountStatuses", new ModelCollection<AccountStatus> { status })))
                table = (DataTable)ModuleRule.Run(form, "GetAccountStatusesAsTable");

            var read = (AccountStatus)ModuleRule.Run(form, "GetAccountStatusModelFromRow", table.Rows[0]);

            Assert.Equal(4, read.AccountStatusID);
            Assert.Equal("closed.png", read.ImageModel.ImageResource.ImageResourceName);
            Assert.Null(read.ImageModel.ImageType.ImageToolTip);
            Assert.Null(read.ImageModel.ImageResource.ImageResourceHighlight);
            Assert.Null(read.RowVersion);
        }
    }
}
