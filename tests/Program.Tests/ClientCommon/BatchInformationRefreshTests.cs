/*
 * Builds the batch panel's view model around batch 12 through its non-public constructor,
 * refreshes it against a test server whose FetchBatchModel returns null, and checks that the panel
 * still holds the same batch and number.
 */
using System.Reflection;
using NORDABEX.UMS.Client.ViewModels.Payments;
using NORDABEX.UMS.Shared.Models;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.ClientCommon
{
    /// <summary>
    /// New Payment in batch mode: refreshing the batch panel when the server returns no batch
    /// leaves the batch shown.
    /// </summary>
    public class BatchInformationRefreshTests
    {
        [Fact]
        public void ARefreshThatFindsNoBatchKeepsTheShownBatch()
        {
            var batch = new BatchViewModel(new Batch { BatchID = 12, BatchNo = "B12" });
            // The constructor that takes a BatchViewModel is not public, so reflection selects it
            // by its exact parameter type.
            var info = (BatchInformationViewModel)typeof(BatchInformationViewModel)
                .GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(BatchViewModel) }, null)
                .Invoke(new object[] { batch });

            using (var server = new ModuleRule.Server(("FetchBatchModel", null)))
            {
                info.Refresh();
                Assert.Contains("IPayment.FetchBatchModel(12)", server.Calls);
            }

            Assert.Same(batch, info.BatchViewModel);
            Assert.Equal("B12", info.BatchNumber);
        }
    }
}
