/*
 * Schedules and removes a run-once task that runs a broadcast check, looking up the broadcast by
 * ID first. Creation and deletion both name the task "BroadcastName-BroadcastID", so a later
 * Delete finds the task made by ScheduleTask. Any scheduler error comes back as a FacadeException
 * that carries only the message.
 */
using System;

namespace NORDABEX.UMS.SDK.Server.ExternalInterfaces.AMS
{
    using NORDABEX.UMS.ExceptionManager;
    using NORDABEX.UMS.Server.ServerTaskScheduler;
    using NORDABEX.UMS.Shared.Models.AMS;
    
    public static class CBroadcastCheck
    {
        public static void ScheduleTask(int broadcastId, int companyId, DateTime startDate)
        {
            BroadcastData broadcast = CBroadcast.GetByBroadcastID(broadcastId);
            CreateTask(broadcast, startDate);
        }

        public static void Delete(int broadcastId)
        {
            BroadcastData broadcast = CBroadcast.GetByBroadcastID(broadcastId);
            DeleteTask(broadcast);
        }

        private static void CreateTask(BroadcastData broadcastData, DateTime startDate)
        {
            try
            {
                // For a broadcast named "News" with ID 42, the task is named "News-42" and gets
                // the argument "BroadcastCheck 42".
                Scheduler.CreateRunOnceTaskForUmsUpdater(
                    string.Format("{0}-{1}", broadcastData.BroadcastName, broadcastData.BroadcastID),
                    string.Format("BroadcastCheck {0}", broadcastData.BroadcastID),
                    startDate);
            }
            catch (Exception exc)
            {
                throw new FacadeException(exc.Message);
            }
        }

        private static void DeleteTask(BroadcastData broadcastData)
        {
            try
            {
                // This name format must stay the same as in CreateTask, or the task is not found.
                Scheduler.DeleteTask(string.Format("{0}-{1}", broadcastData.BroadcastName, broadcastData.BroadcastID));
            }
            catch (Exception exc)
            {
               throw new FacadeException(exc.Message);
            }
        }
    }
}
