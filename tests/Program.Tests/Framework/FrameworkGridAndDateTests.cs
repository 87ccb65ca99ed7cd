/*
 * Runs two framework WinForms controls without user input. A disable-button cell in a DataGridView
 * is switched off before the grid is ever displayed. The date picker is bound to a DataTable row
 * whose date is null, its TextChanged handler is raised directly, and the test checks that the row
 * still holds DBNull and is still Unchanged.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.DataGridView.Columns;
using NORDABEX.UMS.FWK.UI.DateTimePicker;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Framework
{
    public class FrameworkGridAndDateTests
    {
        [Fact]
        public void ButtonCellCanBeDisabledBeforeTheGridIsShown()
        {
            // With AllowUserToAddRows off, Rows.Add leaves exactly one row, and that row is the
            // one whose first cell is cast and tested.
            using (var grid = new System.Windows.Forms.DataGridView { AllowUserToAddRows = false })
            {
                grid.Columns.Add(new DataGridViewDisableButtonColumn());
                grid.Rows.Add();
                var cell = (DataGridViewDisableButtonCell)grid.Rows[0].Cells[0];

                cell.Enabled = false;

                Assert.False(cell.Enabled);
            }
        }

        [Fact]
        public void DatePickerOnAnEmptyDateLeavesTheRowUntouched()
        {
            // The picker shows today for a missing date; the row keeps its null until the user
            // picks a date.
            var table = new DataTable("Account");
            table.Columns.Add("CloseDate", typeof(DateTime));
            table.Rows.Add(DBNull.Value);
            // AcceptChanges puts the row into Unchanged, so any write the picker makes would show
            // up as Modified in the RowState check.
            table.AcceptChanges();
            using (var form = new Form())
            {
                var picker = new NordabexDatePicker();
                form.Controls.Add(picker);
                form.Show();

                picker.SetValueBinding(new Binding("Value", table, "CloseDate"));
                // Windows raises TextChanged when the binding puts a date into the picker.
                ModuleRule.Run(picker, "NordabexDatePicker_TextChanged", picker, EventArgs.Empty);

                Assert.Equal(DBNull.Value, table.Rows[0]["CloseDate"]);
                Assert.Equal(DataRowState.Unchanged, table.Rows[0].RowState);
                form.Close();
            }
        }
    }
}
