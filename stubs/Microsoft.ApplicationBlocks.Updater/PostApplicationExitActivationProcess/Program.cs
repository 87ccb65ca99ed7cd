// Part of the stand-in for Microsoft.ApplicationBlocks.Updater (Updater Application Block 2.0), which is not served:
// the helper that WaitForApplicationExitProcessor starts (through wait.bat) with
// "/pid:<process> /appid:<application id> /showui|/noui /pn:<process name>". It waits for that process to exit,
// then resumes the activation of the application's paused updates.
using System;
using System.Diagnostics;
using System.Threading;

namespace Microsoft.ApplicationBlocks.Updater
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            int processId = -1;
            string applicationId = null;
            foreach (string arg in args)
            {
                if (arg.StartsWith("/pid:", StringComparison.OrdinalIgnoreCase)) int.TryParse(arg.Substring(5), out processId);
                if (arg.StartsWith("/appid:", StringComparison.OrdinalIgnoreCase)) applicationId = arg.Substring(7);
            }

            if (string.IsNullOrEmpty(applicationId))
            {
                Console.Error.WriteLine("/appid: is required.");
                return 1;
            }

            try
            {
                // Polled, as Mono cannot wait for a process it did not start.
                using (var process = Process.GetProcessById(processId))
                {
                    while (!process.HasExited) Thread.Sleep(500);
                }
            }
            catch (ArgumentException)
            {
                // The process has already exited.
            }

            // Holding the waiting processor's mutex makes its second run, in the resumed activation, a reentrant
            // call that goes on instead of waiting again.
            using (new Mutex(true, "WaitApplication_" + applicationId))
            {
                try
                {
                    ApplicationUpdaterManager.GetUpdater().ResumePendingUpdates(applicationId);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                    return 2;
                }
            }
            return 0;
        }
    }
}
