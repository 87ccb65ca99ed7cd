using NORDABEX.UMS.Client.Controllers.Billing;
using NORDABEX.UMS.Shared.Models;
using NORDABEX.UMS.Shared.Models.Billing;
using NORDABEX.UMS.Shared.Models.Deposits;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class FinalDepositTransferTests
    {
        // Final billing an account (Final Deposit Application dialog): a customer deposit the
        // user chooses to transfer must name the customer it goes to; a customer deposit needs
        // no target location.
        [Fact]
        public void TransferredCustomerDepositNeedsATargetCustomer()
        {
            var deposit = new FinalDepositApplication();
            deposit.DepositMaster.DepositCode.DepositTypeID = (int)DepositType.Customer;
            deposit.FinalMethod.DepositApplicationMethodID = (int)DepositApplicationMethodType.Transfer;
            var controller = new FinalDepositApplicationController(null, null, null, 5, 6, false, new ModelCollection<FinalDepositApplication> { deposit });

            Assert.True(controller.Refresh());
            controller.ValidationEnabled = true;
            controller.SelectedItem = controller.ViewModel.FinalDepositApplications[0];

            Assert.Equal("Please select the customer to transfer.", controller[nameof(controller.AccountNo)]);
            Assert.Equal("", controller[nameof(controller.LocationNo)]);

            controller.SelectedItem.CustomerID = 12;
            Assert.Equal("", controller.Error);
        }
    }
}
