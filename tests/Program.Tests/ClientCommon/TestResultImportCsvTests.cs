using System.IO;
using System.Linq;
using NORDABEX.UMS.Client.Common.ViewModels.Utility.BackflowTestResultEntryPages;
using NORDABEX.UMS.Client.ViewModels.Wizards;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    public class TestResultImportCsvTests
    {
        // Device test result import: a note quoted because it holds a comma stays one column, so the custom field
        // triple after it is read from its own columns; a quote inside an unquoted note is kept as typed.
        [Fact]
        public void AQuotedNoteKeepsItsCommaAndTheColumnsAfterIt()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllLines(file, new[]
                {
                    "2024-01-02,SN1,Pass,\"Replaced check valve, retested\",Readings,Pressure,12",
                    "2024-01-03,SN2,Fail,3/4\" line leaking,Readings,Pressure,9",
                });
                var page = ModuleRule.Without<TestResultImportPageViewModel>(typeof(WizardPageViewModel));

                using (new ModuleRule.Server(("GetInventoryItemBySerial", null)))
                {
                    var records = page.ImportCsv(file).ToList();

                    Assert.Equal("Replaced check valve, retested", records[0].Note);
                    var group = Assert.Single(records[0].TestingGroups);
                    Assert.Equal(("Readings", "Pressure", "12"), (group.Group, group.Field, group.Value));
                    Assert.Equal("3/4\" line leaking", records[1].Note);
                    Assert.Equal("9", Assert.Single(records[1].TestingGroups).Value);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
