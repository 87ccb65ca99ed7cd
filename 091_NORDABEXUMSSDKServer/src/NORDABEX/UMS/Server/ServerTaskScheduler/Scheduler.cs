using System;
using System.IO;
using Microsoft.Win32.TaskScheduler;

namespace NORDABEX.UMS.Server.ServerTaskScheduler
{
    /// <summary>
    /// Schedules work for the UMS updater in the Windows Task Scheduler: a run-once task starts the
    /// updater, which lies beside the server, with the given arguments at the given time. Tasks are
    /// found again by their name.
    /// </summary>
    public static class Scheduler
    {
        private const string UmsUpdaterFileName = "UmsUpdater.exe";

        public static void CreateRunOnceTaskForUmsUpdater(string taskName, string arguments, DateTime startDate)
        {
            string updaterPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, UmsUpdaterFileName);

            using (TaskService service = new TaskService())
            {
                TaskDefinition definition = service.NewTask();
                definition.RegistrationInfo.Description = arguments;
                definition.Triggers.Add(new TimeTrigger(startDate));
                definition.Actions.Add(new ExecAction(updaterPath, arguments, Path.GetDirectoryName(updaterPath)));
                service.RootFolder.RegisterTaskDefinition(taskName, definition);
            }
        }

        public static void DeleteTask(string taskName)
        {
            using (TaskService service = new TaskService())
            {
                service.RootFolder.DeleteTask(taskName, false);
            }
        }
    }
}
