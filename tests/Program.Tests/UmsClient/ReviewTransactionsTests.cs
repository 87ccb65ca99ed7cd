/*
 * Checks that the review-transactions controller enables Delete only once a row is selected. A
 * rights table granting Delete on the delete-transaction activity is given to ModuleRule.Server
 * under the FetchAccessRights name. The controller is built inside that using block, so the answer
 * is in place while it is constructed; CanExecute is then read before and after a selection.
 */
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;
using NORDABEX.UMS.Client.Controllers;
using NORDABEX.UMS.Client.Services;
using NORDABEX.UMS.Client.ViewModels.Transactions;
using NORDABEX.UMS.FWK.UI;
using NORDABEX.UMS.FWK.UI.Views;
using NORDABEX.UMS.Shared.Models.Common.Limits;
using NORDABEX.UMS.Shared.Models.Transactions;
using Program.Tests.ClientCommon;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.UmsClient
{
    public class ReviewTransactionsTests
    {
        // Review Transactions, Delete: a user with delete rights can delete the selected rows, and
        // the command stays off while no row is selected.
        [Fact]
        public void DeleteNeedsASelectedRow()
        {
            var rights = new DataTable();
            rights.Columns.Add("ActivityID", typeof(int));
            rights.Columns.Add("PermissionID", typeof(int));
            rights.Rows.Add((int)UMSActivity.DeleteTransaction, (int)AccessPermission.Delete);
            using (new ModuleRule.Server(("FetchAccessRights", rights)))
            {
                // The constructor is non-public, so it is found by reflection; the parameter-type
                // array must match its signature exactly, or GetConstructor returns null and the
                // Invoke call throws a NullReferenceException.
                var controller = (ReviewTransactionsProcessController)typeof(ReviewTransactionsProcessController)
                    .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null,
                        new[] { typeof(IUmsView), typeof(IUmsMessageService), typeof(IUmsErrorService), typeof(string), typeof(int), typeof(PostTransactionLimitOption) }, null)
                    .Invoke(new object[] { new ModuleRule.View(), new ModuleRule.Messages(), new PersistControllerTests.NamingErrorService(), "<Limits/>", 1, null });
                var row = new TransactionRecordViewModel(new TransactionRecord { TranMasterID = 5 });
                controller.Transactions = new ObservableCollection<TransactionRecordViewModel> { row };

                // The row is in Transactions but SelectedTransactions is still unset, so the
                // command must report false.
                Assert.False(controller.DeleteTransactionCommand.CanExecute(null));

                controller.SelectedTransactions = new ObservableCollection<TransactionRecordViewModel> { row };
                Assert.True(controller.DeleteTransactionCommand.CanExecute(null));
            }
        }
    }
}
