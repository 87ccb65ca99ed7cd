using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NORDABEX.UMS.FWK.UI.CheckBox;
using NORDABEX.UMS.FWK.UI.DataGridColumnStyles;
using Xunit;

namespace Program.Tests.Framework
{
    public class GridColumnAndCheckBoxTests
    {
        // The grid calls the column's protected Edit and Commit; these open them to the test.
        private sealed class TimeColumn : DataGridDateTimeColumn
        {
            public void Open(CurrencyManager cm, int row, Rectangle cell) => Edit(cm, row, cell, false, null, true);
            public void Close(CurrencyManager cm, int row) => Commit(cm, row);
        }

        private sealed class RateColumn : DataGridDecimalColumn
        {
            public void Store(CurrencyManager cm, int row, object value) => SetColumnValueAtRow(cm, row, value);
        }

        private sealed class Box : NordabexCheckBox
        {
            public void Press(Keys key)
            {
                OnKeyDown(new KeyEventArgs(key));
                OnKeyUp(new KeyEventArgs(key));
            }
        }

        private static System.Windows.Forms.DataGrid Grid(Form form, DataTable table, DataGridColumnStyle column, bool show = true)
        {
            var style = new DataGridTableStyle { MappingName = table.TableName };
            style.GridColumnStyles.Add(column);
            var grid = new System.Windows.Forms.DataGrid { Dock = DockStyle.Fill };
            grid.TableStyles.Add(style);
            form.Controls.Add(grid);
            grid.DataSource = table;
            if (show)
                form.Show();
            return grid;
        }

        [Fact]
        public void ChangingTheTimeInATimeOnlyCellKeepsItsDate()
        {
            // A time-only column (the service control panel's schedule times) shows the time alone;
            // the picker opened on the cell must carry the stored date, which Commit writes back.
            var table = new DataTable("Schedule");
            table.Columns.Add("StartTime", typeof(DateTime));
            var stored = new DateTime(2020, 3, 14, 9, 30, 0);
            table.Rows.Add(stored);
            using (var form = new Form())
            {
                var column = new TimeColumn { MappingName = "StartTime", Format = DateTimePickerFormat.Time, Width = 80 };
                var grid = Grid(form, table, column);
                var cm = (CurrencyManager)grid.BindingContext[table];

                column.Open(cm, 0, new Rectangle(0, 0, 80, 18));
                var picker = grid.Controls.OfType<DateTimePicker>().Single();
                picker.Value = picker.Value.AddMinutes(15);
                column.Close(cm, 0);

                Assert.Equal(stored.AddMinutes(15), table.Rows[0]["StartTime"]);
                form.Close();
            }
        }

        [Fact]
        public void RateColumnStoresTheDigitsItsScaleAllows()
        {
            // A rate column set to four places keeps four; it must not fall back to the culture's two.
            // Commit hands the edited value to SetColumnValueAtRow. The form stays hidden: showing it
            // focuses the grid, and Mono's own DataGridTextBoxColumn.Edit fails on that first edit.
            var table = new DataTable("Rates");
            table.Columns.Add("Rate", typeof(decimal));
            table.Rows.Add(0m);
            using (var form = new Form())
            {
                var column = new RateColumn { MappingName = "Rate", Scale = 4, Width = 80 };
                var grid = Grid(form, table, column, show: false);
                var cm = (CurrencyManager)grid.BindingContext[table];

                column.Store(cm, 0, 0.12345m);

                Assert.Equal(0.1234m, (decimal)table.Rows[0]["Rate"]);
                form.Close();
            }
        }

        [Fact]
        public void ReadOnlyCheckBoxIgnoresTheSpaceBar()
        {
            // A box a form shows read-only (its hiding Enabled off) keeps its value when Space is
            // pressed on it. Left undisposed, as the other check box tests do under Mono.
            var box = new Box { Checked = true };
            box.Enabled = false;

            box.Press(Keys.Space);

            Assert.True(box.Checked);
        }
    }
}
