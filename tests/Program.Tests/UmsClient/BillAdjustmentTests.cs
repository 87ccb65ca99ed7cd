using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Inventory;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class BillAdjustmentTests
    {
        private static AdjustedBillDetail Line(long priorReadID, decimal prior, long currentReadID, decimal current)
        {
            return new AdjustedBillDetail
            {
                PriorRead = new RegisterRead { RegisterReadID = priorReadID, Reading = prior },
                CurrentRead = new RegisterRead { RegisterReadID = currentReadID, Reading = current },
                Register = new RegisterInstallation
                {
                    InventoryItemMeterRegister = new InventoryItemMeterRegister
                    {
                        InventoryMeterModelRegister = new InventoryMeterModelRegister { Dials = 5, Multiplier = 1 }
                    }
                }
            };
        }

        // Correcting a bill (Adjust Bill): a new closing read typed on one line becomes the closing
        // read of every line billed on the same meter read and the opening read of the line that
        // starts from it, and each line's usage follows its reads.
        [Fact]
        public void CorrectedClosingReadCarriesToTheLinesThatShareIt()
        {
            var bill = new AdjustedBill { Details = new ModelCollection<AdjustedBillDetail> { Line(1, 100, 2, 150), Line(1, 100, 2, 150), Line(2, 150, 3, 180), Line(7, 10, 8, 20) } };
            var controller = new AdjustedBillController(null, null, null, 42);
            typeof(AdjustedBillController).GetProperty("ViewModel").SetValue(controller, new AdjustedBillViewModel(bill));
            var lines = controller.ViewModel.Details;

            lines[0].CurrentRead = 160;
            ICommand command = controller.CurrentReadChangedCommand;
            Assert.True(command.CanExecute(lines[0]));
            command.Execute(lines[0]);

            Assert.Equal(new[] { 160m, 160m, 180m, 20m }, new[] { lines[0].CurrentRead, lines[1].CurrentRead, lines[2].CurrentRead, lines[3].CurrentRead });
            Assert.Equal(160m, lines[2].PriorRead);
            Assert.Equal(new[] { 60m, 60m, 20m }, new[] { lines[0].Usage, lines[1].Usage, lines[2].Usage });
            Assert.Equal(10m, lines[3].PriorRead);
        }

        // Adjust Bill: a corrected opening read is copied to the other lines that start from the
        // same read, and a line that ends at that read keeps its closing read.
        [Fact]
        public void CorrectedOpeningReadCarriesOnlyToTheLinesStartingFromIt()
        {
            var bill = new AdjustedBill { Details = new ModelCollection<AdjustedBillDetail> { Line(1, 100, 2, 150), Line(1, 100, 2, 150), Line(0, 50, 1, 100) } };
            var controller = new AdjustedBillController(null, null, null, 42);
            typeof(AdjustedBillController).GetProperty("ViewModel").SetValue(controller, new AdjustedBillViewModel(bill));
            var lines = controller.ViewModel.Details;

            lines[0].PriorRead = 110;
            ICommand command = controller.StartReadChangedCommand;
            command.Execute(lines[0]);

            Assert.Equal(110m, lines[1].PriorRead);
            Assert.Equal(40m, lines[1].Usage);
            Assert.Equal(100m, lines[2].CurrentRead);
        }
    }
}
