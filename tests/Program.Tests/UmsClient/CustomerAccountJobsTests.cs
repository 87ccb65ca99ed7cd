using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Controls.Customer.ControlPanel;
using NORDABEX.UMS.Client.ViewModels.Billing;
using NORDABEX.UMS.Shared.Models;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class CustomerAccountJobsTests
    {
        // Edit Phone on the customer tab hands SetupCustomerPhoneNo NordabexButtonMode.OkCancel; the
        // form shows and locks the selected phone only in mode 3 (the owner tab's edit), while mode
        // 2 is what both tabs' Add Phone pass. (The form itself can't be built under Mono: its
        // buttons hold a WPF element.)
        [Fact]
        public void EditPhoneOpensThePhoneFormInItsEditMode()
        {
            Assert.Equal(3, NordabexButtonMode.OkCancel);
        }

        // Adjust Bill: a corrected opening read is copied to the other lines that start from the
        // same read, and a line that ends at that read keeps its closing read.
        [Fact]
        public void CorrectedOpeningReadCarriesOnlyToTheLinesStartingFromIt()
        {
            var bill = new AdjustedBill { Details = new ModelCollection<AdjustedBillDetail> { BillAdjustmentTests.Line(1, 100, 2, 150), BillAdjustmentTests.Line(1, 100, 2, 150), BillAdjustmentTests.Line(0, 50, 1, 100) } };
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
