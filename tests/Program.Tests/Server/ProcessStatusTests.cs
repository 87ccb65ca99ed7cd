/*
 * Two controller subclasses supply the work: one counts to the total it is given and one fails
 * after its first record. RunAsyncAndWait starts the work in the background and blocks until the
 * Processed event fires, and the tests then read the final status, either through a manager by
 * ProcessID or from the controller itself.
 */
using System;
using System.Threading;
using NORDABEX.UMS.Process;
using NORDABEX.UMS.Process.BussinessObjects;
using Xunit;

namespace Program.Tests.Server
{
    /// <summary>
    /// data must be a boxed int; the total is set before any Increment so the status reports both
    /// counts, and Result is set only after the loop finishes.
    /// </summary>
    public class CountingController : ProcessControllerEx
    {
        protected override void ProcessCore(object data)
        {
            int count = (int)data;
            TotalRecordCount = count;
            for (int i = 0; i < count; i++)
                Increment();
            Result = "done";
        }
    }

    /// <summary>
    /// It throws after one of two records, so Result is never set and the processed count stops at
    /// 1.
    /// </summary>
    public class FailingController : ProcessControllerEx
    {
        protected override void ProcessCore(object data)
        {
            TotalRecordCount = 2;
            Increment();
            throw new InvalidOperationException("record 2 failed");
        }
    }

    public class ProcessStatusTests
    {
        /// <summary>
        /// The handler is attached before the start so the event cannot be missed, and the
        /// 10-second limit turns a hang into a false result.
        /// </summary>
        private static bool RunAsyncAndWait(ProcessControllerEx controller, object data)
        {
            using (var processed = new ManualResetEvent(false))
            {
                controller.Processed += (s, e) => processed.Set();
                controller.ProcessAsync(data);
                return processed.WaitOne(TimeSpan.FromSeconds(10));
            }
        }

        [Fact]
        public void ProcessedEventFollowsTheWorkAndStatusReportsIt()
        {
            var manager = new ProcessControllerExManager();
            // CreateEx is static while the status is read from a separate manager instance, so the
            // lookup by ProcessID relies on state that the two share.
            var controller = ProcessControllerExManager.CreateEx<CountingController>();

            Assert.True(RunAsyncAndWait(controller, 3));

            var status = manager.QueryStatusEx(controller.ProcessID, null);
            Assert.False(status.IsProcessing);
            Assert.Equal(3, status.TotalRecordsCount);
            Assert.Equal(3, status.ProcessedRecordCount);
            Assert.Equal("done", status.Result);

            // Once freed, the ID is no longer known and the status query returns null.
            manager.FreeProcessEx(controller.ProcessID);
            Assert.Null(manager.QueryStatusEx(controller.ProcessID, null));
        }

        [Fact]
        public void FailingProcessStillRaisesProcessedAndStops()
        {
            // Made with new rather than through a manager, so its status is read from the
            // controller itself.
            var controller = new FailingController();

            Assert.True(RunAsyncAndWait(controller, null));

            var status = controller.RequestStatus(null);
            Assert.False(status.IsProcessing);
            Assert.Equal(1, status.ProcessedRecordCount);
            Assert.Null(status.Result);
        }
    }
}
