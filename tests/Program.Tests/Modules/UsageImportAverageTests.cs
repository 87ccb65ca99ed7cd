/*
 * Drives UsageImportProcessingViewModel's private steps directly to check the new monthly average
 * it computes for a meter. Page builds a bare page whose form model sets the default usage and the
 * read-date and move-in limits. GetDataFromFiles then reads two temporary reading files into
 * UsageAverageInfo records, and Calculate writes each record's NewAverage. Calculate's dial-count
 * call is answered by ModuleRule.Server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NORDABEX.UMS.Client.UsageImport.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport.Models;
using Xunit;

namespace Program.Tests.Modules
{
    /// <summary>
    /// The usage import's new monthly averages, from the read files to the calculated value.
    /// </summary>
    public class UsageImportAverageTests
    {
        private static UsageImportProcessingViewModel Page(params string[] meters)
        {
            var page = new UsageImportProcessingViewModel();
            // FormModel is set by reflection on WizardPageViewModel, where it is declared.
            // DefaultUsage 7 is the value the same-day test expects back.
            typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, new UsageImportViewModel { DefaultUsage = 7, MinChangeInReadDatesWithoutWarning = 20, MaxMoveInDayWithoutShowingAsNew = DateTime.MaxValue });
            // Every named meter gets a 0 entry in the page's private
            // meterUsageOverridesDictionary.
            ModuleRule.Set(page, "meterUsageOverridesDictionary", meters.ToDictionary(m => m, m => 0d));
            return page;
        }

        [Fact]
        public void A_meter_that_rolled_over_gives_the_usage_past_its_dials_in_thousands_of_gallons()
        {
            var page = Page("M1");
            var (previous, current) = (Path.GetTempFileName(), Path.GetTempFileName());
            try
            {
                // Each file has a header row and one row for meter M1, with the first two columns
                // left empty.
                File.WriteAllLines(previous, new[] { ",,Meter,Name,Address,Date,Reading,Unit", ",,M1,A,1 Main,20260101,9990000,G" });
                File.WriteAllLines(current, new[] { ",,Meter,Name,Address,Date,Reading,Unit", ",,M1,A,1 Main,20260302,20000,G" });
                (page.FormModel.PreviousReadingFilePath, page.FormModel.NewReadingFilePath) = (previous, current);
                // The returned list is passed on to Calculate, which writes into its items, so the
                // same records are checked afterwards.
                var records = (List<UsageAverageInfo>)ModuleRule.Run(page, "GetDataFromFiles");

                // The dial count of 7 sets the rollover point that the expected value below is
                // worked from.
                using (new ModuleRule.Server(("GetNumDialsOnMeter", 7)))
                    ModuleRule.Run(page, "Calculate", records);

                // 10,000,000 - 9,990,000 + 20,000 gallons = 30 thousand over 60 days: 15 a month.
                Assert.Equal(15d, records.Single().NewAverage);
            }
            finally
            {
                File.Delete(previous);
                File.Delete(current);
            }
        }

        [Fact]
        public void Two_reads_on_one_day_give_the_default_usage_not_infinity()
        {
            var day = new DateTime(2026, 1, 1);
            // Both reads fall on the same day, so zero days lie between them and a per-day rate
            // would divide by zero.
            var record = new UsageAverageInfo { MeterNumber = "M1", PreviousReadDate = day, PreviousReading = 1, NewReadDate = day, NewReading = 2 };

            ModuleRule.Run(Page("M1"), "Calculate", new List<UsageAverageInfo> { record });

            // 7 is the page's DefaultUsage, not a value derived from the readings.
            Assert.Equal(7d, record.NewAverage);
        }
    }
}
