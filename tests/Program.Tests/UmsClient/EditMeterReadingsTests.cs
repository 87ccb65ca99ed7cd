/*
 * Checks that leaving the start-read box recalculates the oldest reading even while the grid is
 * sorted newest first. The form is created without its constructor and given only the readings
 * table and the start-read box; then its private Leave handler is invoked directly, with a null
 * sender.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using NORDABEX.UMS.Client.Forms.Billing;
using NORDABEX.UMS.FWK.UI.NordabexBtnGrp;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class EditMeterReadingsTests
    {
        // Editing meter readings with the grid sorted: a new start read changes the oldest
        // reading's prior read and that same reading's consumption.
        [Fact]
        public void StartReadRecalculatesTheOldestReadingInASortedGrid()
        {
            var form = (EditMeterReadings)FormatterServices.GetUninitializedObject(typeof(EditMeterReadings));
            var readings = new DataTable("MeterReadings");
            foreach (var name in new[] { "PriorRead", "CurrentRead", "Multiplier", "AdjustmentNo", "ActualConsumption" })
                readings.Columns.Add(name, typeof(decimal));
            readings.Columns.Add("Dials", typeof(byte));
            readings.Columns.Add("Decimals", typeof(byte));
            readings.Columns.Add("AdjustmentTypeID", typeof(int));
            // Row 0 is the oldest reading, 100 to 150 with consumption 50; row 1 continues from
            // 150 to 170 with consumption 20.
            readings.Rows.Add(100m, 150m, 1m, 0m, 50m, (byte)6, (byte)0, DBNull.Value);
            readings.Rows.Add(150m, 170m, 1m, 0m, 20m, (byte)6, (byte)0, DBNull.Value);
            // The descending sort puts row 1 first in the view, so updating whichever row comes
            // first in the view would change the wrong reading.
            readings.DefaultView.Sort = "CurrentRead DESC";
            var startRead = new NordabexLblDecTxtGrp();
            startRead.NordabexTextBox.Value = 120m;
            Action<string, object> set = (name, value) => typeof(EditMeterReadings).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
            set("dtbMeterReadings", readings);
            set("ltgStartRead", startRead);

            typeof(EditMeterReadings).GetMethod("ltgStartRead_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

            // Prior read becomes 120, and consumption becomes 150 - 120 = 30 with multiplier 1;
            // row 1 keeps its 20.
            Assert.Equal(120m, readings.Rows[0]["PriorRead"]);
            Assert.Equal(30m, readings.Rows[0]["ActualConsumption"]);
            Assert.Equal(20m, readings.Rows[1]["ActualConsumption"]);
        }
    }
}
