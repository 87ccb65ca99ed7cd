using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using NORDABEX.UMS.Interfaces;
using NORDABEX.UMS.SDK.Client;
using Program.Tests.Modules;
using Xunit;

namespace Program.Tests.Sdk
{
    /// <summary>
    /// The SDK client's watchers of a long-running server process: the tracker's end of a cancelled run,
    /// and the wrangler's reading of a status query that fails.
    /// </summary>
    public class ServerProcessPollingTests
    {
        [Fact]
        public void Tracker_cancelled_run_still_reports_completion_with_no_status()
        {
            using (var tracker = new ServerProcessTracker<IProcess>())
            {
                var completions = 0;
                ProcessStatus seen = new ProcessStatus();
                tracker.ProcessCompleted += (sender, status) => { completions++; seen = status; };

                ModuleRule.Run(tracker, "RunWorkerCompleted", null, new RunWorkerCompletedEventArgs(new ProcessStatus(), null, true));

                Assert.Equal(1, completions);
                Assert.Null(seen);
            }
        }

        [Fact]
        public void Wrangler_keeps_polling_when_a_status_query_fails()
        {
            // Made without its constructor, which starts the polling loop at once.
            var wrangler = (ServerProcessWrangler)FormatterServices.GetUninitializedObject(typeof(ServerProcessWrangler));
            var completed = false;
            ModuleRule.Set(wrangler, "processCompletedCallback", (Action<ProcessStatus>)(status => completed = true));

            using (new ModuleRule.Server())
                Assert.False((bool)ModuleRule.Run(wrangler, "AskServerAboutProcess"));
            Assert.False(completed);
        }
    }
}
