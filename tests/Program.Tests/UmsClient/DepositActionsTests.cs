/*
 * Checks how the Refund and Transfer commands of a posted deposit depend on the user's rights and
 * on the deposit's refund-eligible flag. Deposit wraps a posted deposit holding 75 in a controller
 * whose other constructor arguments are null. Rights builds the permission table with one row per
 * activity. AccessManager.Permissions is static state, so the test saves it first and restores it
 * in the finally block, where a failing assertion cannot skip the restore.
 */
using System.Data;
using System.Windows.Input;
using NORDABEX.UMS.Client.Controllers.Deposits;
using NORDABEX.UMS.Client.ViewModels.Deposits;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.Shared.Models.Deposits;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class DepositActionsTests
    {
        private static DepositMasterController Deposit(bool? refundEligible)
        {
            var model = new DepositMasterEx { IsPosted = true, DepositHolding = 75m, InterestHolding = 0m, IsRefundEligible = refundEligible };
            return new DepositMasterController(null, null, null, DepositMasterAction.None, null, false, new DepositMasterViewModel(model));
        }

        /// <summary>
        /// Each row pairs an activity ID with a permission level, both stored as int.
        /// </summary>
        private static DataTable Rights(AccessPermission calculate, AccessPermission transfer)
        {
            var table = new DataTable("Permissions");
            table.Columns.Add("ActivityID", typeof(int));
            table.Columns.Add("PermissionID", typeof(int));
            table.Rows.Add((int)UMSActivity.CommandCenterDepositCalculate, (int)calculate);
            table.Rows.Add((int)UMSActivity.PaymentPostTransfer, (int)transfer);
            return table;
        }

        // Refunding a posted deposit that still holds money (Edit Deposit's Refund button): it
        // needs the deposit-calculate right; a deposit the server marks refund-eligible is applied
        // to the account first, any other is refunded. Transferring it needs the transfer right.
        [Fact]
        public void RefundAppliesAnEligibleDepositAndTransferNeedsTheTransferRight()
        {
            var saved = AccessManager.Permissions;
            try
            {
                // Modify on deposit-calculate is below the level Refund needs, and View on
                // transfer is below the level Transfer needs.
                AccessManager.Permissions = Rights(AccessPermission.Modify, AccessPermission.View);
                var noRight = Deposit(true);
                Assert.False(noRight.RefundCommand.CanExecute(null));
                // Executing the command even though CanExecute is false still leaves Action at
                // None.
                noRight.RefundCommand.Execute(null);
                Assert.Equal(DepositMasterAction.None, noRight.Action);
                Assert.False(noRight.TransferCommand.CanExecute(null));

                // Execute on deposit-calculate and Add on transfer are levels that enable both
                // commands.
                AccessManager.Permissions = Rights(AccessPermission.Execute, AccessPermission.Add);
                var eligible = Deposit(true);
                eligible.RefundCommand.Execute(null);
                Assert.Equal(DepositMasterAction.Apply, eligible.Action);
                // The chosen action also reaches the view model.
                Assert.Equal(DepositMasterAction.Apply, eligible.ViewModel.Action);
                Assert.True(eligible.TransferCommand.CanExecute(null));

                var other = Deposit(false);
                other.RefundCommand.Execute(null);
                Assert.Equal(DepositMasterAction.Refund, other.Action);
            }
            finally
            {
                AccessManager.Permissions = saved;
            }
        }
    }
}
