using System;
using System.IO;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.Client.PhoneSystemModule.ShoreTel.Controllers;
using NORDABEX.UMS.Client.UsageImport.ViewModels;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using NORDABEX.UMS.Common.UsageImport.Models;
using STMLCONTROLLib;
using Xunit;

namespace Program.Tests.Modules
{
    public class PhoneAndReadingFileTests
    {
        // The VOIP module initializes the phone controller it finds: ShoreTel's creates its phone control,
        // listens to its events and starts it.
        [Fact]
        public void ShoreTelControllerStartsItsPhoneControlAndListensToIt()
        {
            var controller = new ShoreTelController();

            controller.Initialize();

            var control = (Ctl)typeof(ShoreTelController).GetField("ShoreTelCtl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(controller);
            var handlers = (Delegate)typeof(Ctl).GetField("EventReady", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);
            Assert.Contains(handlers.GetInvocationList(), h => h.Target == controller);
            controller.Shutdown();
        }

        // A read date that the workbook holds as a date (Excel makes one of a date in the file) reaches the
        // parser as a date, so the meter's row is kept with its read date.
        [Fact]
        public void UsageImportKeepsAReadDateTheWorkbookHoldsAsADate()
        {
            var newFile = Path.GetTempFileName();
            var previousFile = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(newFile, new[] { ",,Meter,Name,Address,Read date,Reading,Unit", ",,M1,Ann,1 Main St,2026-02-14,25000,G" });
                File.WriteAllLines(previousFile, new[] { ",,Meter,Name,Address,Read date,Reading,Unit", ",,M1,Ann,1 Main St,20260115,1000,C" });
                var page = new UsageImportProcessingViewModel();
                typeof(WizardPageViewModel).GetProperty("FormModel").SetValue(page, new UsageImportViewModel { NewReadingFilePath = newFile, PreviousReadingFilePath = previousFile });

                var meter = ((System.Collections.Generic.List<UsageAverageInfo>)ModuleRule.Run(page, "GetDataFromFiles")).Single();

                Assert.Equal((new DateTime(2026, 2, 14), new DateTime(2026, 1, 15)), (meter.NewReadDate, meter.PreviousReadDate));
            }
            finally
            {
                File.Delete(newFile);
                File.Delete(previousFile);
            }
        }
    }
}
